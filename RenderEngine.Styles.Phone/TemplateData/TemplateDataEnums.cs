using System;

namespace RenderEngine.Styles.TemplateData
{
    /// <summary>
    /// These are bit flags, e.g. WindowsPhone | LowMemoryDevices = 6. LowMemoryDevicesWith1080p is
    /// 32 even though it is declared before 8 and 16.
    /// </summary>
    [Flags]
    public enum eDevices
    {
        None = 0,
        Windows = 1,
        WindowsPhone = 2,
        LowMemoryDevices = 4,
        LowMemoryDevicesWith1080p = 32,
        MediumMemoryDevices = 8,
        HighMemoryDevices = 16
    }

    /// <summary>
    /// The values follow the 100 to 950 font weight scale, with SemiLight 350 and UltraBlack 950
    /// between the hundreds.
    /// </summary>
    public enum eFontWeight
    {
        Thin = 100,
        ExtraLight = 200,
        Light = 300,
        SemiLight = 350,
        Regular = 400,
        Medium = 500,
        SemiBold = 600,
        Bold = 700,
        ExtraBold = 800,
        Black = 900,
        UltraBlack = 950
    }

    public enum eFontStyle
    {
        Normal = 0,
        Oblique = 1,
        Italic = 2
    }

    /// <summary>
    /// The values start at 1 and there is no zero member, so default(eFontStretch) is not a named
    /// value.
    /// </summary>
    public enum eFontStretch
    {
        UltraCondensed = 1,
        ExtraCondensed = 2,
        Condensed = 3,
        SemiCondensed = 4,
        Normal = 5,
        SemiExpanded = 6,
        Expanded = 7,
        ExtraExpanded = 8,
        UltraExpanded = 9
    }

    /// <summary>
    /// Right is 0, so a value left at its default means right justification.
    /// </summary>
    public enum eJustify
    {
        Right,
        Left,
        Center
    }

    /// <summary>
    /// Top is 0 and is the default.
    /// </summary>
    public enum eVertJustify
    {
        Top,
        Center,
        Bottom
    }

    /// <summary>
    /// The first three pick the mood's Color1 to Color3.
    /// </summary>
    public enum eStyleColor
    {
        Color1,
        Color2,
        Color3,
        White,
        Black,
        Transparent
    }

    /// <summary>
    /// Unknown is 0, so an asset type that was never set reads as Unknown.
    /// </summary>
    public enum eAssetType
    {
        Unknown,
        Image,
        Video,
        ImageSequence
    };

    /// <summary>
    /// Numbered 0 to 28 with no gaps; the explicit values stay fixed if the members are reordered.
    /// </summary>
    public enum eBlendMode
    {
        Normal = 0,
        Add = 1,
        BasicMultiply = 2,
        Multiply = 3,
        Screen = 4,
        Darken = 5,
        Lighten = 6,
        Dissolve = 7,
        ColorBurn = 8,
        LinearBurn = 9,
        DarkerColor = 10,
        LighterColor = 11,
        ColorDodge = 12,
        LinearDodge = 13,
        Overlay = 14,
        SoftLight = 15,
        HardLight = 16,
        VividLight = 17,
        LinearLight = 18,
        PinLight = 19,
        HardMix = 20,
        Difference = 21,
        Exclusion = 22,
        Hue = 23,
        Saturation = 24,
        Color = 25,
        Luminosity = 26,
        Subtract = 27,
        Division = 28
    }

    public enum eRoiCropMode
    {
        Cut,
        Fill
    }

    public enum eStrokeStyle
    {
        Centered,
        Inside,
        Outside
    }

    public enum eTextAnimationPosition
    {
        OffScreenLeft,  //Start position to Left Aligned, End position to Off Screen Left
        LeftAligned,
        OffScreenRight, //Start position to Right Aligned, End position to Off Screen Right
        RightAligned,
        Centered
    }

    public enum eAnimationOrigin
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }

    public enum eOverlayUnderlaySource
    {
        None,
        MoodAssetSet,
        DecorationSet1,
        DecorationSet2,
        SceneFirstFrame,
        SceneLastFrame,
        SceneFrame,
        TransitionCurrentScene,
        TransitionNextScene
    }

    /// <summary>
    /// The names and numbers are the same as the first four members of eOverlayUnderlaySource, so a
    /// cast between the two enums lines up only for those four values.
    /// </summary>
    public enum eTextBackgroundSource
    {
        None,
        MoodAssetSet,
        DecorationSet1,
        DecorationSet2,
    }

    public enum eShadowType
    {
        Solid,
        Blurr
    }

    /// <summary>
    /// Default and None are separate members, and Default is the value 0.
    /// </summary>
    public enum eSceneToOutroTransition
    {
        Default,
        None,
        SceneTransition
    }

    /// <summary>
    /// Defines the possible values for an option to define what to do with a clip
    /// that is shorter than the everything else.
    /// </summary>
    public enum eClipExtendMode
    {
        /// <summary>
        /// HoldFirstFrame is 0 and is the default.
        /// </summary>
        HoldFirstFrame,
        HoldLastFrame,
        HoldFirstAndLastFrame,
        Loop
    }

    public enum eLastKeyFrameAction
    {
        Hold,       // The the image stays still and has a constant PAN and SCAN
        Hide,       // The picture will hide itself over the specified time
        Loop        // The picture will pan and scan or zoom back to original at the specified time
    }

    public enum eKeyFrameInterpolationMode
    {
        Linear,         
        Smooth,
        Step
    }

    /// <summary>
    /// The order matches the three Time formats described in IKeyFrame.
    /// </summary>
    public enum eKeyFrameTimeUnit
    {
        AbsoluteFromStart,
	    Percentage,
	    AbsoluteFromEnd
    }

    public enum eMaskType
    {
        None,
        Asset,
        Text,
    }

    /// <summary>
    /// Top is 0 and is the default.
    /// </summary>
    public enum eCaptionRenderPosition
    {
        Top,
        AboveClip,
        BehindClip
    }
}
