/*
 * Time range with a playback speed. Start and end serialize as TIMESPAN elements, and the speed as
 * an XML attribute.
 */
using RenderEngine.Styles.TemplateData;
using System;
using System.Xml.Serialization;

namespace RenderEngine.Styles.UserData
{
    public struct SPEEDTIMERANGE
    {
        public RenderEngine.Styles.TemplateData.TIMESPAN Start;
        public RenderEngine.Styles.TemplateData.TIMESPAN End;

        [XmlAttribute()]
        public double Speed;

        public SPEEDTIMERANGE(TIMESPAN start, TIMESPAN end, double speed)
        {
            Start = start;
            End = end;
            Speed = speed;
        }

        /// <summary>
        /// Converts TimeSpan ticks directly, so both constructors store the same values for equal
        /// times.
        /// </summary>
        public SPEEDTIMERANGE(TimeSpan start, TimeSpan end, double speed)
            : this(RenderEngine.Styles.TemplateData.TIMESPAN.FromTimeSpan(start), RenderEngine.Styles.TemplateData.TIMESPAN.FromTimeSpan(end), speed)
        {
        }
    }
}
