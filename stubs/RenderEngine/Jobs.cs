// Stands in for the maker's native RenderEngine SDK: the render, cleaner, preview and thumbnail jobs and their settings.
// A plain stand-in: a render or cleaner job writes its output as a copy of its source video, reporting progress as it
// goes; the preview job plays the scene's timeline as blank frames; the thumbnail is the source image scaled down.
// Filters are kept but not drawn.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading;
using System.Threading.Tasks;
using RenderEngine.AutomaticVideoEditorSDK;
using RenderEngine.EDL;
using RenderEngine.Media;
using RenderEngine.Services;
using Windows.Foundation;
using Windows.Storage;
using Windows.System;
using Windows.System.Power;
using Windows.UI;
using Windows.UI.Xaml.Media.Imaging;
using Size = RenderEngine.Media.Size;

namespace RenderEngine
{
    public interface IRenderProgress
    {
        double Progress { get; }   // percent, 0..100
    }

    public enum eRenderError { NoError, Failed }

    public class RenderResourceUsage
    {
        public double MaxMemoryUsageMB { get; private set; }
        public int BufferUsage { get; private set; }
        public int CpuBufferUsage { get; private set; }
    }

    public class RenderSceneUsage
    {
        public RenderResourceUsage SceneUsage { get; private set; }
        public RenderResourceUsage TransitionCacheAUsage { get; private set; }
        public RenderResourceUsage TransitionCacheBUsage { get; private set; }
        public RenderResourceUsage TransitionUsage { get; private set; }
    }

    public class RenderAttempt
    {
        public double MaxAppMemoryUsage { get; private set; }
        public long TotalTime { get; private set; }
        public int FailedSceneIndex { get; private set; }
    }

    public interface IRenderStatistics
    {
        eRenderError RenderError { get; }
        bool UsedHWEncoder { get; }
        long VideoDuration { get; }
        long TotalTime { get; }
        double MaxAppMemoryUsage { get; }
        double MaxEstimatedMemoryUsage { get; }
        int BatteryLevelAtStart { get; }
        int BatteryLevelAtEnd { get; }
        int MaxCpuBufferCount { get; }
        RenderSceneUsage[] SceneMemoryUsage { get; }
        RenderAttempt FailedRenderAttempt { get; }
    }

    public interface IRenderJob
    {
        IAsyncOperationWithProgress<IRenderStatistics, IRenderProgress> RenderAsync();
        IRenderStatistics RenderStats { get; }
    }

    public interface ICleanerJob
    {
        IAsyncOperationWithProgress<IRenderStatistics, IRenderProgress> RenderAsync();
    }

    internal sealed class RenderProgress : IRenderProgress
    {
        public RenderProgress(double progress) { Progress = progress; }
        public double Progress { get; private set; }
    }

    // the stand-in renders in software, one pass, with no per-scene buffers
    internal sealed class RenderStatistics : IRenderStatistics
    {
        public eRenderError RenderError { get; set; }
        public bool UsedHWEncoder { get { return false; } }
        public long VideoDuration { get; set; }
        public long TotalTime { get; set; }
        public double MaxAppMemoryUsage { get; set; }
        public double MaxEstimatedMemoryUsage { get; set; }
        public int BatteryLevelAtStart { get; set; }
        public int BatteryLevelAtEnd { get; set; }
        public int MaxCpuBufferCount { get { return 0; } }
        public RenderSceneUsage[] SceneMemoryUsage { get { return new RenderSceneUsage[0]; } }
        public RenderAttempt FailedRenderAttempt { get { return null; } }
    }

    // a render or cleaner job: writes the output file as a copy of the source video
    internal sealed class RenderJob : IRenderJob, ICleanerJob
    {
        private const int BufferSize = 1 << 20;
        private readonly IManagedApp _managedApp;
        private readonly StorageFile _source;
        private readonly StorageFile _output;
        private readonly long _videoDuration;

        public RenderJob(IManagedApp managedApp, StorageFile source, StorageFile output, long videoDuration)
        {
            _managedApp = managedApp;
            _source = source;
            _output = output;
            _videoDuration = videoDuration;
        }

        public IRenderStatistics RenderStats { get; private set; }

