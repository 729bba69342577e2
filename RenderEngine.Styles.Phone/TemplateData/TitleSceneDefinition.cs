/*
 * Title scene settings: a background colour, underlay and overlay lists, and a title set, combined
 * into one minimum animation time.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData
{
    public class TitleSceneDefinition
    {
        #region Public Properties

        [XmlAttribute()]
        public eStyleColor BackgroundColor { get; set; }
 
        public List<OverUnderlay> Underlays { get; set; }
        public List<OverUnderlay> Overlays { get; set; }

        /// <summary>
        /// The set of title data for this scene
        /// </summary>
        public TitleSetDefinition TitleSet { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Takes the longest of the minimum key frame gap, each layer list's time and the title
        /// set's time. StyleTemplate passes the result to every scene as minTitleLength.
        /// </summary>
        public long CalculateMinimumAnimationTime()
        {
            long minClipLength = KeyFrame.MinTimeBetweenFrames;

            minClipLength = Math.Max(minClipLength, OverUnderlay.CalculateMinimumAnimationTime(Underlays));
            minClipLength = Math.Max(minClipLength, OverUnderlay.CalculateMinimumAnimationTime(Overlays));

            if (this.TitleSet != null)
            {
                minClipLength = Math.Max(minClipLength, this.TitleSet.CalculateMinimumAnimationTime());
            }

            return minClipLength;
        }

        #endregion
    }
}
