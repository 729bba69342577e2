// Stands in for the maker's native RenderEngine SDK, namespace RenderEngine.EDL: the edit decision list that the
// renderer plays. A plain stand-in: the project keeps its scenes, assets, colours and filters and answers from them
// (scene count, movie duration); the layers describe drawing, which the stand-in does not do.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RenderEngine.Media;
using Windows.Storage;
using Windows.UI;

namespace RenderEngine.EDL
{
    public enum eEdlAssetType { Audio, Video, Picture, Title }
    public enum eEdlTextType { TitlePrimary, TitleSecondary, TitlePrimaryShadow, TitleSecondaryShadow }
    public enum eEdlRectType { CaptionPrimary, CaptionSecondary }
    public enum eEdlKeyFrameTimeUnit { AbsoluteFromStart, Percentage, AbsoluteFromEnd }
    public enum eEdlKeyFrameInterpolationMode { Linear, Smooth, Step }
    public enum eEdlLastKeyFrameAction { Hold, Hide, Loop }
    public enum eEdlAnimationOrigin { TopLeft, TopRight, BottomLeft, BottomRight, Center }
    public enum eEdlTextAlignment { Left, Right, Center }
    public enum eEdlTextVerticalAlignment { Top, Center, Bottom }
    public enum eEdlStrokeStyle { Centered, Inside, Outside }
    public enum eEdlTextAnimationPosition { OffScreenLeft, OffScreenRight, LeftAligned, RightAligned, Centered }
    public enum eEdlRoiCropMode { Cut, Fill }
    public enum eEdlBlendMode
    {
        Normal, Add, BasicMultiply, Multiply, Screen, Darken, Lighten, Dissolve, ColorBurn, LinearBurn, DarkerColor, LighterColor,
        ColorDodge, LinearDodge, Overlay, SoftLight, HardLight, VividLight, LinearLight, PinLight, HardMix, Difference, Exclusion,
        Hue, Saturation, Color, Luminosity, Subtract, Division
    }
    public enum eEdlRenderMode { Preview, QuickRender, HighQualityRender }
    public enum eEdlInterpolationMode { NearestNeighbor, Linear, Cubic, HighQualityCubic }
    public enum eEdlAntiAliaMode { Enabled, Disabled }
    public enum eEdlEncoderProfile { Base, Main, High }
    public enum eEdlEncoderRateControl { ConstantBitRate, VariableBitRate, PeakVariableBitRate, Quality }

    public class EdlProject
    {
        private readonly List<Color> _colors = new List<Color>();
        private readonly List<string> _textFormats = new List<string>();
        private readonly Dictionary<int, FilterFactory> _filters = new Dictionary<int, FilterFactory>();

        internal readonly List<EdlScene> Scenes = new List<EdlScene>();
        internal readonly List<EdlAsset> Assets = new List<EdlAsset>();

        public int NumScenes { get { return Scenes.Count; } }

        public int AddColor(Color color)
        {
            _colors.Add(color);
            return _colors.Count - 1;
        }

        public void AddScene(EdlScene scene)
        {
            Scenes.Add(scene);
        }

        // a scene's transition overlaps the start of the next scene
        public long CalculateMovieDuration()
        {
            return Scenes.Sum(o => o.Duration) - Scenes.Take(Scenes.Count - 1).Sum(o => o.Transition != null ? o.Transition.Duration : 0);
        }

        public EdlAsset AddVideoAsset(StorageFile file, int width, int height, long duration, bool userAsset)
        {
            return AddAsset(new EdlAsset(file, eEdlAssetType.Video, width, height, duration, userAsset));
        }

        public EdlAsset AddPictureAsset(StorageFile file, int width, int height, bool userAsset)
        {
            return AddAsset(new EdlAsset(file, eEdlAssetType.Picture, width, height, 0, userAsset));
        }

        private EdlAsset AddAsset(EdlAsset asset)
        {
            Assets.Add(asset);
            return asset;
        }

        // the music is mixed by the renderer, which the stand-in does not do
        public void SetAudioTrack(EdlAsset asset, EdlAnimationDefinition levels) { }
        public void SetAudioTrack(EdlAsset asset, EdlAnimationDefinition levels, long loopPointA, long loopPointB) { }

