/*
 * Controls a single scene preview. Start, Pause and Resume each return a bool, and CloseAsync ends
 * the preview asynchronously. The write-only properties push edits into the preview, such as
 * rotation, mirroring, trim points, text and its colors, formats, sizes and offsets, image
 * duration, pan and scan, and a filter. The job is IDisposable, so its owner disposes it when it
 * is finished.
 */
using System;
using System.Threading.Tasks;
using RenderEngine.Styles.TemplateData;
using RenderEngine.Styles.UserData;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Interface for a scene preview job.
    /// </summary>
    public interface IScenePreviewJob : IDisposable
    {
        bool Start();
        bool Pause();
        bool Resume();
        Task CloseAsync();

        //Handle a special parameter changes
        Double Rotation { set; }
        bool Mirror { set; }
        bool Flip { set; }
        TIMESPAN InPoint { set; }
        TIMESPAN OutPoint { set; }
        string Text { set; }
        string SubText { set; }
        Nullable<COLOR> TextColor { set; }
        eColorOverride TextColorOverride { set; }
        Nullable<COLOR> SubTextColor { set; }
        eColorOverride SubTextColorOverride { set; }
        TextFormatOverride TextFormatOverride { set; }
        Nullable<Int32> TextFontSizeOverride { set; }
        TextFormatOverride SubTextFormatOverride { set; }
        Nullable<Int32> SubTextFontSizeOverride { set; }
        Nullable<TIMESPAN> ImageDuration { set; }
        PanScanData PanScan { set; }
        FilterFactory Filter { set; }
        PointInt32 TextOffsetOverride { set; }
        PointInt32 SubTextOffsetOverride { set; }

        /// <summary>
        /// This is the only member that can also be read back; it takes the ePreviewRenderMode
        /// values Normal, TrimIn or TrimOut.
        /// </summary>
        ePreviewRenderMode RenderMode { get; set; }
    }
}
