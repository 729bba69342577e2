using Windows.UI;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Stores the settings to pass to RenderEngine for video cleaner progress
    /// </summary>
    public class CleanerProgressSettings
    {
        /// <summary>
        /// Holds all the render settings
        /// </summary>
        internal CleanerJobProgressSettings ProgressSettings { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public CleanerProgressSettings()
        {
            // The wrapped settings exist from construction on, so FramesPerSecond can be read or
            // set at once.
            ProgressSettings = new CleanerJobProgressSettings();
        }

        /// <summary>
        /// How many thumbnails per second to generate
        /// </summary>
        public float FramesPerSecond
        {
            // No value is kept here. Reads and writes go straight to the wrapped job settings that
            // CreateCleanerJob hands to the engine.
            get { return ProgressSettings.FramesPerSecond; }
            set { ProgressSettings.FramesPerSecond = value; }
        }
    }
}
