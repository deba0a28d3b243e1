namespace FenvoVan.Revit.InsertElements.Core
{
   /// <summary>
   /// Settings of the add-in as a whole.
   /// </summary>
   public static class Core
   {
      /// <summary>
      /// Shows the hanger, IFC replacement and assembly entries on both menus. Off unless a caller
      /// sets it before the menus are built.
      /// </summary>
      public static bool ShowPrivozaMenues = false;

      /// <summary>
      /// The family whose loaded type the gravity point commands place.
      /// </summary>
      public const string GravityPointFamilyName = "Gravity Point";
   }
}
