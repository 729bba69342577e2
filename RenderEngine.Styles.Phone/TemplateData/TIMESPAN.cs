/*
 * Duration stored as a raw long of 100-nanosecond ticks, the same unit TimeSpan.Ticks uses. It is
 * serialized as one XML attribute and written or parsed as plain digits.
 */
using System;
using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData
{
    public struct TIMESPAN
    {
        /// <summary>
        /// TotalSeconds, FromSeconds and ToSeconds all scale by this factor.
        /// </summary>
        public const long hnsPerSecond = 10000000;

        [XmlAttribute()]
        public long Duration;

        public double TotalSeconds
        {
            get
            {
                return Duration / (double)hnsPerSecond;
            }
        }

        public TIMESPAN(long duration)
        {
            Duration = duration;
        }

        public TimeSpan ToTimeSpan()
        {
            return new TimeSpan(Duration);
        }

        public static TIMESPAN FromSeconds(double seconds)
        {
            // Truncates toward zero: 1.5 s gives 15,000,000, and any fraction below one tick is
            // dropped.
            return new TIMESPAN { Duration = (long)(seconds * hnsPerSecond) };
        }

        public static double ToSeconds(long duration)
        {
            return duration / (double)hnsPerSecond;
        }

        public static TIMESPAN FromTimeSpan(TimeSpan time)
        {
            return new TIMESPAN(time.Ticks);
        }

        public override string ToString()
        {
            return Duration.ToString();
        }

        /// <summary>
        /// Round-trips the output of ToString. Text that is not an integer fails and leaves the
        /// default value.
        /// </summary>
        public static bool TryParse(string s, out TIMESPAN result)
        {
            long duration;
            if (long.TryParse(s, out duration))
            {
                result = new TIMESPAN { Duration = duration };
                return true;
            }

            result = default(TIMESPAN);
            return false;
        }
    }
}
