/*
 * Loads and saves the tree filter flags as XML in the application data file
 * FilterTreeViewSettings.xml. Get always returns Some: when the deserializer yields null or an
 * object of another type, the as-cast gives null and a fresh instance with both flags false is
 * returned.
 */
using System.Xml.Serialization;
using FenvoVan.CollectionExtensions;
using FenvoVan.Repository.Repositories.Interfaces;
using FenvoVan.Utilities.AppDomainUtils;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Controllers
{
    public class FilterSmartDetailsTreeViewModelRepository : ISingularRepositoryWithMaybe<FilterSmartDetailsTreeViewModel>
    {
        private const string FileName = "FilterTreeViewSettings.xml";

        public Maybe<FilterSmartDetailsTreeViewModel> Get() =>
            Maybe<FilterSmartDetailsTreeViewModel>.Some(
                (ApplicationData.DeserializeXml(typeof(FilterSmartDetailsTreeViewModel), FileName) as
                    FilterSmartDetailsTreeViewModel) ?? new FilterSmartDetailsTreeViewModel());

        public void Save(FilterSmartDetailsTreeViewModel model)
        {
            ApplicationData.SerializeXml(model, FileName);
        }
    }
}
