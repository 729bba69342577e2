/*
 * Holds the choices a user makes for one project on top of a style: the selected mood and
 * decoration indexes, the intro and outro title text with optional color, format, size and
 * position overrides, the audio track and its volume, and the list of per-scene data in order.
 * Simple values are written as XML attributes and the rest as child elements. The parameterless
 * constructor sets the defaults that new and deserialized projects start from. The copy
 * constructor duplicates a project and builds each nested override, audio track and scene as a
 * fresh instance through its own copy constructor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using RenderEngine.Styles.TemplateData;
using RenderEngine.Media;
using Windows.Storage;

namespace RenderEngine.Styles.UserData
{
    public class UserProjectData
    {
        /// <summary>
        /// XmlSerializer writes the attribute-marked properties as XML attributes; the unmarked
        /// ones, such as the nullable overrides and the scene list, become child elements.
        /// </summary>
        [XmlAttribute]
        public int SelectedMoodIndex { get; set; }

        [XmlAttribute]
        public int SelectedDecorationSet1Index { get; set; }

        [XmlAttribute]
        public int SelectedDecorationSet2Index { get; set; }

        [XmlAttribute]
        public string IntroTitle { get; set; }

        [XmlAttribute]
        public string IntroSubtitle { get; set; }

        public COLOR? IntroTitleColor { get; set; }

        public eColorOverride IntroTitleColorOverride { get; set; }

        public TextFormatOverride IntroTitleTextFormatOverride { get; set; }

        /// <summary>
        /// Null means no font size override; the constructor leaves all four size overrides null.
        /// </summary>
        public int? IntroTitleFontSizeOverride { get; set; }

        public PointInt32? IntroTitlePositionOffsetPixels { get; set; }

        public COLOR? IntroSubTitleColor { get; set; }

        public eColorOverride IntroSubTitleColorOverride { get; set; }

        public TextFormatOverride IntroSubTitleTextFormatOverride { get; set; }

        public int? IntroSubTitleFontSizeOverride { get; set; }

        public PointInt32? IntroSubTitlePositionOffsetPixels { get; set; }

        [XmlAttribute]
        public string OutroTitle { get; set; }

        [XmlAttribute]
        public string OutroSubtitle { get; set; }

        public COLOR? OutroTitleColor { get; set; }

        public eColorOverride OutroTitleColorOverride { get; set; }

        public TextFormatOverride OutroTitleTextFormatOverride { get; set; }

        public int? OutroTitleFontSizeOverride { get; set; }

        public PointInt32? OutroTitlePositionOffsetPixels { get; set; }

        public COLOR? OutroSubTitleColor { get; set; }

        public eColorOverride OutroSubTitleColorOverride { get; set; }

        public TextFormatOverride OutroSubTitleTextFormatOverride { get; set; }

        public int? OutroSubTitleFontSizeOverride { get; set; }

        public PointInt32? OutroSubTitlePositionOffsetPixels { get; set; }

        [XmlAttribute]
        public eAudioTrack AudioTrack { get; set; }

        [XmlAttribute]
        public int AudioTrackVolume { get; set; }

        public UserAudioTrack UserAudioTrack { get; set; }

        public List<UserSceneData> SceneData { get; set; }

        /// <summary>
        /// Runs for new projects and for XmlSerializer, so any value missing from the XML keeps the
        /// default set here.
        /// </summary>
        public UserProjectData()
        {
            this.AudioTrackVolume = 100;
            // The three selection indexes start at -1, which matches no zero-based position, so an
            // unset choice can be told apart from the first entry.
            this.SelectedMoodIndex = -1;
            this.SelectedDecorationSet1Index = -1;
            this.SelectedDecorationSet2Index = -1;

            this.AudioTrack = eAudioTrack.Default;
            // Starts empty rather than null, so scenes can be added at once.
            this.SceneData = new List<UserSceneData>();

            this.IntroTitleColorOverride = eColorOverride.Default;
            this.IntroSubTitleColorOverride = eColorOverride.Default;
            this.OutroTitleColorOverride = eColorOverride.Default;
            this.OutroSubTitleColorOverride = eColorOverride.Default;
        }

        /// <summary>
        /// Copies src member by member: values and strings are assigned directly, while text format
        /// overrides, the user audio track and each scene are rebuilt through their own copy
        /// constructors; src must not be null.
        /// </summary>
        public UserProjectData(UserProjectData src)
        {
            this.SelectedMoodIndex = src.SelectedMoodIndex;
            this.SelectedDecorationSet1Index = src.SelectedDecorationSet1Index;
            this.SelectedDecorationSet2Index = src.SelectedDecorationSet2Index;

            this.IntroTitle = src.IntroTitle;
            this.IntroSubtitle = src.IntroSubtitle;
            this.IntroTitleColor = src.IntroTitleColor;
            this.IntroTitleColorOverride = src.IntroTitleColorOverride;

            this.IntroSubTitleColor = src.IntroSubTitleColor;
            this.IntroSubTitleColorOverride = src.IntroSubTitleColorOverride;

            this.OutroTitle = src.OutroTitle;
            this.OutroSubtitle = src.OutroSubtitle;
            this.OutroTitleColor = src.OutroTitleColor;
            this.OutroTitleColorOverride = src.OutroTitleColorOverride;
            this.OutroSubTitleColor = src.OutroSubTitleColor;
            this.OutroSubTitleColorOverride = src.OutroSubTitleColorOverride;
            
            this.AudioTrack = src.AudioTrack;
            this.AudioTrackVolume = src.AudioTrackVolume;
            this.IntroTitlePositionOffsetPixels = src.IntroTitlePositionOffsetPixels;
            this.IntroSubTitlePositionOffsetPixels = src.IntroSubTitlePositionOffsetPixels;
            this.OutroTitlePositionOffsetPixels = src.OutroTitlePositionOffsetPixels;
            this.OutroSubTitlePositionOffsetPixels = src.OutroSubTitlePositionOffsetPixels;			

            this.IntroTitleFontSizeOverride = src.IntroTitleFontSizeOverride;
            this.IntroSubTitleFontSizeOverride = src.IntroSubTitleFontSizeOverride;
            this.OutroTitleFontSizeOverride = src.OutroTitleFontSizeOverride;
            this.OutroSubTitleFontSizeOverride = src.OutroSubTitleFontSizeOverride;

            // A null source override stays null in the copy instead of taking a default, because
            // this constructor does not run the parameterless one.
            if (src.IntroTitleTextFormatOverride != null) { this.IntroTitleTextFormatOverride = new TextFormatOverride(src.IntroTitleTextFormatOverride); };
            if (src.IntroSubTitleTextFormatOverride != null) { this.IntroSubTitleTextFormatOverride = new TextFormatOverride(src.IntroSubTitleTextFormatOverride); };
            if (src.OutroTitleTextFormatOverride != null) { this.OutroTitleTextFormatOverride = new TextFormatOverride(src.OutroTitleTextFormatOverride); };
            if (src.OutroSubTitleTextFormatOverride != null) { this.OutroSubTitleTextFormatOverride = new TextFormatOverride(src.OutroSubTitleTextFormatOverride); };

            if( src.UserAudioTrack != null ) { this.UserAudioTrack = new UserAudioTrack( src.UserAudioTrack ); }
            // Each scene is copied into a new list in the same order; a null source list leaves
            // SceneData null here, not empty.
            if (src.SceneData != null) { this.SceneData = new List<UserSceneData>(src.SceneData.Select(o => new UserSceneData(o))); }
        }
    }
}
