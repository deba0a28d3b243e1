/*
 * Collects the vertical lines and beams of a frame, using the vertical nogging settings held by
 * that frame. It works on either the frame given to the constructor or a main frame resolved from
 * the host and that frame. A missing main frame, settings of another type or any exception all
 * give an empty list.
 */
using System;
using System.Collections.Generic;
using FenvoVan.Common.DataBaseClasses;
using FenvoVan.Common.Utils;
using FenvoVan.LoggingUtility.ExceptionHandlingForms;
using FenvoVan.Revit.FramingExtensions4D.Classes.CommonFramingMethod;
using FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses;
using FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses.FrameRelatedClasses;
using FenvoVan.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using FenvoVan.Revit.FramingExtensions4D.Classes.Framing.VerticalHidden;
using FenvoVan.Revit.FramingExtensions4D.Classes.Services.GetFrameElement;
using FenvoVan.Revit.FramingExtensions4D.Classes.Utils;
using FenvoVan.Revit.SortAndCope.Methods;
using Autodesk.Revit.DB;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Framing.Nogging;

public class VerticalFreeNoggingCalculator(FramingHost frameHost, TotalFrame frame)
{
    private TwoArrayNoggingsManager _twoArrayManager;

    public List<LineBeamAndSegmentUID> GetMainFrameLines(bool isByCurrentFrame)
    {
        var result = new List<LineBeamAndSegmentUID>();
        try
        {
            TotalFrame newMainFrame;
            // True uses the constructor's frame as is; false asks TotalFrameUtils for a main
            // frame, which can come back null.
            if (isByCurrentFrame)
            {
                newMainFrame = frame;
            }
            else
            {
                newMainFrame =
                    TotalFrameUtils.GetMainFrameForAlignWithMainFrame(frameHost, frame);
            }

            if (newMainFrame != null)
            {
                // The lines are fetched only when the stored settings are a
                // VerticalFreeNogingInfo.
                if (frame.VerticalFreeNoggingManager.Settings.Settings is VerticalFreeNogingInfo settings)
                {
                    var fetchSettings = settings.Settings;
                    // The opening flag is set to false before the fetch, whatever value it held
                    // before.
                    fetchSettings.OpeningSettings.DontTakeBuildInPlace = false;
                    result = TotalFrameUtils.GetVerticalLinesAndBeams(newMainFrame, frameHost.Document,
                        null, fetchSettings, true);
                }
            }
        }
        catch (Exception ex)
        {
            // The failure is shown; callers still get the empty list.
            ExceptionHandler.Show(ex);
        }

        return result;
    }
}
