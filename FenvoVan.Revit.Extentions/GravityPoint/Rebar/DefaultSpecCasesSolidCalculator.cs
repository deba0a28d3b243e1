/*
 * Hands the inherited rebar calculation the document's current active view as its 3D view.
 */
using Fenvovan.Wpf.Threads;
using FenvoVan.ElementUtils;
using FenvoVan.Geometry;
using Autodesk.Revit.DB;


namespace FenvoVan.Revit.Extentions.GravityPoint.Rebar
{
    public class DefaultSpecCasesSolidCalculator : NoSolidRebarMassBase
    {
        public DefaultSpecCasesSolidCalculator(Document doc) : base(doc, true)
        {
        }

        protected override View3D GetView()
        {
            // The as cast returns null when the active view is not a 3D view.
            return new Autodesk.Revit.UI.UIDocument(_doc).ActiveView as View3D;
        }
    }
}
