using System.Collections.Generic;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Settings of a batch render (see BatchRenderService).
    /// </summary>
    public class BatchRenderSettings
    {
        public bool Enabled { get; set; }
        public string Notes { get; set; }
        public bool AutoFillAllText { get; set; }
        public bool DisableImageFeedback { get; set; }
        public bool SetVideoScenesToMaxLength { get; set; }
        public bool SetSceneLengths { get; set; }
        public double SceneLengthSeconds { get; set; }
        public bool DeleteVideoFileAfterRender { get; set; }
        public bool DuplicateScenesToMake25 { get; set; }
        public bool AddFiltersAndEffects { get; set; }
        /// <summary>
        /// This is unsigned, so a pause can be zero but never negative.
        /// </summary>
        public uint PauseBetweenRendersSeconds { get; set; }
        public eBatchRenderMode RenderMode { get; set; }

        /// <summary>
        /// The styles and moods to render; null until set (then all styles and moods get selected).
        /// </summary>
        public List<BatchStyle> Styles { get; set; }

        /// <summary>
        /// Defaults are 5-second scenes, a 60-second pause between renders and high render mode.
        /// All flags start false and Styles stays null.
        /// </summary>
        public BatchRenderSettings()
        {
            SceneLengthSeconds = 5.0;
            PauseBetweenRendersSeconds = 60;
            RenderMode = eBatchRenderMode.High;
        }
    }

    /// <summary>
    /// A style and mood to batch render.
    /// </summary>
    public class BatchStyle
    {
        public uint StyleId { get; set; }
        public int MoodIndex { get; set; }
    }
}
