/*
 * Scroll-text animation built from a list of key frames, plus an XML-attribute action that applies
 * after the last frame.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData
{
    public class ScrollTextAnimation
    {
        #region Public Properties

        [XmlAttribute()]
        public eLastKeyFrameAction LastKeyFrameAction { get; set; }

        public List<ScrollTextKeyFrame> KeyFrames { get; set; }

        #endregion

        #region Member Functions

        /// <summary>
        /// Delegates to the shared KeyFrame helper over the key frame list; the result is in ticks.
        /// </summary>
        public long CalculateMinimumAnimationTime()
        {
            return KeyFrame.CalculateMinimumAnimationTime<ScrollTextKeyFrame>(KeyFrames);
        }

        #endregion
    }
}