        public IAsyncOperationWithProgress<IRenderStatistics, IRenderProgress> RenderAsync()
        {
            return AsyncInfo.Run<IRenderStatistics, IRenderProgress>(async (ct, progress) =>
            {
                var stats = new RenderStatistics { RenderError = eRenderError.Failed, VideoDuration = _videoDuration, BatteryLevelAtStart = PowerManager.RemainingChargePercent };
                stats.MaxEstimatedMemoryUsage = (MemoryManager.AppMemoryUsage + BufferSize) / 1048576d;
                RenderStats = stats;
                var watch = Stopwatch.StartNew();
                try
                {
                    if (_source == null) throw new InvalidOperationException("Nothing to render");
                    using (var input = await _source.OpenStreamForReadAsync())
                    using (var output = await _output.OpenStreamForWriteAsync())
                    {
                        output.SetLength(0);
                        var buffer = new byte[BufferSize];
                        int read;
                        while ((read = await input.ReadAsync(buffer, 0, buffer.Length, ct)) > 0)
                        {
                            await output.WriteAsync(buffer, 0, read, ct);
                            stats.MaxAppMemoryUsage = Math.Max(stats.MaxAppMemoryUsage, MemoryManager.AppMemoryUsage / 1048576d);
                            if (_managedApp != null && MemoryManager.AppMemoryUsage > MemoryManager.AppMemoryUsageLimit / 10 * 9) _managedApp.CallGCCollect();
                            progress.Report(new RenderProgress(100d * input.Position / input.Length));
                        }
                    }
                    stats.RenderError = eRenderError.NoError;
                    return stats;
                }
                finally
                {
                    stats.TotalTime = watch.Elapsed.Ticks;
                    stats.BatteryLevelAtEnd = PowerManager.RemainingChargePercent;
                }
            });
        }
    }

    public class FilterFactory
    {
        internal readonly List<string> Layers = new List<string>();

        private void Add(string layer, params object[] values)
        {
            Layers.Add(layer + "(" + string.Join(", ", values) + ")");
        }

        public void AddFilterLayer_ColorMatrix(float m11, float m12, float m13, float m14, float m21, float m22, float m23, float m24,
            float m31, float m32, float m33, float m34, float m41, float m42, float m43, float m44, float m51, float m52, float m53, float m54)
        {
            Add("ColorMatrix", m11, m12, m13, m14, m21, m22, m23, m24, m31, m32, m33, m34, m41, m42, m43, m44, m51, m52, m53, m54);
        }
        public void AddFilterLayer_Saturation(int saturation) { Add("Saturation", saturation); }
        public void AddFilterLayer_BrightnessContrast(int brightness, int contrast) { Add("BrightnessContrast", brightness, contrast); }
        public void AddFilterLayer_Levels(byte redMin, byte redMax, float redGamma, byte greenMin, byte greenMax, float greenGamma, byte blueMin, byte blueMax, float blueGamma)
        {
            Add("Levels", redMin, redMax, redGamma, greenMin, greenMax, greenGamma, blueMin, blueMax, blueGamma);
        }
        public void AddFilterLayer_GaussianBlur(float radius) { Add("GaussianBlur", radius); }
        public void AddFilterLayer_DirectionalBlur(float radius, float angle) { Add("DirectionalBlur", radius, angle); }
        public void AddFilterLayer_LuminanceToAlpha() { Add("LuminanceToAlpha"); }
        public void AddFilterLayer_Brightness(byte blackIn, byte blackOut, byte whiteIn, byte whiteOut) { Add("Brightness", blackIn, blackOut, whiteIn, whiteOut); }
        public void AddFilterLayer_DiscreteValues(int red, int green, int blue) { Add("DiscreteValues", red, green, blue); }
        public void AddFilterLayer_HueRotation(float angle) { Add("HueRotation", angle); }
    }

    public class CleanerJobSettings
    {
        public Color PaddingColor { get; set; }
        public int Rotation { get; set; }
        public TimeSpan VideoInPoint { get; set; }
        public TimeSpan VideoOutPoint { get; set; }
        public int Speed { get; set; }
        public int Volume { get; set; }
        public bool MirrorHorizontal { get; set; }
        public bool MirrorVertical { get; set; }
        public int Contrast { get; set; }
        public int Saturation { get; set; }
        public int Exposure { get; set; }
        public int TranslationX { get; set; }
        public int TranslationY { get; set; }
        public double Scale { get; set; }
        public FilterFactory Filter { get; set; }
        public StorageFile AudioTrack { get; set; }
        public TimeSpan AudioTrackInPoint { get; set; }
        public bool AudioTrackLoop { get; set; }
        public int AudioTrackVolume { get; set; }
    }

