/*
 * Supports inserting smart details on selected Revit host elements. It counts the selected
 * elements per supported category and picks the category with the most elements. When the user
 * picks a configuration in a combo box, it checks that every rule that inserts details can find
 * its detail family symbol, and it enables or disables the Create button to match. It then adds
 * the elements of the busiest category, plus any point-located elements, to FilteredToInsert. For
 * an element that already carries details from the chosen configuration, it asks whether to delete
 * and reinsert, update or skip, and can reuse that answer for the rest of the session.
 */
using System;
using static FenvoVan.Revit.SmartDetails.Core.Core;
using System.Windows.Controls;
using Ac.Mui;
using System.Linq;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Controllers;
using Brite.Controls;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using FenvoVan.CommonControls.UI.MessageBoxEx;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model;
using System.Collections.Generic;
using FenvoVan.ElementUtils;
using FenvoVan.Utilities.Extensions;
using Autodesk.Revit.DB;
using FenvoVan.Revit.SmartDetails.Extensions;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations;
using FenvoVan.Repository.Configuration.Interfaces;
using FenvoVan.ProgressBar;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.WorkShop;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.InserdDetailsDialog;

namespace FenvoVan.Revit.SmartDetails.HelperClasses
{
    public static class HelperClass
    {
        /// <summary>
        /// Shared static flag; the configuration selection handler resets it to false on every
        /// change.
        /// </summary>
        public static bool LocationByGravityPoint = false;

        /// <summary>
        /// Returns the size of the busiest supported category, that category's display name and its
        /// id. For example, three elements in category A and five in category B give (5, B's name,
        /// B's id).
        /// </summary>
        public static Tuple<int, string, long> GetCategoryAntValidCount(List<SmartDetailHost> elements)
        {
            // Every supported host category starts at zero, so categories with no selected
            // elements can still be the result.
            Dictionary<long, int> data = SmartDetailSupportedCategories.GetSmartDetailBasedToolSupportedHostCategories().ToDictionary(k => (long)k, k => 0);
            foreach (SmartDetailHost item in elements)
            {
                if (SmartDetailSupportedCategories.IsCategorySupported(item.Host.Instance))
                {
                    long category = item.Host.Instance.Category.Id.IntOrLong();
                    if (data.ContainsKey(category))
                    {
                        data[category]++;
                    }
                    else if (item.Host.Instance.Location is LocationPoint && SmartDetailSupportedCategories.IsCategorySupported(BuiltInCategory.OST_StructuralFoundation))
                    {
                        data[(long)BuiltInCategory.OST_StructuralFoundation]++;
                    }
                }
            }

            // Takes the entry with the largest count; the result carries that entry's value, name
            // and key.
            KeyValuePair<long, int> kvp = data.GetMax(v => v.Value);

            return new Tuple<int, string, long>(kvp.Value, SmartDetailSupportedCategories.GetCategoryNameFromBuiltInCategory((BuiltInCategory)kvp.Key), kvp.Key);
        }

        /// <summary>
        /// Runs when the insert dialog's configuration combo box changes. It first checks the
        /// rules' families, then updates the valid count and FilteredToInsert from
        /// AllSelectedElementsBeforeInserting. Any exception ends the handler without a message.
        /// </summary>
        public static void cbConfigurationsFromInsert_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                LocationByGravityPoint = false;

