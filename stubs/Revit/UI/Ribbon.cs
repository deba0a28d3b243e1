// Stand-in for Revit's API: ribbon objects that keep what an add-in creates, for the host to show.
using System.Collections.Generic;
using System.Drawing;

namespace Autodesk.Revit.UI
{
   public enum ContextualHelpType { Url, ContextId, ChmFile }

   public class ContextualHelp
   {
      public ContextualHelp(ContextualHelpType helpType, string helpPath) { HelpType = helpType; HelpPath = helpPath; }
      public ContextualHelpType HelpType { get; }
      public string HelpPath { get; set; }
   }

   public abstract class RibbonItemData
   {
      protected RibbonItemData(string name) { Name = name; }
      public string Name { get; }
      public string Text { get; set; }
      public string ToolTip { get; set; }
      public string LongDescription { get; set; }
      /// <summary>Revit takes a WPF ImageSource here; the stand-in keeps the bitmap, as WPF does not run on this machine.</summary>
      public Bitmap Image { get; set; }
      public Bitmap LargeImage { get; set; }
   }

   public class PushButtonData : RibbonItemData
   {
      public PushButtonData(string name, string text, string assemblyName, string className) : base(name)
      {
         Text = text;
         AssemblyName = assemblyName;
         ClassName = className;
      }
      public string AssemblyName { get; set; }
      public string ClassName { get; set; }
   }

   public class PulldownButtonData : RibbonItemData
   {
      public PulldownButtonData(string name, string text) : base(name) { Text = text; }
   }

   public class RibbonItem
   {
      private ContextualHelp contextualHelp;

      internal RibbonItem(RibbonItemData data)
      {
         Name = data.Name;
         ItemText = data.Text;
         ToolTip = data.ToolTip;
         LongDescription = data.LongDescription;
         Image = data.Image;
         LargeImage = data.LargeImage;
      }
      public string Name { get; }
      public string ItemText { get; set; }
      public string ToolTip { get; set; }
      public string LongDescription { get; set; }
      public Bitmap Image { get; set; }
      public Bitmap LargeImage { get; set; }
      public void SetContextualHelp(ContextualHelp help) { contextualHelp = help; }
      public ContextualHelp GetContextualHelp() => contextualHelp;
   }

   public class PushButton : RibbonItem
   {
      internal PushButton(PushButtonData data) : base(data)
      {
         AssemblyName = data.AssemblyName;
         ClassName = data.ClassName;
      }
      public string AssemblyName { get; }
      public string ClassName { get; }
   }

   public class PulldownButton : RibbonItem
   {
      private readonly List<PushButton> buttons = new List<PushButton>();

      internal PulldownButton(PulldownButtonData data) : base(data) { }

      /// <summary>Stand-in only: the buttons in order, with null where a separator stands.</summary>
      public List<PushButton> ItemsAndSeparators { get; } = new List<PushButton>();

      public PushButton AddPushButton(PushButtonData data)
      {
         PushButton button = new PushButton(data);
         buttons.Add(button);
         ItemsAndSeparators.Add(button);
         return button;
      }

      public void AddSeparator() { ItemsAndSeparators.Add(null); }

      public IList<PushButton> GetItems() => new List<PushButton>(buttons);
   }

   public class RibbonPanel
   {
      private readonly List<RibbonItem> items = new List<RibbonItem>();

      internal RibbonPanel(string name) { Name = name; }
      public string Name { get; }

      /// <summary>
      /// Items are added here even when their name is already on the panel. Revit's AddItem throws
      /// ArgumentException for a duplicate name.
      /// </summary>
      public RibbonItem AddItem(RibbonItemData data)
      {
         RibbonItem item;
         if (data is PulldownButtonData pulldown)
            item = new PulldownButton(pulldown);
         else
            item = new PushButton((PushButtonData)data);
         items.Add(item);
         return item;
      }

      public IList<RibbonItem> GetItems() => new List<RibbonItem>(items);
   }
}
