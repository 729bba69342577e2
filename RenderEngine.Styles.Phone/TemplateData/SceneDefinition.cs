/*
 * Describes one main scene of a style and works out how short it may be. CalculateMinimumSceneTime
 * takes the longest minimum animation time among the scene's layers, captions, primary clip and
 * mask. It then raises that time to fit the incoming and outgoing transitions and derives image,
 * title and video lengths from it. StyleTemplate calls it for each scene in order, passing the
 * previous scene's transition as the incoming one.
 */
using System;
using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData
{
    public class SceneDefinition : SceneDefinitionBase
    {
        #region Public Properties

        /// <summary>
        /// Bound to the XML element MinClipDuration rather than to its property name.
        /// </summary>
        [XmlElement("MinClipDuration")]
        public TIMESPAN _minClipDurationDeprecated { get; set; }

        /// <summary>
        /// The timing suggested for this clip to be stretched
        /// </summary>
        public TIMESPAN RecommendedClipDuration { get; set; }

        [XmlAttribute()]
        public eClipExtendMode ClipExtendMode { get; set; }

        public TIMESPAN ClipStartDelay { get; set; }

        public TIMESPAN SceneEndDelay { get; set; }

        /// <summary>
        /// Mask for clip media
        /// </summary>
        public ClipMask ClipMask { get; set; }

        /// <summary>
        /// Primary media for this scene
        /// </summary>
        public ClipDefinition PrimaryClip { get; set; }

        public CaptionSetDefinition CaptionSet { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// All times are in 100-nanosecond ticks. transitionIn leads into this scene and may be
        /// null; defaultOutroTransition matters only when SceneToOutroTransition is Default.
        /// </summary>
        public MinimumSceneTimes CalculateMinimumSceneTime(TransitionDefinition transitionIn, long minTitleLength, TransitionDefinition defaultOutroTransition)
        {
            const long MinVideoClipDuration = 2500000;  // 250 ms

            long minClipLength = MinVideoClipDuration;

            // Underlays and Overlays come from the base class; each list's animation time can only
            // raise the 250 ms floor.
            minClipLength = Math.Max(minClipLength, OverUnderlay.CalculateMinimumAnimationTime(Underlays));
            minClipLength = Math.Max(minClipLength, OverUnderlay.CalculateMinimumAnimationTime(Overlays));


            if (CaptionSet != null)
            {
                minClipLength = Math.Max(CaptionSet.CalculateMinimumAnimationTime(), minClipLength);
            }

            if (PrimaryClip != null)
            {
                minClipLength = Math.Max(PrimaryClip.CalculateMinimumAnimationTime(), minClipLength);
            }

            if (ClipMask != null)
            {
                minClipLength = Math.Max(ClipMask.CalculateMinimumAnimationTime(), minClipLength);
            }

            if (this.CaptionSet != null)
            {
                minClipLength = Math.Max(CaptionSet.CalculateMinimumAnimationTime(), minClipLength);
            }

            if (this.CaptionSet != null)
            {
                minClipLength = Math.Max(this.CaptionSet.Caption.CalculateMinimumAnimationTime(), minClipLength);
            }

            long transitionInDuration = 0;
            if (transitionIn != null)
            {
                transitionInDuration = transitionIn.Duration.Duration;
            }

            long transitionOutDuration = 0;

            if (Transition != null)
            {
                transitionOutDuration = Transition.Duration.Duration;
            }

            // Only Default can lengthen the outgoing time, to the longer of the scene's own
            // transition and the outro default. None and SceneTransition keep the scene's own
            // transition duration.
            switch (SceneToOutroTransition)
            {
                case eSceneToOutroTransition.None:
                    break;

                case eSceneToOutroTransition.Default:
                    if (defaultOutroTransition != null)
                    {
                        transitionOutDuration = Math.Max(transitionOutDuration, defaultOutroTransition.Duration.Duration);
                    }
                    break;

                case eSceneToOutroTransition.SceneTransition:
                    break;
            }

            // The clip must cover both transitions plus a minimum frame gap. For example, 0.5 s in
            // and 1 s out require at least 15,000,000 ticks plus KeyFrame.MinTimeBetweenFrames.
            minClipLength = Math.Max(minClipLength, transitionOutDuration + transitionInDuration + KeyFrame.MinTimeBetweenFrames);

            // The video length leaves out the start and end delays but never drops below 250 ms.
            // With a 2 s minimum and delays of 0.5 s and 1 s it is 0.5 s; if the delays total more
            // than 1.75 s it is 250 ms. The title length is at least the title scene's minimum.
            return new MinimumSceneTimes
            {
                ImageSceneDuration = new TIMESPAN(minClipLength),
                TitleSceneDuration = new TIMESPAN(Math.Max(minClipLength, minTitleLength)),
                VideoSceneClipLength = new TIMESPAN(Math.Max(MinVideoClipDuration, minClipLength - (ClipStartDelay.Duration + SceneEndDelay.Duration))),
            };
        }

        #endregion
    }
}
