/*
 * One key frame of a scroll-text animation: a time with its unit and an optional nickname, plus an
 * opacity and a position that stay null when the XML omits them.
 */
using RenderEngine.Styles.TemplateData;
using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData
{
    public class ScrollTextKeyFrame : IKeyFrame
    {
        #region Public Properties

        [XmlAttribute()]
        public eKeyFrameTimeUnit TimeUnit { get; set; }

        [XmlAttribute()]
        public long Time { get; set; }

        [XmlAttribute()]
        public string Nickname { get; set; }

        public int? Opacity { get; set; }

        public eTextAnimationPosition? Position { get; set; }

        #endregion
    }
}
