using System.Collections.Generic;
using System.Drawing;
using Autodesk.Revit.UI;

namespace Ac.Revit.Menu
{
    /// <summary>An entry of a menu that MenuCreator puts on the ribbon.</summary>
    public abstract class MenuItemBase
    {
    }

    public class Separator : MenuItemBase
    {
    }

    /// <summary>A button that runs the command class ClassName from the assembly at AssemblyPath.</summary>
    public class Command : MenuItemBase
    {
        public Command(string id, string text, string assemblyPath, string className)
        {
            Id = id;
            Text = text;
            AssemblyPath = assemblyPath;
            ClassName = className;
        }

        public Command(string id, string text, string assemblyPath, string className, Bitmap image)
            : this(id, text, assemblyPath, className)
        {
            Image = image;
        }

        public string Id { get; }
        public string Text { get; }
        public string AssemblyPath { get; }
        public string ClassName { get; }
        public Bitmap Image { get; }
        public string ToolTip { get; set; }
        public string LongDescription { get; set; }
    }

    /// <summary>A pull-down button; CreatedButton is the one Revit made, once MenuCreator.Create has run.</summary>
    public class DropDownButton : MenuItemBase
    {
        public DropDownButton(string id, string text)
        {
            Id = id;
            Text = text;
        }

        public string Id { get; }
        public string Text { get; }
        public Bitmap Image { get; set; }
        public List<MenuItemBase> Items { get; } = new List<MenuItemBase>();
        public PulldownButton CreatedButton { get; internal set; }
    }

    public class Panel
    {
        public Panel(string id, string text)
        {
            Id = id;
            Text = text;
        }

        public string Id { get; }
        public string Text { get; }
        public List<MenuItemBase> Items { get; } = new List<MenuItemBase>();
    }
}
