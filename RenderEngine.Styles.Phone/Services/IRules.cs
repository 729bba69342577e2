/*
 * Holds the maximum lengths allowed for title, subtitle, caption and sub-caption text, with
 * separate limits for intro and outro titles.
 */
using System;

namespace RenderEngine.Styles.Services
{
    public interface IRules
    {
        Int32 MaxTitleLength { get; }
        Int32 MaxSubTitleLength { get; }
        Int32 MaxCaptionLength { get; }
        Int32 MaxSubCaptionLength { get; }
        Int32 MaxIntroTitleLength { get; }
        Int32 MaxIntroSubTitleLength { get; }
        Int32 MaxOutroTitleLength { get; }
        Int32 MaxOutroSubTitleLength { get; }
    }
}
