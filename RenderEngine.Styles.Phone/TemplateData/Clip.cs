using System.Collections.Generic;
using System.Xml.Serialization;
using System;

namespace RenderEngine.Styles.TemplateData
{
    /// <summary>
    /// Describe a clip - moving components of a style that contain a video, or other video-y stuff.
    /// </summary>
    public partial class ClipDefinition
    {
        /// <summary>
        /// XmlSerializer runs this constructor before reading, so these values stand whenever the
        /// XML omits the attribute.
        /// </summary>
        public ClipDefinition()
        {
            // -1 is what callers see when no FilterIndex attribute is given, so any index lookup
            // must allow for it.
            FilterIndex            = -1;
            ApplyFilterToTitles = true;
            PaddingColor = eStyleColor.Transparent;
        }

        [XmlAttribute]
        public int FilterIndex { get; set; }

        /// <summary>
        /// This clip is first drawn to a texture into the renderer.  This texture might (does by default
        /// in this implementation) have style filters applied to it, like lowering the brightness.
        /// 
        /// However, any text in the render texture is similarly filtered.
        /// 
        /// This is our solution to that problem.
        /// </summary>
        [XmlAttribute]
        public bool ApplyFilterToTitles { get; set; }

        [XmlAttribute]
        public eStyleColor PaddingColor { get; set; }

        // Border is drawn after the clip, ensuring it has priority in z-index.
        // We scale the clip automatically to account for the thickness of the border,
        // even when animated (I think).
        public AnimationSet AnimationSet { get; set; }
        public Border Border { get; set; }

        /// <summary>
        /// Only the AnimationSet counts, and Border adds nothing. With no AnimationSet the
        /// single-frame minimum is returned.
        /// </summary>
        public long CalculateMinimumAnimationTime()
        {
            if (this.AnimationSet != null)
            {
            return this.AnimationSet.CalculateMinimumAnimationTime();
            }

            return KeyFrame.MinTimeBetweenFrames;
        }
    }

    /// <summary>
    /// The following properties are used to define the properties of a clip
    /// </summary> 
    public partial class ClipMask
    {
        public ClipMask()
        {
            // MaskType None with MaskSourceIndex -1 is the state of a mask read from XML that
            // gives neither attribute.
            MaskType = eMaskType.None;
            MaskSourceIndex = -1;
        }

        [XmlAttribute]
        public eMaskType MaskType { get; set; }

        [XmlAttribute]
        public int MaskSourceIndex { get; set; }

        [XmlAttribute]
        public eStyleColor TextBackgroundColor { get; set; }

        [XmlAttribute]
        public int TextPadding { get; set; }

        public List<LocalizedString> LocalizedDefaultText { get; set; }

        public AnimationSet Animation { get; set; }
        public ScrollTextAnimation TextAnimation { get; set; }

        /// <summary>
        /// The result is the longer of the shape animation and the text scroll, never below
        /// KeyFrame.MinTimeBetweenFrames; either may be absent.
        /// </summary>
        public long CalculateMinimumAnimationTime()
        {
            long minTime = KeyFrame.MinTimeBetweenFrames;

            if (this.Animation != null)
            {
                minTime = Math.Max(minTime, this.Animation.CalculateMinimumAnimationTime());
            }

            if (TextAnimation != null)
            {
                minTime = Math.Max(minTime, TextAnimation.CalculateMinimumAnimationTime());
            }

            return minTime;
        }
    }
}