        public int AddTextFormat(string fontFamily, int weight, bool italic, int sizePx, int stretch, string language)
        {
            _textFormats.Add(fontFamily);
            return _textFormats.Count - 1;
        }

        public int AddTextFormat(string fontFamily, string fontFilePath, int weight, bool italic, int sizePx, int stretch, string language)
        {
            return AddTextFormat(fontFamily, weight, italic, sizePx, stretch, language);
        }

        public void AddUserFilter(int filterIndex, FilterFactory filter)
        {
            _filters[filterIndex] = filter;
        }

        private FilterFactory Filter(int filterIndex)
        {
            FilterFactory filter;
            if (!_filters.TryGetValue(filterIndex, out filter)) _filters[filterIndex] = filter = new FilterFactory();
            return filter;
        }

        public void AddFilterLayer_ColorMatrix(int filterIndex, float m11, float m12, float m13, float m14, float m21, float m22, float m23, float m24,
            float m31, float m32, float m33, float m34, float m41, float m42, float m43, float m44, float m51, float m52, float m53, float m54)
        {
            Filter(filterIndex).AddFilterLayer_ColorMatrix(m11, m12, m13, m14, m21, m22, m23, m24, m31, m32, m33, m34, m41, m42, m43, m44, m51, m52, m53, m54);
        }
        public void AddFilterLayer_Saturation(int filterIndex, int saturation) { Filter(filterIndex).AddFilterLayer_Saturation(saturation); }
        public void AddFilterLayer_BrightnessContrast(int filterIndex, int brightness, int contrast) { Filter(filterIndex).AddFilterLayer_BrightnessContrast(brightness, contrast); }
        public void AddFilterLayer_Levels(int filterIndex, byte redMin, byte redMax, float redGamma, byte greenMin, byte greenMax, float greenGamma, byte blueMin, byte blueMax, float blueGamma)
        {
            Filter(filterIndex).AddFilterLayer_Levels(redMin, redMax, redGamma, greenMin, greenMax, greenGamma, blueMin, blueMax, blueGamma);
        }
        public void AddFilterLayer_GaussianBlur(int filterIndex, float radius) { Filter(filterIndex).AddFilterLayer_GaussianBlur(radius); }
        public void AddFilterLayer_DirectionalBlur(int filterIndex, float radius, float angle) { Filter(filterIndex).AddFilterLayer_DirectionalBlur(radius, angle); }
        public void AddFilterLayer_LuminanceToAlpha(int filterIndex) { Filter(filterIndex).AddFilterLayer_LuminanceToAlpha(); }
        public void AddFilterLayer_Brightness(int filterIndex, byte blackIn, byte blackOut, byte whiteIn, byte whiteOut) { Filter(filterIndex).AddFilterLayer_Brightness(blackIn, blackOut, whiteIn, whiteOut); }
        public void AddFilterLayer_DiscreteValues(int filterIndex, int red, int green, int blue) { Filter(filterIndex).AddFilterLayer_DiscreteValues(red, green, blue); }
        public void AddFilterLayer_HueRotation(int filterIndex, float angle) { Filter(filterIndex).AddFilterLayer_HueRotation(angle); }
    }

    public class EdlAsset
    {
        public EdlAsset(StorageFile file, eEdlAssetType assetType, int width, int height, long duration, bool userAsset)
        {
            File = file;
            AssetType = assetType;
            Width = width;
            Height = height;
            Duration = duration;
            UserAsset = userAsset;
        }

        public eEdlAssetType AssetType { get; private set; }
        internal StorageFile File { get; private set; }
        internal int Width { get; private set; }
        internal int Height { get; private set; }
        internal long Duration { get; private set; }
        internal bool UserAsset { get; private set; }

        public static async Task<EdlAsset> FromAudioTrackAsync(string path, bool userAsset)
        {
            var file = await StorageFile.GetFileFromPathAsync(path);
            var properties = await MediaHelper.GetAudioPropertiesAsync(file);
            return new EdlAsset(file, eEdlAssetType.Audio, 0, 0, properties.Duration, userAsset);
        }
    }

    public class EdlClip
    {
        internal EdlClip(EdlAsset asset, long inPoint, long outPoint)
        {
            Asset = asset;
            InPoint = inPoint;
            OutPoint = outPoint;
        }

