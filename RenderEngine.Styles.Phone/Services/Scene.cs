using RenderEngine.Styles.TemplateData;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Describes a scene within a template.
    /// </summary>
    public class Scene : IScene
    {
        /// <summary>
        /// Gets a value indicating whether this scene uses a text mask.
        /// </summary>
        public bool UsesTextMask { get; set; }

        /// <summary>
        /// Gets the default mask text, if UsesTextMask is true.
        /// </summary>
        public string DefaultMaskText { get; set; }

        /// <summary>
        /// Gets the minimum allowable times for the scene.
        /// </summary>
        public MinimumSceneTimes MinimumSceneTimes { get; set; }

        /// <summary>
        /// Gets the recommended length of a clip for this scene in seconds.
        /// </summary>
        public double RecommendedClipLength { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Scene"/> class.
        /// </summary>
        public Scene()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Scene"/> class.
        /// </summary>
        /// <param name="src">A source <see cref="SceneDefinition"/> object.</param>
        public Scene(SceneDefinition src, MinimumSceneTimes minimumSceneTimes, string languageCode)
        {
            // Minimum scene times are contingent on the number of scenes and the number of distinct asset types 
            // used in a scene, so cannot be computed statically (unlike other properties) and are therefore calculated dynamically 
            // by the ITemplate and suppled to this object.
            MinimumSceneTimes = minimumSceneTimes;

            if (src != null)
            {
                // A null source still produces a usable scene; the supplied minimum times are kept
                // and the other properties get neutral defaults.
                if (src.ClipMask != null && src.ClipMask.MaskType == eMaskType.Text)
                {
                    UsesTextMask = true;
                    // "Enter Caption" is passed to Helper.GetLocalizedString as its third
                    // argument.
                    DefaultMaskText = Helper.GetLocalizedString(src.ClipMask.LocalizedDefaultText, languageCode, "Enter Caption");
                }
                else
                {
                    UsesTextMask = false;
                    // Empty rather than null, so this constructor never leaves DefaultMaskText
                    // null.
                    DefaultMaskText = string.Empty;
                }
                // TotalSeconds keeps the fraction, so a 2.5-second duration becomes 2.5.
                RecommendedClipLength = src.RecommendedClipDuration.TotalSeconds;
            }
            else
            {
                UsesTextMask = false;
                DefaultMaskText = string.Empty;
                RecommendedClipLength = 0;
            }
        }
    }
}