    public class CleanerJobProgressSettings
    {
        public float FramesPerSecond { get; set; }
    }

    public interface ICleanerThumbnailGenerator
    {
        void Init(WriteableBitmap source, int width, int height);
        IAsyncAction CreateThumbnailAsync(FilterFactory filter);
        WriteableBitmap GetThumbnail();
        void Close();
    }

    // the thumbnail is the source image scaled to the thumbnail size (nearest pixel)
    internal sealed class CleanerThumbnailGenerator : ICleanerThumbnailGenerator
    {
        private WriteableBitmap _source;
        private WriteableBitmap _thumbnail;
        private int _width;
        private int _height;

        public void Init(WriteableBitmap source, int width, int height)
        {
            _source = source;
            _width = width;
            _height = height;
        }

        public IAsyncAction CreateThumbnailAsync(FilterFactory filter)
        {
            return AsyncInfo.Run(ct =>
            {
                int sourceWidth = _source.PixelWidth, sourceHeight = _source.PixelHeight;
                byte[] source = _source.PixelBuffer.ToArray();
                var pixels = new byte[_width * _height * 4];
                for (int y = 0; y < _height; y++)
                    for (int x = 0; x < _width; x++)
                        Buffer.BlockCopy(source, ((y * sourceHeight / _height) * sourceWidth + x * sourceWidth / _width) * 4, pixels, (y * _width + x) * 4, 4);
                _thumbnail = new WriteableBitmap(_width, _height);
                using (var stream = _thumbnail.PixelBuffer.AsStream())
                {
                    stream.Write(pixels, 0, pixels.Length);
                }
                _thumbnail.Invalidate();
                return Task.CompletedTask;
            });
        }

        public WriteableBitmap GetThumbnail()
        {
            return _thumbnail;
        }

        public void Close()
        {
            _source = null;
            _thumbnail = null;
        }
    }

    public class RenderPreviewSettings
    {
        public RenderPreviewSettings()
        {
            FramesPerSecond = 30;
        }

        public double FramesPerSecond { get; set; }
    }

    // plays the scene's timeline in real time as blank frames, then reports the end (a null frame)
    internal sealed class RenderPreviewJob : IRenderPreviewJob
    {
        private readonly double _framesPerSecond;
        private readonly EdlScene _scene;
        private long _duration;
        private Task _play;
        private volatile bool _paused;
        private volatile bool _closed;

        public RenderPreviewJob(RenderPreviewSettings settings, EdlScene scene)
        {
            _framesPerSecond = settings.FramesPerSecond > 0 ? settings.FramesPerSecond : 30;
            _scene = scene;
            _duration = scene.Duration;
        }

        public ePreviewRenderFrameMode PreviewRenderMode { get; set; }

        public long Duration()
        {
            return _duration;
        }

        public void SetVideoTrim(long inPoint, long outPoint, long clipStartDelay, long totalLength) { _duration = totalLength; }
        public void SetImageDuration(long duration) { _duration = duration; }

        // drawing settings: the stand-in draws nothing
        public void SetPanAndScan(EdlPanAndScanKeyFrames panAndScan) { }
        public void SetTextColor(Color color) { }
        public void RevertTextColor() { }
        public void SetSubTextColor(Color color) { }
        public void RevertSubTextColor() { }
        public void SetTextFontOverride(string fontFamily, bool isCustomFont, int weight, int style, float size, int stretch, string language) { }
        public void ResetTextFontOverride() { }
        public void SetSubTextFontOverride(string fontFamily, bool isCustomFont, int weight, int style, float size, int stretch, string language) { }
        public void ResetSubTextFontOverride() { }
        public void SetRotation(int rotation) { }
        public void SetMirror(bool mirror) { }
        public void SetFlip(bool flip) { }
        public void SetText(string text) { }
        public void SetSubText(string text) { }
        public void SetFilter(FilterFactory filter) { }
        public void SetTextPositionOffsetOverride(int x, int y) { }
        public void SetSubTextPositionOffsetOverride(int x, int y) { }

