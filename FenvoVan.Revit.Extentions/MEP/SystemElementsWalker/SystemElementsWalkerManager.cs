/*
 * Lets the user pick a pipe, duct, cable tray or placeholder segment in the Revit model and then
 * walks the MEP system that the segment belongs to. ShowSelectedElementsSystem checks the pick
 * against the curve categories filled in by the parameterless constructor. It then builds the tree
 * in one of two ways: from a flow direction read from the system name, or, when every connector of
 * the picked curve is bidirectional, from the end connector nearest the clicked point. The
 * resulting SystemTreeElement is either handed to SystemElementsForm, shown as a dialog or used to
 * set design points, or, for model-only selection, flattened by a recursive walk that applies the
 * end-category flags. The other constructors run the parameterless one first, so the category sets
 * exist before their flags are stored.
 */
using Ac.Mui;
using FenvoVan.ElementUtils;
using FenvoVan.Geometry;
using FenvoVan.ProgressBar;
using FenvoVan.Revit.Extentions.MEP.CompleteSystemElementsWalker;
using FenvoVan.Utilities;
using FenvoVan.Utilities.AppDomainUtils;
using FenvoVan.Utilities.Extensions;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElementCategoryFilter = FenvoVan.ElementUtils.SelectionFilter.ElementCategoryFilter;

namespace FenvoVan.Revit.Extentions.MEP.SystemElementsWalker
{

    public class SystemElementsWalkerManager
    {
        public static int FireRatingMaxValue = 18;

        /// <summary>
        /// Fills the two category sets and the pick filter. The other constructors chain to this
        /// one, and an instance made only through it keeps every mode flag false.
        /// </summary>
        public SystemElementsWalkerManager()
        {
            // Categories accepted as the start element of the walk. A pick outside this set is
            // rejected and the user is asked again.
            _predefinedCategoryIds = new HashSet<long>();
            _predefinedCategoryIds.Add((long)BuiltInCategory.OST_CableTray);
            _predefinedCategoryIds.Add((long)BuiltInCategory.OST_DuctCurves);
            _predefinedCategoryIds.Add((long)BuiltInCategory.OST_PipeCurves);
            _predefinedCategoryIds.Add((long)BuiltInCategory.OST_FlexDuctCurves);
            _predefinedCategoryIds.Add((long)BuiltInCategory.OST_FlexPipeCurves);
            _predefinedCategoryIds.Add((long)BuiltInCategory.OST_PlaceHolderDucts);
            _predefinedCategoryIds.Add((long)BuiltInCategory.OST_PlaceHolderPipes);

            // Categories treated as system ends. Only SelectElementsFromBuildTreeInModel reads
            // this set, for the omit-ends and just-ends modes.
            _predefinedSystemEndCategories = new HashSet<long>();
            _predefinedSystemEndCategories.Add((long)BuiltInCategory.OST_DuctTerminal);
            _predefinedSystemEndCategories.Add((long)BuiltInCategory.OST_MechanicalEquipment);
            _predefinedSystemEndCategories.Add((long)BuiltInCategory.OST_DuctAccessory);
            _predefinedSystemEndCategories.Add((long)BuiltInCategory.OST_PipeAccessory);
            _predefinedSystemEndCategories.Add((long)BuiltInCategory.OST_PlumbingFixtures);
            _predefinedSystemEndCategories.Add((long)BuiltInCategory.OST_Sprinklers);

            // Limits the first interactive pick to the same seven categories held in
            // _predefinedCategoryIds.
            _selectionFilter = new ElementCategoryFilter(new BuiltInCategory[] { BuiltInCategory.OST_CableTray, BuiltInCategory.OST_DuctCurves, BuiltInCategory.OST_PipeCurves, BuiltInCategory.OST_FlexDuctCurves, BuiltInCategory.OST_FlexPipeCurves, BuiltInCategory.OST_PlaceHolderDucts, BuiltInCategory.OST_PlaceHolderPipes }, false, null);
        }

        /// <summary>
        /// omitEnds drops end-category elements from the model selection, and justEnds keeps only
        /// them. Both flags take effect only when selectOnlyInModel is true, because otherwise the
        /// tree goes to the form and the walk that reads them does not run.
        /// </summary>
        public SystemElementsWalkerManager(bool selectOnlyInModel, bool omitEnds = false, bool justEnds = false)
            : this()
        {
            this._selectOnlyInModel = selectOnlyInModel;
            this._omitEnds = omitEnds;
            this._justEnds = justEnds;
        }

