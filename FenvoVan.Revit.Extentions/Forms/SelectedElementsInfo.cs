using Autodesk.Revit.DB;

namespace FenvoVan.Revit.Extentions.Forms {
    /// <summary>
    /// Represents information about selected Revit elements, including their unique identifier and insertion point.
    /// </summary>
    public class SelectedElementsInfo {
        /// <summary>
        /// No constructor or setter checks for null, so any of these values may be missing and
        /// readers must handle that themselves.
        /// </summary>
        ElementId _id;
        XYZ _insertionPoint;
        Element _host;
        XYZ _facingOrientation;
        XYZ _handOrientation;
        double _rotation;

        /// <summary>
        /// Gets or sets the hand orientation vector of the element.
        /// </summary>
        public XYZ HandOrientation {
            get => _handOrientation;
            set => _handOrientation = value;
        }

        /// <summary>
        /// Gets or sets the vector defining the direction the element is facing.
        /// </summary>
        public XYZ FacingOrientation {
            get => _facingOrientation;
            set => _facingOrientation = value;
        }

        /// <summary>
        /// Gets or sets the rotation angle of the element in radians.
        /// </summary>
        public double Rotation {
            get => _rotation;
            set => _rotation = value;
        }

        /// <summary>
        /// Gets or sets the host element of the current element.
        /// </summary>
        public Element Host {
            get => _host;
            set => _host = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectedElementsInfo"/> class with the specified Revit element ID and insertion point.
        /// </summary>
        /// <param name="id">The unique identifier of the Revit element.</param>
        /// <param name="insertionPoint">The insertion point of the element in Revit coordinates.</param>
        /// <param name="host">The host element of the current element.</param>
        public SelectedElementsInfo(ElementId id, XYZ insertionPoint, Element host) {
            // This overload leaves FacingOrientation and HandOrientation null and Rotation at 0. A
            // stored 0 cannot be told apart from a real zero angle, so a null FacingOrientation is
            // the only sign here that orientation was never captured.
            _id = id;
            _insertionPoint = insertionPoint;
            _host = host;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectedElementsInfo"/> class with the specified parameters.
        /// </summary>
        /// <param name="id">The unique identifier of the Revit element.</param>
        /// <param name="insertionPoint">The insertion point of the element in Revit coordinates.</param>
        /// <param name="host">The host element of the current element.</param>
        /// <param name="facing">The vector defining the direction the element is facing.</param>
        /// <param name="rotation">The rotation angle of the element in radians.</param>
        /// <param name="handOrientation">The hand orientation vector of the element.</param>
        public SelectedElementsInfo(ElementId id, XYZ insertionPoint, Element host, XYZ facing, double rotation, XYZ handOrientation) {
            // Facing and handOrientation are both XYZ and the compiler accepts them in either
            // slot. Passing them in the wrong order silently swaps the two directions.
            _id = id;
            _insertionPoint = insertionPoint;
            _host = host;
            _facingOrientation = facing;
            _rotation = rotation;
            _handOrientation = handOrientation;
        }

        /// <summary>
        /// Gets or sets the insertion point of the Revit element.
        /// </summary>
        /// <example>InsertionPoint represents the 3D coordinate where the element is placed in Revit model space.</example>
        public XYZ InsertionPoint {
            get => _insertionPoint;
            set => _insertionPoint = value;
        }

        /// <summary>
        /// Gets or sets the unique identifier of the Revit element.
        /// </summary>
        /// <example>
        /// The Id is an ElementId instance that can be used to reference the corresponding Revit element in the active document.
        /// </example>
        public ElementId Id {
            get => _id;
            set => _id = value;
        }
    }

}
