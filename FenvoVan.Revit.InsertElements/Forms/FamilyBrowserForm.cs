using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using FenvoVan.Revit.Extentions.Common.Controls;
using FenvoVan.SmartBrowser.Mui;

namespace FenvoVan.Revit.InsertElements.Forms
{
   /// <summary>
   /// The family browser: a tree of category, family and type, with the chosen type's preview.
   /// Insert closes it with OK once a type is chosen; Cancel closes it with no choice.
   /// </summary>
   public class FamilyBrowserForm : Form
   {
      private readonly TreeView tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
      private readonly PictureBox preview = new PictureBox { Dock = DockStyle.Right, Width = 100, SizeMode = PictureBoxSizeMode.Zoom };
      private readonly Button insert = new Button { Dock = DockStyle.Right, Enabled = false };
      private readonly Button cancel = new Button { Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };

      public FamilyBrowserForm(TreeNode[] nodes)
      {
         Text = SmartBrowserMui.GetString("titleFamilyBrowser", "Family Browser");
         insert.Text = SmartBrowserMui.GetString("labelInsert", "Insert");
         cancel.Text = SmartBrowserMui.GetString("labelCancel", "Cancel");
         Size = new Size(480, 560);
         StartPosition = FormStartPosition.CenterScreen;
         Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 32 };
         buttons.Controls.Add(insert);
         buttons.Controls.Add(cancel);
         Controls.Add(tree);
         Controls.Add(preview);
         Controls.Add(buttons);
         CancelButton = cancel;
         tree.Nodes.AddRange(nodes);
         tree.AfterSelect += (sender, e) =>
         {
            TreeNodeTagInfo info = e.Node.Tag as TreeNodeTagInfo;
            insert.Enabled = info != null;
            preview.Image = info != null && !info.NoImage ? info.PreviewImage : null;
         };
         insert.Click += (sender, e) =>
         {
            ChosenTypeId = ((TreeNodeTagInfo)tree.SelectedNode.Tag).TypeId;
            DialogResult = DialogResult.OK;
         };
      }

      /// <summary>The type chosen when the form closed with OK.</summary>
      public ElementId ChosenTypeId { get; private set; }
   }
}
