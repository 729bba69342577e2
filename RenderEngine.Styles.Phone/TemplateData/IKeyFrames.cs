using System;

namespace RenderEngine.Styles.TemplateData
{
    public interface IKeyFrame
    {
        /// <summary>
        /// Selects how Time is read, e.g. Percentage with Time 50 means halfway through the scene.
        /// </summary>
        eKeyFrameTimeUnit TimeUnit { get; }

        /// <summary>
        /// Time can be in one of the following formats:
	    /// a)As an absolute time from the start in milliseconds
	    /// b)As a percentage of the total scene length
	    /// c)As an absolute time from the end in milliseconds
        /// </summary>
        Int64 Time { get; }
        string Nickname { get; }
    }

    /// <summary>
    /// All three fields are TIMESPAN values, and each one sets a different kind of minimum.
    /// </summary>
    public struct MinimumSceneTimes
    {
        public TIMESPAN ImageSceneDuration;
        public TIMESPAN VideoSceneClipLength;//If set, the user must select at least this length of video.
        public TIMESPAN TitleSceneDuration;//If set, the scene must be forced to this length
    }
}
