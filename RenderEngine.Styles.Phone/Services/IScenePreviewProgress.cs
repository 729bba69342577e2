using System;
using RenderEngine.Media;
using Windows.UI.Xaml.Media.Imaging;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Interface for a scene preview progress object, which provides details of the scene preview
    /// and a way to create a frame buffer to retreive a preview.
    /// </summary>
    public interface IScenePreviewProgress
    {
        /// <summary>
        /// Pixel dimensions of the preview frame.
        /// </summary>
        Int32 FrameHeight { get; }
        Int32 FrameWidth { get; }
        /// <summary>
        /// Progress is an Int32, and FrameSceneTime gives the scene time of the current frame as a
        /// Double.
        /// </summary>
        Int32 Progress { get; }
        Double FrameSceneTime { get; }

        /// <summary>
        /// Used to retreive the size of the original video clip of a user clip to be previewed. Note that all of 
        /// the other video properties are not reliably filled in, because a style job does not know what the final
        /// output properties would be without fully joining the whole style.
        /// </summary>
        /// <returns>VideoProperties of the original user clip being previewed</returns>
        VideoProperties UserClipVideoProperties { get; }

        /// <summary>
        /// Can be used to retrieve a WriteableBitmap into which frame data can be written.
        /// </summary>
        /// <returns></returns>
        WriteableBitmap CreateFrame();

        /// <summary>
        /// Can be used to copy a frame to the WriteableBitmap provided, which can then be displayed in the UI.
        /// </summary>
        /// <param name="src">WriteableBitmap that was returned from a call to CreateFrame</param>
        /// <returns>true if the frame was copied</returns>
        bool CopyFrame(WriteableBitmap src);

        /// <summary>
        /// Gives the in and out frames of the scene being previewed.
        /// </summary>
        IScenePreviewInOutFrames InOutFrames { get; }
    }
}