        public EdlAsset Asset { get; private set; }
        public long InPoint { get; private set; }
        public long OutPoint { get; private set; }
    }

    public interface IEdlLayerRenderer
    {
        long Duration { get; }
        void AddSceneReferenceLayer(EdlScene referenceScene, long frameTime, EdlAnimationKeyFrames keyFrames, EdlBorder border, int filterIndex, eEdlBlendMode blendMode, EdlPanAndScanKeyFrames panAndScan);
        void AddCurrentSceneLayer(EdlAnimationKeyFrames keyFrames, EdlBorder border, int filterIndex, eEdlBlendMode blendMode);
        void AddNextSceneLayer(EdlAnimationKeyFrames keyFrames, EdlBorder border, int filterIndex, eEdlBlendMode blendMode);
        void AddLayer(EdlAsset asset, EdlAsset mask, long frameTime, EdlAnimationKeyFrames keyFrames, EdlBorder border, int filterIndex, eEdlBlendMode blendMode);
        void AddRectLayer(EdlAnimationKeyFrames keyFrames, eEdlRectType rectType, bool textEmpty, int x, int y, int width, int height, int colorIndex);
        void AddTextLayer(EdlTextLayerSource source, EdlAnimationKeyFrames keyFrames);
    }

    // scenes, titles and transitions keep their length; their layers are drawing, which the stand-in does not do
    public abstract class EdlLayerRenderer : IEdlLayerRenderer
    {
        protected EdlLayerRenderer(long duration)
        {
            Duration = duration;
        }

        public long Duration { get; protected set; }

        public void AddSceneReferenceLayer(EdlScene referenceScene, long frameTime, EdlAnimationKeyFrames keyFrames, EdlBorder border, int filterIndex, eEdlBlendMode blendMode, EdlPanAndScanKeyFrames panAndScan) { }
        public void AddCurrentSceneLayer(EdlAnimationKeyFrames keyFrames, EdlBorder border, int filterIndex, eEdlBlendMode blendMode) { }
        public void AddNextSceneLayer(EdlAnimationKeyFrames keyFrames, EdlBorder border, int filterIndex, eEdlBlendMode blendMode) { }
        public void AddLayer(EdlAsset asset, EdlAsset mask, long frameTime, EdlAnimationKeyFrames keyFrames, EdlBorder border, int filterIndex, eEdlBlendMode blendMode) { }
        public void AddRectLayer(EdlAnimationKeyFrames keyFrames, eEdlRectType rectType, bool textEmpty, int x, int y, int width, int height, int colorIndex) { }
        public void AddTextLayer(EdlTextLayerSource source, EdlAnimationKeyFrames keyFrames) { }
    }

    public class EdlScene : EdlLayerRenderer
    {
        public EdlScene(int backgroundColorIndex, int filterIndex, long duration, bool previewFeedback) : base(duration) { }

        public EdlClip PrimaryClip { get; private set; }
        public EdlTransition Transition { get; set; }

        public void SetPrimaryClipAsTitle(EdlTitle title)
        {
            PrimaryClip = new EdlClip(new EdlAsset(null, eEdlAssetType.Title, 0, 0, title.Duration, false), 0, title.Duration);
        }

        public void SetPrimaryClipAsPicture(EdlAsset asset, int rotation, bool mirror, bool flip, int paddingColorIndex)
        {
            PrimaryClip = new EdlClip(asset, 0, 0);
        }

        public void SetPrimaryClipAsVideo(EdlAsset asset, int rotation, double speed, bool mirror, bool flip, long inPoint, long outPoint, int volume, long startDelay, int paddingColorIndex)
        {
            PrimaryClip = new EdlClip(asset, inPoint, outPoint);
        }

        public void AddPrimaryClipLayer(EdlAnimationKeyFrames keyFrames, EdlBorder border, int filterIndex, eEdlBlendMode blendMode, EdlPanAndScanKeyFrames panAndScan) { }

        public void AddRollingTextLayer(int colorIndex, Color colorOverride, int padding, int clipFrame, string text, int fontIndex,
            EdlKeyFrame[] opacity, EdlRollingTextKeyFrame[] scroll, eEdlLastKeyFrameAction lastKeyFrameAction) { }