                SmartDetailsConfiguration configForInsert = (sender as ComboBox).SelectedItem as SmartDetailsConfiguration;
                if (configForInsert != null)
                {
                    List<SDRule> rules = configForInsert.GetAllConfigRules();
                    rules.FindAll(x => x.XAxis.LayoutDirection == LayoutDirection.UseHostDirection && x.DetailSettings.InsertDetails);

                    // Warnings start off and Create starts enabled, so an earlier failed check
                    // does not carry over to a configuration whose families are all available.
                    Core.Core.StartInfo.ShowWarnings = false;
                    Core.Core.StartWindow.buttonCreate.IsEnabled = true;
                    foreach (SDRule rule in rules)
                    {
                        if (rule.DetailSettings.InsertDetails)
                        {
                            // The first rule that inserts details and has no detail family symbol
                            // turns on warnings and the load-families button state, disables
                            // Create, and stops the loop.
                            var symbolFamily = rule.GetDetailFamilySymbol(null);
                            if (symbolFamily == null)
                            {
                                Core.Core.StartInfo.ShowWarnings = true;
                                Core.Core.StartInfo.OnPropertyChanged(nameof(Core.Core.StartInfo.BtnLoadFamiliesVisibility));
                                Core.Core.StartWindow.buttonCreate.IsEnabled = false;
                                Core.Core.StartWindow.OnPropertyChanged(nameof(Core.Core.StartWindow.SmartDetailsConfigurationShowWarningsContent));
                                break;
                            }
                        }
                    }

                    Tuple<int, string, long> busiestCategory = GetCategoryAntValidCount(AllSelectedElementsBeforeInserting);
                    Core.Core.StartInfo.ValidCount = busiestCategory.Item1;

                    // The list is never cleared here, so elements added for an earlier selection
                    // stay in it.
                    foreach (SmartDetailHost elem in AllSelectedElementsBeforeInserting)
                    {
                        // An element qualifies if it is in the busiest category or is placed by a
                        // point, whatever its category.
                        if (elem.Host.Instance.Category.Id.IntOrLong() == busiestCategory.Item3
                            || elem.Host.Instance.Location is LocationPoint)
                        {
                            // Matching by element Id keeps any host from being added twice.
                            SmartDetailHost existItem = FilteredToInsert.Find(x => x.Host.Instance.Id == elem.Host.Instance.Id);
                            if (existItem == null)
                            {
                                FilteredToInsert.Add(elem);
                            }
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Builds one entry per supported category display name, in the order each name first
        /// appears. Unsupported elements are skipped, and an empty input gives an empty list.
        /// </summary>
        public static List<CatageoryNameAndElementCount> GetElementsCount(List<SmartDetailHost> selectedElements)
        {
            List<CatageoryNameAndElementCount> items = new List<CatageoryNameAndElementCount>();
            foreach (SmartDetailHost elem in selectedElements)
            {
                if (SmartDetailSupportedCategories.IsCategorySupported(elem.Host.Instance))
                {
                    string categoryName = SmartDetailSupportedCategories.GetCategoryNameFromBuiltInCategory(elem.Host.Instance.Category.GetBuiltInCategory());
                    // Grouping is by display name, so categories that share a name share one
                    // entry.
                    CatageoryNameAndElementCount existItem = items.Find(x => x.CategoryName == categoryName);
                    if (existItem == null)
                    {
                        items.Add(new CatageoryNameAndElementCount(categoryName, 1));
                    }
                    else
                    {
                        existItem.ElementCount += 1;
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// Chooses what to do with one host before inserting. The result is Insert unless the host
        /// already has details from this configuration. The ref parameter holds the session-wide
        /// choice: while it is None the user is asked, and once a choice is saved it is returned
        /// for later hosts without asking.
        /// </summary>
        public static InsertAction CheckElementForInsertedDetailsAndGetFutherAction(SmartDetailHost element, SmartDetailsConfiguration configurationForInsert, ref InsertAction defaultActionForSession)
        {
            InsertAction action = InsertAction.Insert;
            try
            {
                if (element != null)
                {

                    // Needs HostInfo to be non-null and to report details from this configuration;
                    // otherwise the action stays Insert.
                    if (element.HostInfo?.HasDetailsWithConfiguration(configurationForInsert) == true)
                    {
                        if (defaultActionForSession == InsertAction.None)
                        {
                            // The "Delete" button maps to Reinsert. A returned string that matches
                            // none of the cases leaves the action as Insert.
                            switch (AskForDeleteUpdateSkipAction(element.Host.Instance, configurationForInsert.ConfigurationName, out bool saveChoice))
                            {
                                case "Skip":
                                    action = InsertAction.Skip;
                                    break;
                                case "Delete":
                                    action = InsertAction.Reinsert;
                                    break;
                                case "Update":
                                    action = InsertAction.Update;
                                    break;
                            }
                            // If the dialog's checkbox was ticked, the choice is written back
                            // through ref, so later calls for this session take the else branch.
                            if (saveChoice)
                            {
                                defaultActionForSession = action;
                            }
                        }
                        else
                        {
                            return defaultActionForSession;
                        }
                    }
                }
            }
            catch { }
            return action;
        }

        /// <summary>
        /// Shows a modal three-button question for a host that already has details. It returns the
        /// pressed button's key ("Delete", "Update" or "Skip") and reports through the out
        /// parameter whether the "use for next conflicts" checkbox was ticked.
        /// </summary>
        public static String AskForDeleteUpdateSkipAction(Element element, string configurationName, out bool useResolutionForNextConficts)
        {
            List<MessageBoxExButton> yesNoButtons = new List<MessageBoxExButton> ();
            yesNoButtons.Add(new MessageBoxExButton("Delete", Localization.GetString("labelDeleteAndReinsert", "Delete and Reinsert")));
            yesNoButtons.Add(new MessageBoxExButton("Update", Localization.GetString("labelUpdate", "Update")));
            yesNoButtons.Add(new MessageBoxExButton("Skip", Localization.GetString("labelSkip", "Skip")));

            Parameter paramAcM_NUM_ALL = ParameterUtilsAc.GetParameter(element, (BuiltInParameter)(-1002052));
            string elementName = "";
            // The display name comes from this parameter only when it exists and has a value. An
            // empty value string falls back to the element's Name; otherwise the name stays empty
            // in the message.
            if (paramAcM_NUM_ALL != null && paramAcM_NUM_ALL.HasValue)
            {
                elementName = paramAcM_NUM_ALL.AsValueString();
                if (elementName == "")
                {
                    elementName = element.Name;
                }
            }


            Parameter paramMark = ParameterUtilsAc.GetParameter(element, BuiltInParameter.ALL_MODEL_MARK);
            // If the built-in mark lookup returns null, it is looked up again by the name "Mark".
            // If that also fails, the message shows an empty mark.
            if (paramMark == null)
                paramMark = ParameterUtilsAc.GetParameter(element, "Mark");

            string message = Localization.GetString("labelSelectedElement", "Selected element") + ":  " + @"""" + elementName +
                          @"""" +
                        "\n" + Localization.GetString("labelCategory", "Category") + ": " + element.Category.Name.ToString() +
                        ", " + Localization.GetString("labelMark", "Mark") + ": " + paramMark?.AsValueString() + ", Id - " +
                          element.Id.IntOrLong() + ".\n\n" +
                        Localization.GetString("labelDetailsPredefinedIn", "Details predefined in") + @"""" + configurationName + @"""" +
                        Localization.GetString("labelConfigurationAreAlreadyInserted", "configuration are already inserted") + ".\n\n" +
                        Localization.GetString("labelHowDoYouWantToProcceed", "How do You want to procceed?") + "\n";

            MessageBoxExInfo mbInfo = new MessageBoxExInfo();
            mbInfo.Text = message;
            mbInfo.Title = "Insert Details";
            mbInfo.Icon = MessageBoxExIcons.Question;
            mbInfo.Buttons = new List<MessageBoxExButton>()
            {
                new MessageBoxExButton("Delete", Localization.GetString("labelDeleteAndReinsert", "Delete and Reinsert")),
                new MessageBoxExButton("Update", Localization.GetString("labelUpdate", "Update")),
                new MessageBoxExButton("Skip", Localization.GetString("labelSkip", "Skip"))
            };
            mbInfo.UseOptionCheck = true;
            mbInfo.OptionCheckValue = false;
            mbInfo.OptionCheckText = Localization.GetString("globalCaptionUseForNextConflict");

            // The progress display is hidden before the modal dialog opens.
            Progress.Hide();
            string pressedButton = MessageBoxExWPF.Show(mbInfo);
            // The checkbox value is read after Show returns and starts as false, so the out value
            // is false unless the user ticked it.
            useResolutionForNextConficts = mbInfo.OptionCheckValue.Value;

            // An empty or whitespace result is treated as Skip, so the caller gets one of the
            // known keys.
            if (string.IsNullOrWhiteSpace(pressedButton))
            {
                pressedButton = "Skip";
            }
            return pressedButton;
        }

    }
}