        /// <summary>
        /// Stores uiApp, but ShowSelectedElementsSystem replaces _uiApp with its own argument
        /// whenever that argument is non-null.
        /// </summary>
        public SystemElementsWalkerManager(bool selectOnlyInModel, UIApplication uiApp)
            : this()
        {
            this._selectOnlyInModel = selectOnlyInModel;
            this._uiApp = uiApp;
        }

        private ElementCategoryFilter _selectionFilter;
        private UIApplication _uiApp;

        private HashSet<long> _predefinedCategoryIds = new HashSet<long>();
        private HashSet<long> _predefinedSystemEndCategories = new HashSet<long>();

        private bool _selectOnlyInModel = false;
        private bool _omitEnds = false;
        private bool _justEnds = false;

        /// <summary>
        /// When true, the walk ends by setting design points and showing a confirmation box instead
        /// of the system dialog. The flag is also passed on to the tree builder and to the form.
        /// </summary>
        public bool DesignPointMode = false;

        /// <summary>
        /// Returns OK only from the form or from the design-point confirmation. Every other path
        /// ends in Cancel, including model-only selection and swallowed exceptions. The pick prompt
        /// reads uiApp.ActiveUIDocument, so uiApp is required.
        /// </summary>
        public DialogResult ShowSelectedElementsSystem(UIApplication uiApp, string transactionName = "System Element Walker")
        {
            if (uiApp != null)
            {
                _uiApp = uiApp;
                // For a Russian Revit UI the shared direction captions are replaced with fixed
                // Russian words. The fields are static, so the change lasts for the process, and
                // the return-direction test below matches against them.
                if (uiApp.Application.Language == LanguageType.Russian)
                {
                    SystemGlobalParameters.supplyDirection = "Приточная";
                    SystemGlobalParameters.returnDirection = "Обратная";
                }
                try
                {
                    // Clears any earlier selection. A failure here is ignored so that the pick can
                    // still go ahead.
                    SelectionUtils.ClearSelection(uiApp.ActiveUIDocument);
                }
                catch { }
            }

            Element element = null;
            Reference refElement = null;
            var cancelled = false;

            // Repeats the pick until an element from a start category is chosen. A cancelled
            // prompt returns Cancel, and a pick that yields no element simply prompts again.
            while (true)
            {
                cancelled = false;
                if (element == null)
                {
                    var message = Localization.GetString("messageSelectPipeDuct");

                    cancelled = false;
                    refElement = SelectionUtils.PromptUserToSelectInModelReference(uiApp.ActiveUIDocument, ObjectType.Element, _selectionFilter, message, ref cancelled);

                    if (cancelled)
                        return DialogResult.Cancel;
                    if (refElement != null)
                    {
                        element = uiApp.ActiveUIDocument.Document.GetElement(refElement);
                    }
                }
                // Rejects an element whose category is missing, has no id, or is not a start
                // category. Clearing element makes the next pass prompt again.
                if (element != null && element.Category != null && element.Category.Id != null && !_predefinedCategoryIds.Contains(element.Category.Id.IntOrLong()) ||
                    (element != null && element.Category == null || (element != null && element.Category != null && element.Category.Id == null)))
                {
                    element = null;
                    continue;
                }
                else
                    if (element != null)
                        break;
            }

            // Stays true unless the picked curve has a connector whose flow direction is not
            // Bidirectional. It also stays true for a non-MEPCurve element or when reading the
            // connectors throws. True sends control to the connector-based walk below.
            var hasTerminalElements = true;
            if (element is MEPCurve)
            {
                try
                {
                    var curve = ((MEPCurve)element).ConnectorManager;
                    if (curve != null)
                    {
                        foreach (var cEnumerator in curve.Connectors)
                        {
                            // One directional connector is enough to decide, so the scan stops at
                            // the first one found.
                            if (((Connector)cEnumerator).Direction != FlowDirectionType.Bidirectional)
                            {
                                hasTerminalElements = false;
                                break;
                            }
                        }
                    }
                }
                catch { }
            }
            // A marquee progress bar covers the tree build. Each branch hides it before any dialog
            // or message box appears.
            Progress.Show(Localization.GetString("globalCaptionProceedingData"), true, false);
            Progress.ProgressMargue();

            if (!hasTerminalElements)
            {
                // Supply is the default. For example, a system name such as "Return 2" switches
                // the walk to Return when the localized return caption is "Return".
                var direct = TreeWalkDirection.Direction.Supply;
                if (element != null)
                {
                    var systemNameParameter = ParameterUtilsAc.GetParameter(element, BuiltInParameter.RBS_SYSTEM_NAME_PARAM);

                    // A null system name makes IndexOf yield null and the comparison false, so the
                    // walk keeps Supply. The match is a case-sensitive substring search.
                    if (systemNameParameter != null && systemNameParameter.AsString()?.IndexOf(SystemGlobalParameters.returnDirection) >= 0)
                    {
                        direct = TreeWalkDirection.Direction.Return;
                    }
                    try
                    {
                        // This path grows the tree from the element and a direction. The
                        // bidirectional path below starts from a chosen connector instead.
                        SystemManager systemManager = new SystemManager(uiApp);
                        SystemTreeElement systemTreeElement = systemManager.BuildLineTree(element, direct, _selectOnlyInModel, DesignPointMode);

                        if (!_selectOnlyInModel)
                        {
                            var systemElementsForm = new SystemElementsForm(uiApp, false, ParameterUtilsAc.GetParameter(element, BuiltInParameter.RBS_SYSTEM_NAME_PARAM).AsString());
                            systemElementsForm.DesignPointMode = DesignPointMode;
                            // Fixture data is computed onto the root before SetDesignPoints runs.
                            // Shared parameters are created first, and SetDesignPoints then fills
                            // list with the elements it marks, which are selected in the model.
                            if (DesignPointMode)
                            {
                                var fixture = new PipeFixtureInformation();
                                fixture = systemElementsForm.CalculateTreeFixtures(systemTreeElement, fixture);
                                systemTreeElement.PipeFixtureInformation = fixture;

                                systemElementsForm.CalculateFixtureElements(systemTreeElement);

                                var list = new List<Element>();
                                var additionalDataManager = new AdditionalDataManager(null, uiApp);
                                additionalDataManager.CreateSharedParameters(true, false);

                                var goToFirst = true;
                                systemElementsForm.SetDesignPoints(systemTreeElement, ref list, ref goToFirst);

                                if (list != null && list.Count > 0)
                                {
                                    SelectionUtils.ClearSelection(_uiApp.ActiveUIDocument);
                                    SelectionUtils.SelectElementsInDocument(_uiApp.ActiveUIDocument, list, false);
                                }
                                if (Progress.IsShown)
                                    Progress.Hide(true);
                                try
                                {
                                    // The button pressed in this box is the method's result. If
                                    // Show throws, control falls through to the final Cancel.
                                    if (System.Windows.Forms.MessageBox.Show(string.Format(Localization.GetString("messageSetDesignPoints"), list.Count.ToString()), ConfigAppDomain.GetComponentName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                                    {
                                        return DialogResult.OK;
                                    }
                                    else
                                        return DialogResult.Cancel;
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                // Progress is hidden before ShowDialog so it is not left open
                                // while the modal form waits.
                                systemElementsForm.Init(systemTreeElement);
                                Progress.Hide(true);
                                systemElementsForm.ShowDialog();
                                if (systemElementsForm.DialogResult == DialogResult.OK)
                                    return DialogResult.OK;
                                else
                                    return DialogResult.Cancel;
                            }
                        }
                        else
                        {
                            // Model-only mode: the tree is flattened into a new selection. The
                            // method still returns Cancel afterwards.
                            SelectionUtils.ClearSelection(uiApp.ActiveUIDocument);
                            var newSelectedElementSet = new List<Element>();
                            SelectElementsFromBuildTreeInModel(systemTreeElement, ref newSelectedElementSet);

                            if ((!CollectionUtils.IsNullOrEmptyIList(newSelectedElementSet)))
                            {
                                try
                                {
                                    SelectionUtils.SelectElements(uiApp.ActiveUIDocument, newSelectedElementSet, true);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Any failure while building or presenting the tree only hides the
                        // progress bar, and the method then returns Cancel.
                        Progress.Hide(true);
                    }
                }
            }
            else
            {
                // Connector-based walk. The first pass reuses the reference picked above. Each
                // rejection clears refElement so that the next pass prompts again.
                while (true)
                {
                    try
                    {
                        if (refElement == null)
                        {
                            if (Progress.IsShown)
                                Progress.Hide(true);
                            element = null;
                            // This re-prompt filter leaves out the two placeholder categories that
                            // the first pick allowed.
                            var filter = new ElementCategoryFilter(new BuiltInCategory[] { BuiltInCategory.OST_CableTray, BuiltInCategory.OST_DuctCurves, BuiltInCategory.OST_PipeCurves, BuiltInCategory.OST_FlexDuctCurves, BuiltInCategory.OST_FlexPipeCurves }, false, null);

                            var message = Localization.GetString("messageSelectPipeDuct");

                            cancelled = false;
                            refElement = SelectionUtils.PromptUserToSelectInModelReference(uiApp.ActiveUIDocument, ObjectType.Element, filter, message, ref cancelled);

                            if (cancelled)
                                return DialogResult.Cancel;
                            if (refElement != null)
                            {
                                element = uiApp.ActiveUIDocument.Document.GetElement(refElement);
                            }
                        }

                        // The same start-category test as in the first loop, followed by a
                        // requirement that the element be an MEPCurve, because the connector
                        // search below works only on one.
                        if (element != null && element.Category != null && element.Category.Id != null && !_predefinedCategoryIds.Contains(element.Category.Id.IntOrLong()) ||
                        (element != null && element.Category == null || (element != null && element.Category != null && element.Category.Id == null)))
                        {
                            element = null;
                            refElement = null;
                            continue;
                        }
                        else
                            if (element == null || (element != null && !(element is MEPCurve)))
                        {
                            element = null;
                            refElement = null;
                            continue;
                        }

                        Connector nearestConnector = null;

                        // Picks the curve-end connector nearest the clicked point, with the
                        // preference rules applied inside that method. A null result sends the
                        // loop back to a new pick.
                        nearestConnector = GetNearestConnectorToReferenceGlobalPoint(element, refElement, nearestConnector);

                        if (nearestConnector != null)
                        {
                            // Progress was hidden if the user was prompted again, so it is shown
                            // again before the build.
                            if (!Progress.IsShown)
                            {
                                Progress.Show(Localization.GetString("globalCaptionProceedingData"), true, false);
                                Progress.ProgressMargue();
                            }
                            // Here the tree is grown from the chosen connector, so no direction is
                            // passed, and SystemManager is created without the UI application.
                            SystemManager systemManager = new SystemManager();
                            SystemTreeElement systemTreeElement = systemManager.BuildLineTree(element, nearestConnector, _selectOnlyInModel, DesignPointMode);

                            if (!_selectOnlyInModel)
                            {
                                var systemElementsForm = new SystemElementsForm(uiApp, false, ParameterUtilsAc.GetParameter(element, BuiltInParameter.RBS_SYSTEM_NAME_PARAM).AsString());
                                systemElementsForm.DesignPointMode = DesignPointMode;
                                // Fixture data is filled whenever the builder left it empty,
                                // before either the design-point path or the dialog path runs.
                                if (systemTreeElement.PipeFixtureInformation == null)
                                {
                                    var fixture = new PipeFixtureInformation();
                                    fixture = systemElementsForm.CalculateTreeFixtures(systemTreeElement, fixture);
                                    systemTreeElement.PipeFixtureInformation = fixture;

                                    systemElementsForm.CalculateFixtureElements(systemTreeElement);
                                }
                                if (DesignPointMode)
                                {
                                    if (systemTreeElement.PipeFixtureInformation == null)
                                    {
                                        var fixture = new PipeFixtureInformation();
                                        fixture = systemElementsForm.CalculateTreeFixtures(systemTreeElement, fixture);
                                        systemTreeElement.PipeFixtureInformation = fixture;

                                        systemElementsForm.CalculateFixtureElements(systemTreeElement);

                                    }
                                    var list = new List<Element>();
                                    var additionalDataManager = new AdditionalDataManager(null, uiApp);
                                    additionalDataManager.CreateSharedParameters(true, false);

                                    var goToFirst = true;
                                    systemElementsForm.SetDesignPoints(systemTreeElement, ref list, ref goToFirst);

                                    if (list != null && list.Count > 0)
                                    {
                                        SelectionUtils.ClearSelection(_uiApp.ActiveUIDocument);
                                        SelectionUtils.SelectElementsInDocument(_uiApp.ActiveUIDocument, list, false);
                                    }
                                    if (Progress.IsShown)
                                        Progress.Hide(true);
                                    try
                                    {
                                        if (System.Windows.Forms.MessageBox.Show(string.Format(Localization.GetString("messageSetDesignPoints"), list.Count.ToString()), ConfigAppDomain.GetComponentName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                                        {
                                            return DialogResult.OK;
                                        }
                                        else
                                            return DialogResult.Cancel;
                                    }
                                    catch
                                    {
                                        // Unlike the direction-based path, a failing confirmation
                                        // box here counts as OK.
                                        return DialogResult.OK;
                                    }
                                }
                                if (!DesignPointMode)
                                {
                                    systemElementsForm.Init(systemTreeElement);
                                    Progress.Hide(true);
                                    systemElementsForm.ShowDialog();
                                    if (systemElementsForm.DialogResult == DialogResult.OK)
                                        return DialogResult.OK;
                                    else
                                        return DialogResult.Cancel;
                                }

                                return DialogResult.OK;
                            }
                            else
                            {
                                // Model-only selection. Control then leaves through the break and
                                // returns the final Cancel.
                                SelectionUtils.ClearSelection(uiApp.ActiveUIDocument);
                                var newSelectedElementSet = new List<Element>();
                                SelectElementsFromBuildTreeInModel(systemTreeElement, ref newSelectedElementSet);

                                if ((!CollectionUtils.IsNullOrEmptyIList(newSelectedElementSet)))
                                {
                                    try
                                    {
                                        SelectionUtils.SelectElements(uiApp.ActiveUIDocument, newSelectedElementSet, true);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        else
                        {
                            // No end connector was found, so the pick is dropped and the user is
                            // prompted again.
                            refElement = null;
                            continue;
                        }
                    }
                    catch
                    {
                        // An exception ends the loop after hiding progress, and the method returns
                        // Cancel.
                        if (Progress.IsShown)
                            Progress.Hide(true);
                    }
                    // Every completed pass leaves the loop; only the explicit continue statements
                    // repeat it.
                    break;
                }
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// Pre-order walk: a node's element is added before its children's elements. Progress is
        /// hidden on entry so the selection is not made under the marquee. An exception while
        /// testing one node skips only that node, and its children are still visited. Elements are
        /// appended without a check, so an element that appears twice in the tree is added twice.
        /// </summary>
        private void SelectElementsFromBuildTreeInModel(SystemTreeElement ste, ref List<Element> newSelectedElementSet)
        {
            if (Progress.IsShown)
                Progress.Hide(true);

            if (ste.Element != null)
            {
                try
                {
                    var result = true;
                    // With omitEnds, a leaf in an end category is dropped. The next test drops
                    // end-category nodes that have children, so together they leave out every
                    // end-category element.
                    if (_omitEnds && ste != null && ste.Element != null && ((ste.Childs == null || (ste.Childs != null && ste.Childs.Count == 0))))
                    {
                        if (ste.Element.Category != null && ste.Element.Category.Id != null && _predefinedSystemEndCategories.Contains(ste.Element.Category.Id.IntOrLong()))
                        {
                            result = false;
                        }
                    }
                    if (_omitEnds && ste != null && ste.Element != null && ste.Childs != null && ste.Childs.Count > 0 && ste.Element.Category != null && ste.Element.Category.Id != null && _predefinedSystemEndCategories.Contains(ste.Element.Category.Id.IntOrLong()))
                        result = false;
                    // With justEnds, an element whose category is known but not an end category is
                    // dropped. An element with no category or no category id still passes, for
                    // example.
                    if (_justEnds && ste != null && ste.Element != null && (ste.Element.Category != null && ste.Element.Category.Id != null && !_predefinedSystemEndCategories.Contains(ste.Element.Category.Id.IntOrLong())))
                        result = false;

                    if (result)
                    {
                        newSelectedElementSet.Add(ste.Element);
                    }
                }
                catch { }
            }
            // Children are walked whether or not this node was kept, so omitted ends do not cut
            // off the elements beyond them.
            if (ste.Childs != null)
                foreach (var childNode in ste.Childs)
                {
                    SelectElementsFromBuildTreeInModel(childNode, ref newSelectedElementSet);
                }
        }

        /// <summary>
        /// Returns the curve end connector nearest r.GlobalPoint, preferring ends with more
        /// references. The nearestConnector argument is the starting result and is returned
        /// unchanged when eSystem is not an MEPCurve or has no connector manager. Any exception
        /// returns null.
        /// </summary>
        public static Connector GetNearestConnectorToReferenceGlobalPoint(Element eSystem, Reference r, Connector nearestConnector)
        {
            if (eSystem is MEPCurve)
            {
                try
                {
                    var systemCurve = (MEPCurve)eSystem;

                    Curve curve = null;

                    // If Location is not a LocationCurve, the cast gives null and reading Curve
                    // throws. The catch turns that into a null result.
                    if (systemCurve.Location != null)
                    {
                        curve = (systemCurve.Location as LocationCurve).Curve;
                    }
                    var connectorManager = systemCurve.ConnectorManager;

                    // Starts at the largest double so that the first end connector always wins the
                    // strict comparison. On a tie, the earlier connector is kept.
                    var distanceProperty = Double.MaxValue;

                    if (connectorManager != null)
                    {
                        Connector nearestConnectorSystem = null;

                        foreach (Connector connector in connectorManager.Connectors)
                        {
                            // Only connectors within 0.0001 internal units of either curve end are
                            // considered; connectors away from the ends are ignored.
                            if (connector.Origin.DistanceTo(CurveUtils.GetEndPoint(curve, 0)) < 0.0001 || connector.Origin.DistanceTo(CurveUtils.GetEndPoint(curve, 1)) < 0.0001)
                            {
                                var distance = connector.Origin.DistanceTo(r.GlobalPoint);

                                if (distance < distanceProperty)
                                {
                                    distanceProperty = distance;
                                    nearestConnectorSystem = connector;
                                }
                            }
                        }
                        // When the nearest end has at most one reference, the first end connector
                        // with two or more references replaces it. For example, clicking near end
                        // A with AllRefs.Size 1, while end B has Size 2, returns B. If no end
                        // exceeds one reference, A is kept.
                        if (nearestConnectorSystem != null && (nearestConnectorSystem.AllRefs == null || (nearestConnectorSystem.AllRefs != null && nearestConnectorSystem.AllRefs.Size == 0) || (nearestConnectorSystem.AllRefs != null && nearestConnectorSystem.AllRefs.Size == 1)))
                        {
                            foreach (Connector connector in connectorManager.Connectors)
                            {
                                if (connector.Origin.DistanceTo(CurveUtils.GetEndPoint(curve, 0)) < 0.0001 || connector.Origin.DistanceTo(CurveUtils.GetEndPoint(curve, 1)) < 0.0001)
                                {
                                    if (connector.AllRefs != null && connector.AllRefs.Size > 1)
                                    {
                                        nearestConnector = connector;
                                        break;
                                    }
                                }
                            }
                            // The fallback applies only if the result is still null, so a non-null
                            // argument would be kept here instead of the nearest end.
                            if (nearestConnector == null)
                                nearestConnector = nearestConnectorSystem;
                        }
                        else if (nearestConnectorSystem != null && nearestConnectorSystem.IsConnected == false)
                        {
                            // Reached when the nearest end has two or more references but reports
                            // that it is not connected. The first end connector that is connected
                            // is taken instead; otherwise the nearest end is returned.
                            foreach (Connector connector in connectorManager.Connectors)
                            {
                                if (connector.Origin.DistanceTo(CurveUtils.GetEndPoint(curve, 0)) < 0.0001 || connector.Origin.DistanceTo(CurveUtils.GetEndPoint(curve, 1)) < 0.0001)
                                {
                                    if (connector.IsConnected)
                                    {
                                        nearestConnector = connector;
                                        break;
                                    }
                                }
                            }
                            if (nearestConnector == null)
                                nearestConnector = nearestConnectorSystem;
                        }
                        else
                            nearestConnector = nearestConnectorSystem;
                    }
                }
                catch
                {
                    return null;
                }
            }
            return nearestConnector;
        }


        /// <summary>
        /// Returns the connector of an MEPCurve whose origin is closest to point, with no end
        /// filter and no reference rules. It returns null for other elements, for an empty
        /// connector set, or on any exception. On equal distances the first connector enumerated is
        /// kept.
        /// </summary>
        public static Connector GetNearestConnectorToReferenceGlobalPoint(Element element, XYZ point)
        {
            Connector nearestConnectorSystem = null;
            if (element is MEPCurve)
            {
                try
                {
                    var systemCurve = (MEPCurve)element;

                    var connectorManager = systemCurve.ConnectorManager;

                    var distanceProperty = Double.MaxValue;

                    if (connectorManager != null)
                    {

                        foreach (Connector connector in connectorManager.Connectors)
                        {
                            var distance = connector.Origin.DistanceTo(point);

                            if (distance < distanceProperty)
                            {
                                distanceProperty = distance;
                                nearestConnectorSystem = connector;
                            }
                        }
                    }
                }
                catch
                {
                    return null;
                }
            }
            return nearestConnectorSystem;
        }
    }

}