        public void AddRollingTextLayer2(int colorIndex, Color colorOverride, int padding, int clipFrame, string text, int fontIndex,
            string fontFamily, int weight, int style, float size, int stretch, string language,
            EdlKeyFrame[] opacity, EdlRollingTextKeyFrame[] scroll, eEdlLastKeyFrameAction lastKeyFrameAction) { }
    }

    public class EdlTitle : EdlLayerRenderer
    {
        public EdlTitle(int backgroundColorIndex, long duration, bool previewFeedback) : base(duration) { }
    }

    public class EdlTransition : EdlLayerRenderer
    {
        public EdlTransition(int backgroundColorIndex, long duration, bool previewFeedback) : base(duration) { }
    }

    public class EdlTextLayerSource
    {
        public void SetTextFontOverride(string fontFamily, bool isCustomFont, int weight, int style, float size, int stretch, string language) { }
        public void SetSubTextFontOverride(string fontFamily, bool isCustomFont, int weight, int style, float size, int stretch, string language) { }
        public void SetTextPositionOffsetOverride(int x, int y) { }
        public void SetSubTextPositionOffsetOverride(int x, int y) { }

        public void AddTextLayer(eEdlTextType textType, int fontIndex, int colorIndex, float opacity, bool clip, bool wrap,
            eEdlTextAlignment alignment, eEdlTextVerticalAlignment verticalAlignment, string text, int x, int y, int width, int height) { }

        public void AddTextLayer(eEdlTextType textType, int fontIndex, Color color, float opacity, bool clip, bool wrap,
            eEdlTextAlignment alignment, eEdlTextVerticalAlignment verticalAlignment, string text, int x, int y, int width, int height) { }
    }

    public class EdlKeyFrame
    {
        public long Time { get; set; }
        public float Value { get; set; }
        public eEdlKeyFrameTimeUnit TimeUnit { get; set; }
    }

    public class EdlRollingTextKeyFrame
    {
        public long Time { get; set; }
        public eEdlTextAnimationPosition Position { get; set; }
        public eEdlKeyFrameTimeUnit TimeUnit { get; set; }
    }

    public class EdlKeyFrameJitter
    {
        public EdlKeyFrameJitter(float minValue, float maxValue) { }
    }

    public class EdlAnimationDefinition
    {
        public EdlAnimationDefinition(EdlKeyFrame[] keyFrames, eEdlKeyFrameInterpolationMode interpolationMode, EdlKeyFrameJitter jitter) { }
    }

    public class EdlAnimationKeyFrames
    {
        public eEdlLastKeyFrameAction LastKeyFrameAction { get; set; }
        public bool Mirror { get; set; }
        public bool Flip { get; set; }
        public EdlAnimationDefinition TranslationX { get; set; }
        public EdlAnimationDefinition TranslationY { get; set; }
        public EdlAnimationDefinition Opacity { get; set; }
        public EdlAnimationDefinition Rotation { get; set; }
        public EdlAnimationDefinition Scale { get; set; }
        public eEdlAnimationOrigin RotationOrigin { get; set; }
        public eEdlAnimationOrigin ScaleOrigin { get; set; }

        public void SetSourceROI(eEdlRoiCropMode cropMode, int x, int y, int width, int height) { }
    }

    public class EdlPanAndScanKeyFrames
    {
        public EdlAnimationDefinition TranslationX { get; set; }
        public EdlAnimationDefinition TranslationY { get; set; }
        public EdlAnimationDefinition Scale { get; set; }
        public long FixedFrameTime { get; set; }
    }

    public class EdlBorder
    {
        public EdlBorder(int strokeWidth, int colorIndex, eEdlStrokeStyle strokeStyle) { }
    }

    public class EdlRenderProgressSettings
    {
        public float FramesPerSecond { get; set; }
        public float BlurRadius { get; set; }
        public bool BlackAndWhite { get; set; }
        public int Opacity { get; set; }
    }

    public class EdlRenderSettings
    {
        public static VideoResolution LowQualityResolution { get { return VideoResolution._640x360; } }
        public static VideoResolution MediumQualityResolution { get { return VideoResolution._1280x720; } }
        public static VideoResolution HighQualityResolution { get { return VideoResolution._1920x1080; } }

