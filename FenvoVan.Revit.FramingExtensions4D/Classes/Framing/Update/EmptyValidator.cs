using Autodesk.Revit.DB;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Framing.Update
{
    /// <summary>
    /// A validator that always returns true, meaning no curves are filtered out.
    /// </summary>
    public class EmptyValidator : IOpeningCurveValidator
    {
        /// <summary>
        /// Always returns true, meaning no curves are filtered out.
        /// </summary>
        /// <param name="c">The curve to be checked.</param>
        /// <returns>Always returns true.</returns>
        public bool IsCurveValidForFrame(Curve c)
        {
            // The curve is never inspected, so a null or degenerate curve also passes; every
            // opening curve reaches frame building unfiltered.
            return true;
        }
    }
}
