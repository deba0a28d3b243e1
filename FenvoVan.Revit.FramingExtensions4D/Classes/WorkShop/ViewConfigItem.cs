/*
 * Renames a Revit view to a prefix plus a requested name, optionally retrying with numbered
 * variants, and logs a localized error when the view does not end up with the requested name.
 */
using FenvoVan.ElementUtils;
using FenvoVan.Revit.FramingExtensions4D.Forms.AssemblyErrorReport;
using FenvoVan.Revit.FramingExtensions4D.Resources.ML;
using FenvoVan.WorkshopDrawings.Assembly.Log;
using Autodesk.Revit.DB;
using System;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.WorkShop
{
    public class ViewConfigItem
    {
        /// <summary>
        /// The prefix is prepended to every attempted name; addErrorsToLog controls only logging,
        /// not the returned value.
        /// </summary>
        public bool SetViewName(View view, string name, string viewNamePrefix = "",
            bool tryToSetOtherNameIfFailedToSetPassedOne = false, bool addErrorsToLog = true)
        {
            try
            {
                if (view != null && (!string.IsNullOrWhiteSpace(viewNamePrefix + name)))
                {
                    if (tryToSetOtherNameIfFailedToSetPassedOne)
                    {
                        // Trailing digits are stripped so that retries replace an existing number
                        // rather than append to it, e.g. "Plan12" gives the base "Plan".
                        string viewName = name;
                        string viewNameWithoutDigits = viewName;
                        while (viewNameWithoutDigits.Length > 0 && Char.IsDigit(viewNameWithoutDigits[viewNameWithoutDigits.Length - 1]))
                            viewNameWithoutDigits = viewNameWithoutDigits.Substring(0, viewNameWithoutDigits.Length - 1);

                        // At most 50 attempts: the first uses the name as given, and each later
                        // one uses the base plus the previous counter.
                        for (int i = 1; i <= 50; i++)
                        {
                            try
                            {
                                view.SetViewName(viewNamePrefix + viewName);
                                // Reading the name back catches a rename that did not take effect;
                                // a match ends the loop.
                                if (view.GetViewName() == viewNamePrefix + viewName) break;
                                else
                                {
                                    // A space separates the base from the counter unless it
                                    // already ends in one, so "Plan12" is next tried as "Plan 1".
                                    if (viewNameWithoutDigits[viewNameWithoutDigits.Length - 1] != ' ')
                                        viewNameWithoutDigits += " ";
                                    viewName = viewNameWithoutDigits + i;
                                }
                            }
                            catch
                            {
                                // When renaming throws, the unstripped name gets the counter
                                // instead, e.g. "Plan12" becomes "Plan121".
                                viewName = name + i;
                            }
                        }
                    }
                    else
                    {
                        // A refused name is caught by the check below, which logs it.
                        try { view.SetViewName(viewNamePrefix + name); }
                        catch { }
                    }

                    // The check is against prefix plus the originally requested name, which is
                    // also the text inserted into the localized warning.
                    if (view.GetViewName() != viewNamePrefix + name)
                    {
                        if (addErrorsToLog)
                            AssemblyErrorLoger.Log(ReportItemType._4_Error, view, string.Format(SmartAssembliesML.GetString(SmartAssemblies.warnSettingAssemblyViewNameFailed), viewNamePrefix + name));
                        return false;
                    }
                }
            }
            catch { }
            return true;
        }
    }
}
