/*
 * Runs project-wide sort numbering of frame elements under a progress bar. PromptToNumberFrames
 * collects every frame in the document and hands the list to SortNumberElementsFromStartToEnd.
 * That method numbers each frame with a sequence numbering built from the frame's left-to-right
 * and bottom-to-top flags and writes each number into the element's FM SortMark parameter.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Ac.Mui;
using System;
using System.Collections.Generic;
using FenvoVan.LoggingUtility.ExceptionHandlingForms;
using FenvoVan.Revit.Extentions.Utilities;
using FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses;
using FenvoVan.Revit.FramingExtensions4D.Classes.Extensions;
using FenvoVan.Revit.FramingExtensions4D.Classes.Selection;
using FenvoVan.Revit.FramingExtensions4D.Classes.Utils;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Mark.Sort.Number
{
    public class SortNumberElementsInFrameManager
    {
        private readonly Document _doc;
        private readonly string _caption;

        public SortNumberElementsInFrameManager(Document doc, string caption)
        {
            _caption = caption;
            _doc = doc;
        }

        
        /// <summary>
        /// A cancel while collecting frames returns Cancelled; an exception is shown and returns
        /// Failed. The progress bar is hidden on every path.
        /// </summary>
        public Result PromptToNumberFrames()
        {
            try
            {
                // The bar runs as a marquee with a cancel button during collection; the frame loop
                // later only changes its status text.
                ProgressBar.Progress.Show(_caption, useMarquee: true);
                ProgressBar.Progress.ShowCancelButton();

                ProgressUtilities.SetStatus(FramingLocalizationUtils.GetString("globalCaptionCollectingFrames"));
                var allProjectFrames =  AllProjectFrames.GetAllProjectFrames(_doc);

                // The cancel flag is read only after collecting returns, so a press during
                // collection takes effect once it ends; a hidden bar never counts as cancelled.
                if (ProgressBar.Progress.IsShown && ProgressBar.Progress.WasTerminatedByUser)
                {
                    return Result.Cancelled;
                }

                return SortNumberElementsFromStartToEnd(allProjectFrames);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex);
                return Result.Failed;
            }
            finally
            {
                if (ProgressBar.Progress.IsShown)
                {
                    ProgressBar.Progress.Hide();
                }
            }

            return Result.Cancelled;
        }

        /// <summary>
        /// The counter only drives the progress text; each frame's numbering starts over on its
        /// own, so marks repeat across frames. A frame that fails makes the whole run Failed.
        /// </summary>
        public Result SortNumberElementsFromStartToEnd(List<TotalFrame> allProjectFrames)
        {
            Result result = Result.Succeeded;
            try
            {
                int counter = 1;
                foreach (var frame in allProjectFrames)
                {
                    // With 12 frames, the third pass shows the caption, a line break, and the
                    // localized message formatted with 3 and 12.
                    ProgressBar.Progress.SetStatus(_caption + Environment.NewLine + string.Format(Localization.GetString("messageSortingFramesOneOfMany"), counter++, allProjectFrames.Count));
                    
                    // A frame that throws is skipped, and the loop goes on with the next frame.
                    try
                    {                        
                        // Direction comes from each frame's own info, so frames in one run may be
                        // numbered differently; a null CommonWallFrameInfo throws here and lands
                        // in the catch below.
                        var numbering = new OrcaFrameAssemblySequenceNumbering(frame, _doc, frame.CommonWallFrameInfo.FrameV.LeftToRight, frame.CommonWallFrameInfo.FrameV.BottomToTop);

                        foreach (var item in numbering.SortNumber())
                        {
                            // Numbers are written as the sequence is enumerated, so a frame that
                            // throws part way keeps the values already set on its earlier
                            // elements.
                            FramingParameterUtils.SetParameterValue(item.Element, "FM SortMark", item.Number);
                        }


                        // Cancel is checked only after a frame is fully written; it returns
                        // Cancelled even if earlier frames failed.
                        if (ProgressBar.Progress.IsShown && ProgressBar.Progress.WasTerminatedByUser)
                        {
                            return Result.Cancelled;
                        }
                    }
                    catch
                    {
                        // No message is shown here, so failed frames surface only through the
                        // final Failed result.
                        result = Result.Failed;
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached by failures outside the per-frame block, such as the status update,
                // which end the whole run.
                ExceptionHandler.Show(ex);
                return Result.Failed;
            }

            return result;
        }


    }
}
