using RenderEngine.Styles.TemplateData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TIMESPAN = RenderEngine.Styles.TemplateData.TIMESPAN;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Wrapper around a template. 
    /// </summary>
    public class Style : IStyle
    {
        /// <summary>
        /// Standard constructor.
        /// </summary>
        public Style() 
        {
        }


        /// <summary>
        /// Standard constructor.
        /// </summary>
        public Style(StyleTemplate src, string path, string languageCode, bool installedStyle)
        {
            // Relative asset paths in the template are resolved against the folder of this file.
            // For example, "Styles\Foo\style.xml" gives "Styles\Foo".
            Path = path;
            InstalledStyle = installedStyle;
            string styleFolder = System.IO.Path.GetDirectoryName(path);
            { 
                DisplayName = Helper.GetLocalizedString(src.LocalizedDisplayName, languageCode, "<<style>>");
                Id = src.StyleId;
                Version = src.StyleVersion;
                Publisher = src.Publisher;
                // The title scene is optional. Without it, the title lengths fall back to defaults
                // of 20 and 35.
                if (src.TitleScene != null) 
                {
                    RecommendedTitleLength = src.TitleScene.TitleSet.Title.RecommendedLength;
                    RecommendedSubTitleLength = src.TitleScene.TitleSet.SubTitle.RecommendedLength;
                }
                else
                {
                    RecommendedTitleLength = 20;
                    RecommendedSubTitleLength = 35;
                }
                // Caption rules and the intro and outro scenes are read without null checks, so
                // the template must supply all of them.
                RecommendedCaptionLength = src.CaptionRules.RecommendedCaptionLength;
                RecommendedSubCaptionTitleLength = src.CaptionRules.RecommendedSubCaptionLength;
                RecommendedIntroTitleLength = src.IntroScene.MainTitleSet.Title.RecommendedLength;
                RecommendedIntroSubTitleLength = src.IntroScene.MainTitleSet.SubTitle.RecommendedLength;
                IntroRequired = src.IntroScene.Required;
                IntroDuration = src.IntroScene.SceneLength;
                RecommendedOutroTitleLength = src.OutroScene.MainTitleSet.Title.RecommendedLength;
                RecommendedOutroSubTitleLength = src.OutroScene.MainTitleSet.SubTitle.RecommendedLength;
                OutroRequired = src.OutroScene.Required;
                OutroDuration = src.OutroScene.SceneLength;
                // Each mood gets its zero-based position in the template's mood list. Mood order
                // in the file therefore fixes each mood's index.
                Moods = src.Moods.Moods.Select((o, i) => new Mood(o, i, languageCode, styleFolder)).ToArray();
                // The labels "A" and "B" tie the two decoration sets to A-roll and B-roll
                // respectively.
                DecorationSet1 = new DecorationSet(src.DecorationSet1, languageCode, "A", styleFolder);
                DecorationSet2 = new DecorationSet(src.DecorationSet2, languageCode, "B", styleFolder);
                // A blank or whitespace-only thumbnail entry leaves ThumbnailPath null rather than
                // pointing at the style folder itself.
                if (!string.IsNullOrWhiteSpace(src.ThumbnailPath)) 
                {
                    ThumbnailPath = System.IO.Path.Combine(styleFolder, src.ThumbnailPath);
                }
                if (!string.IsNullOrWhiteSpace(src.VideoPreviewPath))
                {
                    VideoPreviewPath = System.IO.Path.Combine(styleFolder, src.VideoPreviewPath);
                }
            }
            {
                List<Scene> sceneInfoList = new List<Scene>();
                // The minimum times are matched to scenes by index. The returned array needs at
                // least one entry per scene, or the loop throws.
                MinimumSceneTimes[] minSceneTimes = src.CalculateMinimumSceneTimes();
                for (int ix = 0; ix < src.Scenes.Count; ix++)
                {
                    sceneInfoList.Add(new Scene(src.Scenes[ix], minSceneTimes[ix], languageCode));
                }
                Scenes = sceneInfoList.ToArray();
                FontSet = new StyleFontSet(src.FontSet, languageCode);
            }
        }

        /// <summary>
        /// Unique id.
        /// </summary>
        public uint Id { get; set; }

        /// <summary>
        /// Version id.
        /// </summary>
        public uint Version { get; set; }

        /// <summary>
        /// File path to template file.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Template name (localized).
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Publisher of the template.
        /// </summary>
        public string Publisher { get; set; }

        /// <summary>
        /// Recommended length for a title.
        /// </summary>
        public int RecommendedTitleLength { get; set; }

        /// <summary>
        /// Recommended length for a sub-title.
        /// </summary>
        public int RecommendedSubTitleLength { get; set; }

        /// <summary>
        /// Recommended length for a body caption.
        /// </summary>
        public int RecommendedCaptionLength { get; set; }

        /// <summary>
        /// Recommended length for the sub-caption blurb.
        /// </summary>
        public int RecommendedSubCaptionTitleLength { get; set; }

        /// <summary>
        /// Recommended length for the intro title.
        /// </summary>
        public int RecommendedIntroTitleLength { get; set; }

        /// <summary>
        /// Recommended length for the intro sub-title.
        /// </summary>
        public int RecommendedIntroSubTitleLength { get; set; }

        /// <summary>
        /// True if an intro scene is required.
        /// </summary>
        public bool IntroRequired { get; set; }

        /// <summary>
        /// Default duration for the intro clip.
        /// </summary>
        public TIMESPAN IntroDuration { get; set; }

        /// <summary>
        /// Default duration for the intro clip (actual .NET TimeSpan object).
        /// </summary>
        [XmlIgnore]        
        TimeSpan IStyle.IntroDuration { get { return IntroDuration.ToTimeSpan(); } }

        /// <summary>
        /// Recommended length for the outro title.
        /// </summary>
        public int RecommendedOutroTitleLength { get; set; }

        /// <summary>
        /// Recommended length for the outro sub-title.
        /// </summary>
        public int RecommendedOutroSubTitleLength { get; set; }

        /// <summary>
        /// True if an outro scene is required.
        /// </summary>
        public bool OutroRequired { get; set; }

        /// <summary>
        /// Default duration for the outro clip.
        /// </summary>
        public TIMESPAN OutroDuration { get; set; }

        /// <summary>
        /// Default duration for the outro clip (actual .NET TimeSpan object).
        /// </summary>
        [XmlIgnore]        
        TimeSpan IStyle.OutroDuration { get { return OutroDuration.ToTimeSpan(); } }

        /// <summary>
        /// File path to a thumbnail image (as provided with the template)
        /// </summary>
        public string ThumbnailPath { get; set; }

        /// <summary>
        /// File path to a video preview file (as provided with the template)
        /// </summary>
        public string VideoPreviewPath { get; set; }

        /// <summary>
        /// List of moods and related information.
        /// </summary>
        [XmlIgnore]
        IMood[] IStyle.Moods { get { return Moods; } }
        /// <summary>
        /// The concrete-typed array is what XmlSerializer writes and reads. The interface view
        /// returns the same array through array covariance, so storing a non-Mood element through
        /// IMood[] throws ArrayTypeMismatchException.
        /// </summary>
        public Mood[] Moods { get; set; }

        /// <summary>
        /// Decoration set for A-roll.
        /// </summary>
        [XmlIgnore]
        IDecorationSet IStyle.DecorationSet1 { get { return DecorationSet1; } }
        /// <summary>
        /// The serializer reads and writes the concrete set, and the interface member returns this
        /// same instance.
        /// </summary>
        public DecorationSet DecorationSet1 { get; set; }

        /// <summary>
        /// Decoration set for B-roll.
        /// </summary>
        [XmlIgnore]
        IDecorationSet IStyle.DecorationSet2 { get { return DecorationSet2; } }
        public DecorationSet DecorationSet2 { get; set; }

        /// <summary>
        /// List of scenes.
        /// </summary>
        [XmlIgnore]
        IScene[] IStyle.Scenes { get { return Scenes; } }
        /// <summary>
        /// Scenes stay in template order, matching the order of the minimum scene times they were
        /// built with.
        /// </summary>
        public Scene[] Scenes { get; set; }

        /// <summary>
        /// Fonts used for style.
        /// </summary>
        [XmlIgnore]
        IStyleFontSet IStyle.FontSet { get { return FontSet; } }
        /// <summary>
        /// The interface exposes this same font set object, not a copy.
        /// </summary>
        public StyleFontSet FontSet { get; set; }

        /// <summary>True if style is installed.</summary>
        public bool InstalledStyle { get; set; }
    }
}
