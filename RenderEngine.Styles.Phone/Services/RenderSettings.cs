/*
 * Stores resolution and frame rate in an inherited EDL settings object and presents them through
 * public enums and presets. Resolution passes both ways between eRenderResolution and
 * VideoResolution through the two static Convert methods, which ExpertRenderSettings.Resolution
 * also calls. SetDefaults and SetPreviewQualityDefaults apply an EDL preset and then copy that
 * preset's audio bit rate into AudioBitRate so the public value matches it. The constructor
 * applies the high preset and then resets AudioBitRate to Default, and the factory methods apply
 * the preset they are asked for after construction.
 */
using RenderEngine.Media;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    ///     Contains the basic rendering settings used when rendering Montages.
    /// </summary>
    public sealed class RenderSettings : RenderSettingsBase
    {
        /// <summary>
        /// Gets or sets the resolution option.
        /// </summary>
        public eRenderResolution Resolution
        {
            get
            {
                VideoResolution resolutionValue;
                // Only width and height are stored, so the getter finds the VideoResolution that
                // matches them and maps it to the public enum; any VideoResolution that Convert
                // does not list comes back as Res_1920x1080.
                MediaType.ResolutionFromWidthHeight(_edlRenderSettings.Resolution.Width, _edlRenderSettings.Resolution.Height, out resolutionValue);
                return Convert(resolutionValue);
            }
            set
            {
                // The enum becomes a VideoResolution and then a pixel size, and only the size is
                // stored; a value Convert does not list is stored as 1920x1080.
                RenderEngine.Media.Size size = MediaType.ResolutionToSize(Convert(value));
                _edlRenderSettings.Resolution = size;
            }
        }

        /// <summary>
        /// Gets or sets the frame rate as an integer approximation.
        /// </summary>
        public int FrameRate
        {
            get
            {
                double frameRateDouble = (double)_edlRenderSettings.FrameRate.Numerator / (double)_edlRenderSettings.FrameRate.Denominator;
                // Adding 0.5 before the int cast rounds a positive rate to the nearest whole
                // number, for example 30000/1001 ≈ 29.97 becomes 30.47 and truncates to 30, and
                // 24000/1001 ≈ 23.976 becomes 24.
                return (int)(frameRateDouble + 0.5);
            }
            set
            {
                // The integer is stored as the ratio value/1, so any fractional rate held before
                // is replaced by a whole-number rate.
                _edlRenderSettings.FrameRate = new RenderEngine.Media.Ratio() { Numerator = (uint)value, Denominator = 1 };
            }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="RenderSettings" /> class.
        ///     Use <seealso cref="RenderSettings.CreateSettings" /> to construct with an initial
        ///     quality preset.
        /// </summary>
        public RenderSettings()
        {
            // The high preset fills every EDL field first; the next line then replaces the audio
            // rate that SetDefaults copied in with Default.
            SetDefaults(eRenderSettingDefault.High);
            AudioBitRate = eAudioBitRate.Default;
        }

        /// <summary>
        /// Sets the render quality settings to the specified defaults.
        /// </summary>
        public void SetDefaults(eRenderSettingDefault defaults)
        {
            // Medium and default share a branch, so any value other than Low or High gets the
            // medium preset; where the default label sits does not change how High matches.
            switch (defaults)
            {
                case eRenderSettingDefault.Low:
                    _edlRenderSettings.SetLowQualityDefaults();
                    break;
                case eRenderSettingDefault.Medium:
                default:
                    _edlRenderSettings.SetMediumQualityDefaults();
                    break;
                case eRenderSettingDefault.High:
                    _edlRenderSettings.SetHighQualityDefaults();
                    break;
            }
            // Runs after every branch so AudioBitRate always reflects the preset just applied
            // rather than a value set earlier by a caller or by the constructor.
            AudioBitRate = Convert(_edlRenderSettings.AudioBitRate);
        }

        /// <summary>
        ///     Sets the render quality settings to the preview quality defaults.
        ///     This option is ideal when generating montages for preview purposes.
        /// </summary>
        public void SetPreviewQualityDefaults()
        {
            _edlRenderSettings.SetPreviewQualityDefaults();
            AudioBitRate = Convert(_edlRenderSettings.AudioBitRate);
        }

        /// <summary>
        ///     Creates an instance of RenderSettings and sets the default settings to the specified
        ///     structure.
        /// </summary>
        public static RenderSettings CreateSettings(eRenderSettingDefault defaults)
        {
            // The constructor has already applied the high preset with a Default audio rate;
            // SetDefaults then overwrites those fields, audio rate included, with the requested
            // preset.
            RenderSettings settings = new RenderSettings();
            settings.SetDefaults(defaults);
            return settings;
        }

        /// <summary>
        ///     Creates an instance of RenderSettings and sets it to the predefined preview quality
        ///     settings.
        /// </summary>
        public static RenderSettings CreatePreviewSettings()
        {
            // Same pattern as CreateSettings, except the preview preset replaces the high preset
            // set by the constructor, and its audio rate replaces Default.
            RenderSettings settings = new RenderSettings();
            settings.SetPreviewQualityDefaults();
            return settings;
        }

        /// <summary>
        /// Maps each public resolution to the VideoResolution of the same size, one to one; any
        /// other value falls back to _1920x1080.
        /// </summary>
        internal static RenderEngine.Media.VideoResolution Convert(eRenderResolution value)
        {
            switch(value)
            {
                case eRenderResolution.Res_128x72: return VideoResolution._128x72;
                case eRenderResolution.Res_256x144: return VideoResolution._256x144;
                case eRenderResolution.Res_384x216: return VideoResolution._384x216;
                case eRenderResolution.Res_512x288: return VideoResolution._512x288;
                case eRenderResolution.Res_640x360: return VideoResolution._640x360;
                case eRenderResolution.Res_768x432: return VideoResolution._768x432;
                case eRenderResolution.Res_832x468: return VideoResolution._832x468;
                case eRenderResolution.Res_896x504: return VideoResolution._896x504;
                case eRenderResolution.Res_960x540: return VideoResolution._960x540;
                case eRenderResolution.Res_1024x576: return VideoResolution._1024x576;
                case eRenderResolution.Res_1152x648: return VideoResolution._1152x648;
                case eRenderResolution.Res_1280x720: return VideoResolution._1280x720;
                case eRenderResolution.Res_1408x792: return VideoResolution._1408x792;
                case eRenderResolution.Res_1536x864: return VideoResolution._1536x864;
                case eRenderResolution.Res_1664x936: return VideoResolution._1664x936;
                case eRenderResolution.Res_1792x1008: return VideoResolution._1792x1008;
                case eRenderResolution.Res_1920x1080: return VideoResolution._1920x1080;
                case eRenderResolution.Res_2560x1440: return VideoResolution._2560x1440;
                case eRenderResolution.Res_3840x2160: return VideoResolution._3840x2160;
                case eRenderResolution.Res_7680x4320: return VideoResolution._7680x4320;
                default: return VideoResolution._1920x1080;
            }
        }

        /// <summary>
        /// Inverse of the mapping above, used by both Resolution getters after the stored width and
        /// height have been turned into a VideoResolution; unlisted values fall back to
        /// Res_1920x1080.
        /// </summary>
        internal static eRenderResolution Convert(RenderEngine.Media.VideoResolution value)
        {
            switch (value)
            {
                case VideoResolution._128x72: return eRenderResolution.Res_128x72;
                case VideoResolution._256x144: return eRenderResolution.Res_256x144;
                case VideoResolution._384x216: return eRenderResolution.Res_384x216;
                case VideoResolution._512x288: return eRenderResolution.Res_512x288;
                case VideoResolution._640x360: return eRenderResolution.Res_640x360;
                case VideoResolution._768x432: return eRenderResolution.Res_768x432;
                case VideoResolution._832x468: return eRenderResolution.Res_832x468;
                case VideoResolution._896x504: return eRenderResolution.Res_896x504;
                case VideoResolution._960x540: return eRenderResolution.Res_960x540;
                case VideoResolution._1024x576: return eRenderResolution.Res_1024x576;
                case VideoResolution._1152x648: return eRenderResolution.Res_1152x648;
                case VideoResolution._1280x720: return eRenderResolution.Res_1280x720;
                case VideoResolution._1408x792: return eRenderResolution.Res_1408x792;
                case VideoResolution._1536x864: return eRenderResolution.Res_1536x864;
                case VideoResolution._1664x936: return eRenderResolution.Res_1664x936;
                case VideoResolution._1792x1008: return eRenderResolution.Res_1792x1008;
                case VideoResolution._1920x1080: return eRenderResolution.Res_1920x1080;
                case VideoResolution._2560x1440: return eRenderResolution.Res_2560x1440;
                case VideoResolution._3840x2160: return eRenderResolution.Res_3840x2160;
                case VideoResolution._7680x4320: return eRenderResolution.Res_7680x4320;
                default: return eRenderResolution.Res_1920x1080;
            }
        }
    }
}
