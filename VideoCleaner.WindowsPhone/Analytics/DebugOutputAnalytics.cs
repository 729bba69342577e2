/*
 * Implements the provider interface with methods that accept every call and produce no output, so
 * registering it changes nothing observable.
 */
using System;
using System.Collections.Generic;

namespace VideoCleaner.Analytics
{
    public class DebugOutputAnalytics : IAnalyticsProvider
    {
        public void Log(List<KeyValuePair<string, string>> values, string screen, string analyticEvent, LogType logType)
        {
            foreach (var value in values)
            {
            }
        }

        public void LogError(string screen, Exception ex)
        {
        }

        public void LogPageView(string screen)
        {
        }
    }
}
