/*
 * Pairs a title with a subtitle and reports the time both need.
 */
using System;

namespace RenderEngine.Styles.TemplateData
{
    public class TitleSetDefinition
    {
        public TitleDefinition Title { get; set; }
        public SubTitleDefinition SubTitle { get; set; }

        /// <summary>
        /// Returns the longer of the title and subtitle minimums, never below the minimum key frame
        /// gap. A missing title or subtitle is skipped.
        /// </summary>
        public long CalculateMinimumAnimationTime()
        {
            long minTime = KeyFrame.MinTimeBetweenFrames;

            if (this.Title != null)
            {
                minTime = Math.Max(minTime, this.Title.CalculateMinimumAnimationTime());
            }

            if (this.SubTitle != null)
            {
                minTime = Math.Max(minTime, this.SubTitle.CalculateMinimumAnimationTime());
            }

            return minTime;
        }
    }
}
