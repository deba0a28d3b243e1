using Autodesk.Revit.UI;

namespace Ac.Revit.Menu
{
    /// <summary>Puts a panel and its entries on a ribbon tab of Revit.</summary>
    public static class MenuCreator
    {
        /// <summary>
        /// The tab is the component's when it names one, else the package's; it is made when it
        /// does not exist yet. The entries keep their order.
        /// </summary>
        public static void Create(UIControlledApplication application, Panel panel, string packageTabName, string componentTabName)
        {
            string tabName = string.IsNullOrWhiteSpace(componentTabName) ? packageTabName : componentTabName;
            try
            {
                application.CreateRibbonTab(tabName);
            }
            catch (System.Exception)
            {
                // Revit refuses a second tab of the same name: another add-in made it already.
            }
            RibbonPanel ribbonPanel = application.CreateRibbonPanel(tabName, panel.Text);

            foreach (MenuItemBase item in panel.Items)
            {
                if (item is DropDownButton dropDown)
                {
                    PulldownButtonData data = new PulldownButtonData(dropDown.Id, dropDown.Text) { LargeImage = dropDown.Image, Image = dropDown.Image };
                    PulldownButton pulldown = (PulldownButton)ribbonPanel.AddItem(data);
                    foreach (MenuItemBase entry in dropDown.Items)
                    {
                        if (entry is Command command)
                            pulldown.AddPushButton(ToButtonData(command));
                        else if (entry is Separator)
                            pulldown.AddSeparator();
                    }
                    dropDown.CreatedButton = pulldown;
                }
                else if (item is Command command)
                {
                    ribbonPanel.AddItem(ToButtonData(command));
                }
            }
        }

        private static PushButtonData ToButtonData(Command command)
        {
            return new PushButtonData(command.Id, command.Text, command.AssemblyPath, command.ClassName)
            {
                ToolTip = command.ToolTip,
                LongDescription = command.LongDescription,
                Image = command.Image,
                LargeImage = command.Image
            };
        }
    }
}
