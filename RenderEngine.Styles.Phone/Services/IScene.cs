/*
 * Describes a scene of a style: whether it uses a text mask, its default mask text, minimum times
 * and recommended clip length.
 */
using System;
using RenderEngine.Styles.TemplateData;

namespace RenderEngine.Styles.Services
{
    public interface IScene
    {
        bool UsesTextMask { get; }
        string DefaultMaskText { get; }
        MinimumSceneTimes MinimumSceneTimes { get; }
        Double RecommendedClipLength { get; }
    }
}
