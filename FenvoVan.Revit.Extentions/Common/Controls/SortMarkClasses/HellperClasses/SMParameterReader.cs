/*
 * Picks the Revit element that a sort-mark parameter is read from, according to the parameter's
 * Source, by switching on that setting and following type, family or host links from the given
 * element. The isShared flag is only ever set to true here; any source that does not set it leaves
 * the caller's value as it was.
 */
using Autodesk.Revit.DB;
using FenvoVan.ElementUtils;
using FenvoVan.Revit.Extentions.Common.Controls.SortMarkClasses.Config;

namespace FenvoVan.Revit.Extentions.Common.Controls.SortMarkClasses.HellperClasses
{
   public static class SMParameterReader
   {
      /// <summary>
      /// The element that holds the sort-mark parameter, by its Source: the element itself, its
      /// type, family, host, host's type or space. The shared sources also set isShared.
      /// </summary>
      public static Element GetParameterElementSource(SMParameter parameter, Element element, ref bool isShared)
      {
         switch (parameter.Source)
         {
            case SMParameter.ParameterSource.Type:
               return TypeOf(element);
            case SMParameter.ParameterSource.TypeShared:
               isShared = true;
               return TypeOf(element);
            case SMParameter.ParameterSource.InstanceShared:
               isShared = true;
               return element;
            case SMParameter.ParameterSource.Family:
               // Elements that are not family instances, or have no symbol, give null here.
               return (element as FamilyInstance)?.Symbol?.Family;
            case SMParameter.ParameterSource.Host:
               return element.GetHost();
            case SMParameter.ParameterSource.HostType:
               var host = element.GetHost();
               // Without a host there is no host type to look up, so null comes back.
               return host == null ? null : TypeOf(host);
            case SMParameter.ParameterSource.Space:
               return element.GetSpace();
            // Any source not listed above reads from the element itself.
            default:
               return element;
         }
      }

      private static Element TypeOf(Element element) => element.Document.GetElement(element.GetTypeId());
   }
}
