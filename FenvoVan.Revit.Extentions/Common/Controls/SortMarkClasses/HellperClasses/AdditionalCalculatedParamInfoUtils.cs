/*
 * Defines fixed GUID strings for three special parameter-list entries, plus factories and string
 * checks built on them. The factories build entries for choosing a predefined configuration,
 * creating a new shared parameter, or a computed sort mark number. Their captions come from
 * TranslationUtilities, with an English fallback. The extension methods let other code recognise
 * these entries by their Uid rather than by their caption text.
 */
using FenvoVan.BimCore.Models.Parameters;
using FenvoVan.ElementExtentions;
using FenvoVan.Revit.Extentions.Utilities;
using Autodesk.Revit.DB;

namespace FenvoVan.Revit.Extentions.Common.Controls.SortMarkClasses.HellperClasses
{
   public static  class AdditionalCalculatedParamInfoUtils
   {
      public static string ByConfigParamGuid = "6D0E0173-3C21-4896-B996-9FB0F8EF743B";
      public static string CreateSharedParamGuid = "9F2B2CB6-2F4E-4915-B0DB-F47B31083911";
      public static string CalculatedSortMarkParamGuid = "954C61B0-1066-4FE2-89EE-4832D32C8857";


      public static ParamInfo ConstructByConfigurationParamInfo()
      {
         return new ParamInfo(ByConfigParamGuid, TranslationUtilities.GetText("globalCaptionParameterByConfiguration", "<Select Predefined Configuration with Parameter>"));
      }

      /// <summary>
      /// Uses the same GUID as the ParameterInfo form below, so IsCreateSharedParamGuid matches an
      /// entry from either factory.
      /// </summary>
      public static ParamInfo ConstructCreateSharedParamParamInfo()
      {
         return new ParamInfo(CreateSharedParamGuid, TranslationUtilities.GetText("globalCaptionCreateNewSharedParameterItem", "<Create New Shared Parameter>"));
      }

      /// <summary>
      /// Marked Virtual with StorageType.None, so the entry stores no value.
      /// </summary>
      public static ParameterInfo ConstructCreateSharedParamParameterInfo()
      {
         return new ParameterInfo(TranslationUtilities.GetText("globalCaptionCreateNewSharedParameterItem", "<Create New Shared Parameter>"), StorageType.None)
         {
            Virtual = true ,
            Uid = CreateSharedParamGuid
         };
      }

      public  static ParamInfo ConstructSortMarkNumberParameterData()
      {
         // Integer, shared and read-only.
         return new ParamInfo() { Uid = CalculatedSortMarkParamGuid, Name = TranslationUtilities.GetText("globalCaptionSortMarkNumber", "Sort Mark Number"), Source = BimCore.Enums.ParameterSource.Shared, ParamStorageType = StorageType.Integer, IsReadOnly = true };
      }

      /// <summary>
      /// String equality is ordinal and case-sensitive, so a lowercase GUID does not match.
      /// </summary>
      public static bool IsByConfigParam(this string uid)
      {
         return uid == ByConfigParamGuid;
      }
      public static bool IsCreateSharedParamGuid(this string uid)
      {
         return uid == CreateSharedParamGuid;
      }

      public static bool IsCalculatedSortMarkParamGuid(this string uid)
      {
         return uid == CalculatedSortMarkParamGuid;
      }
   }
}
