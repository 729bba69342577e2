using System.Collections.Generic;
using System.Xml.Serialization;
using System;

namespace RenderEngine.Styles.TemplateData
{
    /// <summary>
    /// A set of animations meant to take place at the same time.
    /// 
    /// Upon Series of Animations => Set (there will probably not be a dedicated
    ///                         Series-Object (at least not at first).
    /// </summary>
    public partial class AnimationSet
    {
        public List<Animation> Animations { get; set; }

        /// <summary>
        /// Calculate the minimum total animation time.  This may be a spec-level call(?)
        /// </summary>
        /// <returns></returns>
        public long CalculateMinimumAnimationTime()
        {
            // Start from the single-frame minimum, so a null or empty list still yields
            // KeyFrame.MinTimeBetweenFrames rather than zero.
            long minTime = KeyFrame.MinTimeBetweenFrames;

            if (Animations != null)
            {
                foreach (Animation anim in Animations)
                {
                    // The set lasts as long as its longest member. Example: members needing 300
                    // and 800 give 800, if both exceed the floor. A null entry throws.
                    minTime = Math.Max(minTime, anim.CalculateMinimumAnimationTime());
                }
            }

            return minTime;
        }
    }
}
