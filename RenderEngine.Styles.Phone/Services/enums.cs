/*
 * Defines option values shared by the style services: aspect ratios, render and preview modes,
 * output resolutions, quality presets, encoder profiles and rate control, audio bit rates, style
 * states, interpolation and anti-aliasing.
 */
namespace RenderEngine.Styles.Services
{
    public enum eCleanerAspectRatio
    {
        Landscape_16x9,
        Portrait_16x9,
        Square
    }

    public enum eRenderMode
    {
        Preview,
        QuickRender,
        HighQualityRender
    }

    public enum ePreviewRenderMode
    {
        Normal,
        TrimIn,
        TrimOut,
    }

    /// <summary>
    /// Members run from 0 to 19 in order of increasing size. Res360P, Res720P and Res1080P share
    /// the values 4, 11 and 16 with their width-by-height names, so Res360P equals Res_640x360.
    /// Converting either one to a string may give either name.
    /// </summary>
    public enum eRenderResolution
    {
        Res_128x72 = 0,
        Res_256x144 = 1,
        Res_384x216 = 2,
        Res_512x288 = 3,
        Res_640x360 = 4,
        Res360P = 4,
        Res_768x432 = 5,
        Res_832x468 = 6,
        Res_896x504 = 7,
        Res_960x540 = 8,
        Res_1024x576 = 9,
        Res_1152x648 = 10,
        Res_1280x720 = 11,
        Res720P = 11,
        Res_1408x792 = 12,
        Res_1536x864 = 13,
        Res_1664x936 = 14,
        Res_1792x1008 = 15,
        Res_1920x1080 = 16,
        Res1080P = 16,
        Res_2560x1440 = 17,
        Res_3840x2160 = 18,
        Res_7680x4320 = 19
    }

    public enum eRenderSettingDefault
    {
        Low,
        Medium,
        High
    }

    public enum eBatchRenderMode
    {
        Low,
        Medium,
        High,
        Custom
    }

    public enum eEncoderProfile
    {
        Base,
        Main,
        High
    }

    public enum eEncoderRateControl
    {
        ConstantBitRate,
        VariableBitRate,
        PeakVariableBitRate,
        Quality
    }

    /// <summary>
    /// Default is the zero value, so an unset eAudioBitRate selects the default rather than a
    /// specific AAC rate.
    /// </summary>
    public enum eAudioBitRate
    {
        Default,
        AAC_96,
        AAC_128,
        AAC_160,
        AAC_192,
    }

    public enum eStyleState
    {
        Enabled, Hidden, Recalled
    }

    /// <summary>
    /// Interpolation mode used by the Media.Resizer class
    /// </summary>
    public enum eInterpolationMode  
    {
        NearestNeighbor,
        Linear,
        Cubic,
        HighQualityCubic
    }

    public enum eAntiAliaMode
    {
        Enabled,
        Disabled
    }
}