        public EdlRenderSettings()
        {
            SetHighQualityDefaults();
        }

        public Size Resolution { get; set; }
        public Ratio FrameRate { get; set; }
        public AudioBitRate AudioBitRate { get; set; }
        public eEdlRenderMode RenderMode { get; set; }
        public bool SoftClippingEnabled { get; set; }
        public float SoftClippingThresholdDb { get; set; }

        public void SetPreviewQualityDefaults() { Set(VideoResolution._512x288, 24, AudioBitRate.AAC_96, eEdlRenderMode.Preview); }
        public void SetLowQualityDefaults() { Set(LowQualityResolution, 30, AudioBitRate.AAC_128, eEdlRenderMode.QuickRender); }
        public void SetMediumQualityDefaults() { Set(MediumQualityResolution, 30, AudioBitRate.AAC_160, eEdlRenderMode.HighQualityRender); }
        public void SetHighQualityDefaults() { Set(HighQualityResolution, 30, AudioBitRate.AAC_192, eEdlRenderMode.HighQualityRender); }

        public void SetCleanerDefaults(Size resolution, Ratio frameRate, AudioBitRate audioBitRate)
        {
            Resolution = resolution;
            FrameRate = frameRate;
            AudioBitRate = audioBitRate;
            RenderMode = eEdlRenderMode.HighQualityRender;
        }

        private void Set(VideoResolution resolution, uint framesPerSecond, AudioBitRate audioBitRate, eEdlRenderMode renderMode)
        {
            SetCleanerDefaults(MediaType.ResolutionToSize(resolution), new Ratio { Numerator = framesPerSecond, Denominator = 1 }, audioBitRate);
            RenderMode = renderMode;
        }

        // H.264 at about 0.1 bit per pixel
        internal double EstimateVideoMegaBitPerSecond()
        {
            return Resolution.Width * (double)Resolution.Height * FrameRate.Numerator / FrameRate.Denominator * 0.1 / 1000000;
        }

        internal virtual double VideoMegaBitPerSecond { get { return EstimateVideoMegaBitPerSecond(); } }

        public double EstimateFileSizeMB(TimeSpan duration)
        {
            double audioMegaBitPerSecond = int.Parse(AudioBitRate.ToString().Substring(4)) / 1000d;
            return (VideoMegaBitPerSecond + audioMegaBitPerSecond) * 1000000 / 8 * duration.TotalSeconds / 1048576;
        }
    }

    public class EdlExpertRenderSettings : EdlRenderSettings
    {
        public EdlExpertRenderSettings() { }

        public EdlExpertRenderSettings(EdlExpertRenderSettings src)
        {
            Resolution = src.Resolution;
            FrameRate = src.FrameRate;
            AudioBitRate = src.AudioBitRate;
            RenderMode = src.RenderMode;
            SoftClippingEnabled = src.SoftClippingEnabled;
            SoftClippingThresholdDb = src.SoftClippingThresholdDb;
            MegaBitPerSecond = src.MegaBitPerSecond;
            AntiAliasMode = src.AntiAliasMode;
            InterpolationMode = src.InterpolationMode;
            DebugOverlay = src.DebugOverlay;
            EncoderProfile = src.EncoderProfile;
            EncoderRateControl = src.EncoderRateControl;
            EncoderQuality = src.EncoderQuality;
        }

        // 0: estimated from the resolution and frame rate
        public double MegaBitPerSecond { get; set; }
        public eEdlAntiAliaMode AntiAliasMode { get; set; }
        public eEdlInterpolationMode InterpolationMode { get; set; }
        public bool DebugOverlay { get; set; }
        public eEdlEncoderProfile EncoderProfile { get; set; }
        public eEdlEncoderRateControl EncoderRateControl { get; set; }
        public uint EncoderQuality { get; set; }

        public void CalculateMegaBitPerSecond()
        {
            MegaBitPerSecond = EstimateVideoMegaBitPerSecond();
        }

        internal override double VideoMegaBitPerSecond { get { return MegaBitPerSecond > 0 ? MegaBitPerSecond : EstimateVideoMegaBitPerSecond(); } }
    }
}