        public bool StartPreview(IRenderPreviewCallback callback)
        {
            if (_play != null) return false;
            var clip = _scene.PrimaryClip;
            var asset = clip != null && clip.Asset.Width > 0 ? clip.Asset : null;
            var size = asset != null ? new Size { Width = (uint)asset.Width, Height = (uint)asset.Height } : MediaType.ResolutionToSize(EdlRenderSettings.HighQualityResolution);
            var clipProperties = asset != null && asset.AssetType == eEdlAssetType.Video ? new VideoProperties { Width = asset.Width, Height = asset.Height, Duration = asset.Duration } : null;
            long frameTicks = (long)(TimeSpan.TicksPerSecond / _framesPerSecond);
            _play = Task.Run(async () =>
            {
                for (long time = 0; time <= _duration && !_closed; )
                {
                    if (!_paused)
                    {
                        bool inOut = PreviewRenderMode != ePreviewRenderFrameMode.Normal;
                        callback.NewImages(new RenderPreviewFrame((int)size.Width, (int)size.Height, time, (int)(255 * time / Math.Max(1, _duration)), inOut, clipProperties));
                        time += frameTicks;
                    }
                    await Task.Delay(TimeSpan.FromTicks(frameTicks));
                }
                if (!_closed) callback.NewImages(null);
            });
            return true;
        }

        public bool PausePreview()
        {
            _paused = true;
            return true;
        }

        public bool ResumePreview()
        {
            _paused = false;
            return _play != null;
        }

        public IAsyncAction ClosePreviewAsync()
        {
            _closed = true;
            return (_play ?? Task.CompletedTask).AsAsyncAction();
        }
    }

    internal sealed class RenderPreviewFrame : IRenderPreviewFrame
    {
        public RenderPreviewFrame(int width, int height, long sceneTime, int progress, bool hasInOutFrames, VideoProperties userClipVideoProperties)
        {
            Width = width;
            Height = height;
            SceneTime = sceneTime;
            Progress = progress;
            HasInOutFrames = hasInOutFrames;
            UserClipVideoProperties = userClipVideoProperties;
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
        public int Progress { get; private set; }
        public long SceneTime { get; private set; }
        public bool HasInOutFrames { get; private set; }
        public VideoProperties UserClipVideoProperties { get; private set; }

        public WriteableBitmap CreateFrame() { return new WriteableBitmap(Width, Height); }
        // the frame is blank: a blank bitmap of the frame's size already holds it
        public bool CopyFrame(WriteableBitmap frame) { return frame != null && frame.PixelWidth == Width && frame.PixelHeight == Height; }
        public WriteableBitmap GetInImage() { return HasInOutFrames ? CreateFrame() : null; }
        public WriteableBitmap GetOutImage() { return HasInOutFrames ? CreateFrame() : null; }
    }
}

namespace RenderEngine.Services
{
    public enum ePreviewRenderFrameMode { Normal, TrimIn, TrimOut }

    public interface IRenderPreviewFrame
    {
        int Width { get; }
        int Height { get; }
        int Progress { get; }   // 0..255
        long SceneTime { get; }
        bool HasInOutFrames { get; }
        VideoProperties UserClipVideoProperties { get; }
        WriteableBitmap CreateFrame();
        bool CopyFrame(WriteableBitmap frame);
        WriteableBitmap GetInImage();
        WriteableBitmap GetOutImage();
    }

    public interface IRenderPreviewCallback
    {
        void NewImages(IRenderPreviewFrame frame);   // null at the end of the scene
    }

    public interface IRenderPreviewJob
    {
        ePreviewRenderFrameMode PreviewRenderMode { get; set; }
        long Duration();
        void SetPanAndScan(EdlPanAndScanKeyFrames panAndScan);
        void SetVideoTrim(long inPoint, long outPoint, long clipStartDelay, long totalLength);
        void SetTextColor(Color color);
        void RevertTextColor();
        void SetSubTextColor(Color color);
        void RevertSubTextColor();
        void SetTextFontOverride(string fontFamily, bool isCustomFont, int weight, int style, float size, int stretch, string language);
        void ResetTextFontOverride();
        void SetSubTextFontOverride(string fontFamily, bool isCustomFont, int weight, int style, float size, int stretch, string language);
        void ResetSubTextFontOverride();
        void SetRotation(int rotation);
        void SetMirror(bool mirror);
        void SetFlip(bool flip);
        void SetText(string text);
        void SetSubText(string text);
        void SetImageDuration(long duration);
        void SetFilter(FilterFactory filter);
        void SetTextPositionOffsetOverride(int x, int y);
        void SetSubTextPositionOffsetOverride(int x, int y);
        bool StartPreview(IRenderPreviewCallback callback);
        bool PausePreview();
        bool ResumePreview();
        IAsyncAction ClosePreviewAsync();
    }
}
