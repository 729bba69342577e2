/*
 * Describes one style in full: its id, version, path, display name and publisher, and whether it
 * is installed or built in. It also gives recommended text lengths, whether an intro and outro are
 * required and how long they last, its moods, two decoration sets, scenes, preview media and font
 * set. These recommended lengths are distinct from the maximum lengths exposed by IRules.
 */
using System;

namespace RenderEngine.Styles.Services
{
    public interface IStyle
    {
        uint Id { get; }
        uint Version { get; }

        string Path { get; }

        string DisplayName { get; }

        /// <summary>
        /// Returns true is this style is installed on the device, false if it is a system (built-in) style
        /// </summary>
        Boolean InstalledStyle { get; }

        int RecommendedTitleLength { get; }
        int RecommendedSubTitleLength { get; }
        int RecommendedCaptionLength { get; }
        int RecommendedSubCaptionTitleLength { get; }

        Boolean IntroRequired { get; }
        /// <summary>
        /// This uses System.TimeSpan, unlike the TIMESPAN type used for scene and preview times
        /// elsewhere.
        /// </summary>
        TimeSpan IntroDuration { get; }
        Int32 RecommendedIntroTitleLength { get; }
        Int32 RecommendedIntroSubTitleLength { get; }

        Boolean OutroRequired { get; }
        TimeSpan OutroDuration { get; }
        Int32 RecommendedOutroTitleLength { get; }
        Int32 RecommendedOutroSubTitleLength { get; }

        IMood[] Moods { get; }
        IDecorationSet DecorationSet1 { get; }
        IDecorationSet DecorationSet2 { get; }
        IScene[] Scenes { get; }

        string ThumbnailPath { get; }
        string VideoPreviewPath { get; }
        string Publisher { get; }

        IStyleFontSet FontSet { get; }
    }
}
