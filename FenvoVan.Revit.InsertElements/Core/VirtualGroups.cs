using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using FenvoVan.Revit.Extentions.MEP.SystemElementsWalker;
using FenvoVan.Revit.Extentions.VB;

namespace FenvoVan.Revit.InsertElements.Core
{
   /// <summary>
   /// Hidden (virtual) groups: the elements whose text parameter AGAElementHid holds the same
   /// group id. An element placed on a host keeps the host's id in its HostID parameter.
   /// </summary>
   public static class VirtualGroups
   {
      /// <summary>A new group id: a GUID in text.</summary>
      public static string NewGroupId() => Guid.NewGuid().ToString();

      /// <summary>The element's group id; empty when it is in no group or lacks the parameter.</summary>
      public static string GetGroupId(Element element)
      {
         return element.LookupParameter(SystemGlobalParameters.AGAElementHid_ParameterName)?.AsString() ?? "";
      }

      /// <summary>Writes the group id; false when the element lacks the text parameter.</summary>
      public static bool SetGroupId(Element element, string groupId)
      {
         Parameter parameter = element.LookupParameter(SystemGlobalParameters.AGAElementHid_ParameterName);
         return parameter != null && parameter.StorageType == StorageType.String && !parameter.IsReadOnly && parameter.Set(groupId);
      }

      /// <summary>Every element of the document in the group.</summary>
      public static List<Element> GetGroupElements(Document document, string groupId)
      {
         return new FilteredElementCollector(document).WhereElementIsNotElementType().Where(e => GetGroupId(e) == groupId).ToList();
      }

      /// <summary>Writes the host's id into HostID, kept as text, integer or id; false when the element lacks it.</summary>
      public static bool SetHostId(Element element, ElementId hostId)
      {
         Parameter parameter = element.LookupParameter(GlobalConstantsIE.HostID);
         if (parameter == null || parameter.IsReadOnly)
            return false;
         switch (parameter.StorageType)
         {
            case StorageType.String: return parameter.Set(hostId.ToString());
            case StorageType.Integer: return parameter.Set(hostId.IntegerValue);
            case StorageType.ElementId: return parameter.Set(hostId);
            default: return false;
         }
      }

      /// <summary>The element that HostID names, or null.</summary>
      public static Element GetHost(Element element)
      {
         Parameter parameter = element.LookupParameter(GlobalConstantsIE.HostID);
         if (parameter == null)
            return null;
         if (parameter.StorageType == StorageType.ElementId)
            return element.Document.GetElement(parameter.AsElementId());
         string text = parameter.StorageType == StorageType.Integer ? parameter.AsInteger().ToString() : parameter.AsString();
         return long.TryParse(text, out long id) ? element.Document.GetElement(new ElementId(id)) : null;
      }
   }
}
