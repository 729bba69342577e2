using Windows.UI.Xaml.Media.Imaging;

namespace RenderEngine.Styles.Services
{
    //Interface that must be supported by any object containing In/out frames
    public interface IScenePreviewInOutFrames
    {
        /// <summary>
        /// Bitmaps of the frames at the in point and the out point.
        /// </summary>
        WriteableBitmap GetInFrame();
        WriteableBitmap GetOutFrame();
    }
}
