/*
 * Describes one mood of a style: its name, index, thumbnail, audio track and whether it is
 * protected, three colors, and small and large video previews.
 */
using System;
using RenderEngine.Styles.TemplateData;

namespace RenderEngine.Styles.Services
{
    public interface IMood
    {
        string DisplayName { get; }
        Int32 Index { get; }
        string ThumbnailPath { get; }
        string AudioTrackPath { get; }
        bool AudioTrackProtected { get; }

        COLOR Color1 { get; }
        COLOR Color2 { get; }
        COLOR Color3 { get; }

        string SmallVideoPreviewPath { get; }
        string LargeVideoPreviewPath { get; }
    }
}
