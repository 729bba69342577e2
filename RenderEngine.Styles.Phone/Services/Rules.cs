using System;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Text length rules applying to all styles (the recommended lengths of a style are below these).
    /// </summary>
    public class Rules : IRules
    {
        /// <summary>
        /// Single shared instance. The private constructor keeps all callers on the same fixed
        /// limits.
        /// </summary>
        private static readonly Rules _instance = new Rules();

        public static Rules Instance
        {
            get { return _instance; }
        }

        private Rules()
        {
        }

        /// <summary>
        /// Titles allow 40 characters and subtitles 70, the same for intro, outro, title and
        /// caption text.
        /// </summary>
        public Int32 MaxTitleLength { get { return 40; } }
        public Int32 MaxSubTitleLength { get { return 70; } }
        public Int32 MaxCaptionLength { get { return 40; } }
        public Int32 MaxSubCaptionLength { get { return 70; } }
        public Int32 MaxIntroTitleLength { get { return 40; } }
        public Int32 MaxIntroSubTitleLength { get { return 70; } }
        public Int32 MaxOutroTitleLength { get { return 40; } }
        public Int32 MaxOutroSubTitleLength { get { return 70; } }
    }
}
