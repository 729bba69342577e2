/*
 * Provides preset render configurations for the cleaner on top of RenderSettingsBase. Each preset
 * writes resolution, frame rate and audio bit rate into the shared EDL settings, then copies that
 * bit rate back into the AudioBitRate property so the two agree. The low, medium and high presets
 * derive the resolution from a quality tier and an aspect ratio through GetResolution. The other
 * presets use fixed or caller-supplied sizes. A new instance starts on the high preset, 16:9
 * landscape, at 24 fps.
 */
using RenderEngine.EDL;
using RenderEngine.Media;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Rendersettings exposed to the UX layer
    /// </summary>
    public class CleanerRenderSettings : RenderSettingsBase
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public CleanerRenderSettings()
        {
            // A new instance is usable without further calls because it starts on the high preset
            // at 24/1 fps.
            SetHighDefaults(eCleanerAspectRatio.Landscape_16x9, new Ratio { Numerator = 24, Denominator = 1 });
        }

        /// <summary>
        /// The resolution of the video
        /// </summary>
        public Size Resolution { get { return _edlRenderSettings.Resolution; } }

        /// <summary>
        /// Set defaults to low value using source video settings
        /// </summary>
        public void SetLowDefaults(eCleanerAspectRatio aspectRatio, Ratio sourceVideoFrameRate)
        {
            var frameRate = new Ratio { Numerator = 20, Denominator = 1 };
            // The low preset ignores sourceVideoFrameRate and always uses 20/1 fps with AAC 128.
            _edlRenderSettings.SetCleanerDefaults(GetResolution(aspectRatio, 0), frameRate, global::RenderEngine.Media.AudioBitRate.AAC_128);
            // Reading the bit rate back keeps AudioBitRate in step with the preset. Without this,
            // GetEdlRenderSettings would later overwrite the EDL bit rate with whatever
            // AudioBitRate held before.
            AudioBitRate = this.Convert(_edlRenderSettings.AudioBitRate);
        }

        /// <summary>
        /// Set defaults to medium value using source video settings
        /// </summary>
        public void SetMediumDefaults(eCleanerAspectRatio aspectRatio, Ratio sourceVideoFrameRate)
        {
            // Use 24fps when the source runs faster than 30fps
            Ratio useFrameRate = ((sourceVideoFrameRate.Numerator / sourceVideoFrameRate.Denominator) > 30) ?
                new Ratio { Numerator = 24, Denominator = 1 } :
                sourceVideoFrameRate;

            // For a 60/1 source the quotient is 60, which exceeds 30, so 24/1 is used. For a 30/1
            // source the quotient is 30, so the source rate is kept. The medium tier is paired
            // with AAC 160.
            _edlRenderSettings.SetCleanerDefaults(GetResolution(aspectRatio, 1), useFrameRate, global::RenderEngine.Media.AudioBitRate.AAC_160);
            AudioBitRate = this.Convert(_edlRenderSettings.AudioBitRate);
        }

        /// <summary>
        /// Set defaults to high value using source video settings
        /// </summary>
        public void SetHighDefaults(eCleanerAspectRatio aspectRatio, Ratio sourceVideoFrameRate)
        {
            // The high preset keeps the source frame rate unchanged and uses the highest
            // resolution tier with AAC 192.
            _edlRenderSettings.SetCleanerDefaults(GetResolution(aspectRatio, 2), sourceVideoFrameRate, global::RenderEngine.Media.AudioBitRate.AAC_192);
            AudioBitRate = this.Convert(_edlRenderSettings.AudioBitRate);
        }

        /// <summary>
        /// Uses a fixed 640x640 square at 2997/100, that is 29.97 fps, with AAC 96, regardless of
        /// any aspect ratio.
        /// </summary>
        public void SetInstagramDefaults()
        {
            var size = new Size { Width = 640, Height = 640 };
            var frameRate = new Ratio { Numerator = 2997, Denominator = 100 };
            _edlRenderSettings.SetCleanerDefaults(size, frameRate, global::RenderEngine.Media.AudioBitRate.AAC_96);
            AudioBitRate = this.Convert(_edlRenderSettings.AudioBitRate);
        }

        /// <summary>
        /// Same frame rate and bit rate as the 640x640 preset, but at 480x480.
        /// </summary>
        public void SetVineDefaults()
        {
            var size = new Size { Width = 480, Height = 480 };
            var frameRate = new Ratio { Numerator = 2997, Denominator = 100 };
            _edlRenderSettings.SetCleanerDefaults(size, frameRate, global::RenderEngine.Media.AudioBitRate.AAC_96);
            AudioBitRate = this.Convert(_edlRenderSettings.AudioBitRate);
        }

        /// <summary>
        /// Resolution and frame rate are taken exactly as given, and the audio bit rate is always
        /// AAC 192.
        /// </summary>
        public void SetCustomDefaults(Size resolution, Ratio frameRate)
        {
            _edlRenderSettings.SetCleanerDefaults(resolution, frameRate, global::RenderEngine.Media.AudioBitRate.AAC_192);
            AudioBitRate = this.Convert(_edlRenderSettings.AudioBitRate);
        }

        /// <summary>
        /// Estimates the size of the video file in megabytes
        /// </summary>
        public double EstimateFileSizeMB(System.TimeSpan videoDuration)
        {
            // Makes the base class's internal estimate public. The result reflects whichever
            // preset or property changes were applied last.
            return base.EstimateFileSizeMB(videoDuration);
        }

        /// <summary>
        /// loMedHigh 0, 1 and 2 select the low, medium and high tier sizes; any other value throws.
        /// The aspect ratio is then applied. For example, if a tier size were 1280x720, portrait
        /// gives 720x1280 and square gives 720x720. An aspect value not listed keeps the landscape
        /// size.
        /// </summary>
        private Size GetResolution(eCleanerAspectRatio aspectRatio, int loMedHigh)
        {
            Size size;
            switch (loMedHigh)
            {
                case 0: size = MediaType.ResolutionToSize(EdlRenderSettings.LowQualityResolution); break;
                case 1: size = MediaType.ResolutionToSize(EdlRenderSettings.MediumQualityResolution); break;
                case 2: size = MediaType.ResolutionToSize(EdlRenderSettings.HighQualityResolution); break;
                default: throw new System.Exception("Unexpected value");
            }

            switch (aspectRatio)
            {
                case eCleanerAspectRatio.Landscape_16x9:
                    // Do nothing here
                    break;

                case eCleanerAspectRatio.Portrait_16x9:
                    // Swap dimensions
                    size = new Size { Width = size.Height, Height = size.Width };
                    break;

                case eCleanerAspectRatio.Square:
                    // Make largest dimension the smallest
                    size = new Size { Width = size.Height, Height = size.Height };
                    break;
            }

            return size;
        }
    }
}
