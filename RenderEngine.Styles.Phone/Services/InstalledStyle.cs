namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Used to aggregate an installed style's folder with its loaded contents.
    /// </summary>
    public class InstalledStyle
    {
        /// <summary>
        /// The folder holding the style.
        /// </summary>
        public string FolderPath { get; set; }

        /// <summary>
        /// The loaded style contents
        /// </summary>
        public Style Style { get; set; }
    }
}
