/*
 * Describes an overlay or underlay layer, covering its source, blend mode, timing, animation and
 * border. It also computes a minimum animation time from the layer's AnimationSet. The static
 * overload takes the longest of these times across a list of layers and never returns less than
 * KeyFrame.MinTimeBetweenFrames.
 */
using RenderEngine.Styles.TemplateData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData
{
    public class OverUnderlay
    {
        [XmlAttribute]
        public eOverlayUnderlaySource Source { get; set; }

        [XmlAttribute]
        public int SourceIndex { get; set; }

        [XmlAttribute]
        public string Nickname { get; set; }

        [XmlAttribute]
        public int FilterIndex { get; set; }

        [XmlAttribute]
        public eBlendMode BlendMode { get; set; }

        [XmlAttribute]
        public eKeyFrameTimeUnit FrameTimeUnit { get; set; }

        [XmlAttribute]
        public Int64 FrameTime { get; set; }

        public AnimationSet Animation { get; set; }

        public Border Border { get; set; }

        public OverUnderlay()
        {
            // Source None and the -1 indices remain whenever the XML omits those attributes;
            // FrameTime 0 is measured in Percentage units by default.
            this.Source = eOverlayUnderlaySource.None;
            this.SourceIndex = -1;
            this.FilterIndex = -1;
            this.FrameTime = 0;
            this.FrameTimeUnit = eKeyFrameTimeUnit.Percentage;
            this.BlendMode = eBlendMode.Normal;
        }

        /// <summary>
        /// A null or empty list yields the floor; otherwise the result is the maximum. For example,
        /// a floor of 10 with layers returning 5 and 40 gives 40.
        /// </summary>
        public static Int64 CalculateMinimumAnimationTime(List<OverUnderlay> layers)
        {
            Int64 minTime = KeyFrame.MinTimeBetweenFrames;
            if(layers != null)
            {
                foreach(var layer in layers)
                {
                    minTime = Math.Max(minTime, layer.CalculateMinimumAnimationTime());
                }
            }
            return minTime;
        }

        /// <summary>
        /// A layer without an AnimationSet reports only the floor, so it never raises the result
        /// for the list.
        /// </summary>
        public Int64 CalculateMinimumAnimationTime()
        {
            if(this.Animation != null)
            {
                return this.Animation.CalculateMinimumAnimationTime();
            }
            else
            {
                return KeyFrame.MinTimeBetweenFrames;
            }
        }
    }
}
