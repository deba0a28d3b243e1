using Ac.Mui;

namespace FenvoVan.Revit.Extentions.Utilities
{
   public static class TranslationUtilities
   {
      /// <summary>The text of the key in the chosen language, else the English fallback.</summary>
      public static string GetText(string key, string fallback)
      {
         return Localization.GetString(key, fallback);
      }
   }
}
