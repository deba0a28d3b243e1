using System.Drawing;
using Ac.Products;
using Ac.Revit.Menu;
using FenvoVan.Revit.InsertElements.Properties;

namespace FenvoVan.Revit.InsertElements.Core
{
   /// <summary>
   /// This add-in's component in its package: the one whose id is the assembly's name.
   /// </summary>
   public static class CurrentComponent
   {
      public static Component Component => CurrentPackage.Package.FindComponent(typeof(CurrentComponent).Assembly.GetName().Name);

      /// <summary>
      /// Gives the main button the add-in's image, with the update sign, a filled circle in its
      /// lower right corner, when addUpdateSign is set.
      /// </summary>
      public static void SetBitmapForMainButton(DropDownButton button, bool addUpdateSign)
      {
         Bitmap image = new Bitmap(Resources.icon_32x32_InsertElements);
         if (addUpdateSign)
         {
            using (Graphics graphics = Graphics.FromImage(image))
               graphics.FillEllipse(Brushes.OrangeRed, image.Width / 2, image.Height / 2, image.Width / 2 - 1, image.Height / 2 - 1);
         }
         button.Image = image;
      }
   }
}
