/*
 * Describes the menu an add-in returns for a dockable panel: IDocableMenuCreator builds a
 * DocableMenu from the running UIApplication; the menu holds groups, each with a captioned
 * definition and an ordered list of items naming a command class and its assembly path. Lists and
 * definitions are created up front behind get-only properties, so callers fill them instead of
 * replacing them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Ac.AppApi.Models.Menu;
using Autodesk.Revit.UI;

namespace Ac.AppApi.Controllers.Interfaces
{
    /// <summary>An add-in that offers its commands as a dockable menu.</summary>
    public interface IDocableMenuCreator
    {
        DocableMenu CreateDocableAplicationMenus(UIApplication uiApp);
    }
}

namespace Ac.AppApi.Models.Menu
{
    [Serializable]
    public class DocableMenu
    {
        public List<DocableMenuGroup> MenuGroups { get; } = new List<DocableMenuGroup>();
    }

    [Serializable]
    public class DocableMenuGroup
    {
        public DocableMenuGroupDefinition Definition { get; } = new DocableMenuGroupDefinition();
        public List<DockableMenuItem> MenuItems { get; } = new List<DockableMenuItem>();
    }

    [Serializable]
    public class DocableMenuGroupDefinition
    {
        /// <summary>
        /// Empty, not null, until a caption is set.
        /// </summary>
        public string Text { get; set; } = "";
    }

    /// <summary>An entry that runs the command class ClassName from the assembly at AssemblyPath.</summary>
    [Serializable]
    public class DockableMenuItem
    {
        public DockableMenuItem(string id, string text, string assemblyPath, string className)
        {
            Id = id;
            Text = text;
            AssemblyPath = assemblyPath;
            ClassName = className;
        }

        /// <summary>
        /// Chains to the four-argument constructor first; the other overload leaves Image null.
        /// </summary>
        public DockableMenuItem(string id, string text, string assemblyPath, string className, Bitmap image)
            : this(id, text, assemblyPath, className)
        {
            Image = image;
        }

        public string Id { get; }
        public string Text { get; }
        public string AssemblyPath { get; }
        public string ClassName { get; }
        public Bitmap Image { get; }
        /// <summary>
        /// Settable after construction; null until set.
        /// </summary>
        public string ToolTip { get; set; }
        public string LongDescription { get; set; }
    }
}
