namespace FenvoVan.Revit.Extentions.Common.Controls.SortMarkClasses.Controllers
{
   /// <summary>An entry of a list box: the object it stands for, shown by its text.</summary>
   public class MyListBoxItem
   {
      public MyListBoxItem(object value, string text)
      {
         Value = value;
         Text = text;
      }

      public object Value { get; }
      public string Text { get; }

      public override string ToString() => Text;
   }
}
