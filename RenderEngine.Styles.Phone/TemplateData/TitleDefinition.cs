/*
 * Title and subtitle text settings, each reporting the minimum time its animated text and shadow
 * need.
 */
using System;
using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData
{
    public class TitleDefinition
    {
        [XmlAttribute()]
        public int RecommendedLength { get; set; }

        public AnimatedTextDefinition AnimatedText { get; set; }

        public ShadowDefinition Shadow { get; set; }

        public TitleDefinition ()
        {
            this.RecommendedLength = 20;
        }

        /// <summary>
        /// Starts from the minimum key frame gap and raises it to the longest of the animated text
        /// and shadow times. A missing part is skipped.
        /// </summary>
        public long CalculateMinimumAnimationTime()
        {
            long minTime = KeyFrame.MinTimeBetweenFrames;

            if (this.AnimatedText != null)
            {
                minTime = Math.Max(minTime, AnimatedText.CalculateMinimumAnimationTime());
            }

            if (this.Shadow != null)
            {
                minTime = Math.Max(minTime, this.Shadow.CalculateMinimumAnimationTime());
            }

            return minTime;
        }
    }

    public class SubTitleDefinition : TitleDefinition
    {
        [XmlAttribute()]
        public bool AnimateSeparately { get; set; }

        public SubTitleDefinition()
        {
            this.AnimateSeparately = false;
            // Runs after the base constructor, so the subtitle default of 35 replaces the title
            // default of 20.
            this.RecommendedLength = 35;
        }

    }
}
