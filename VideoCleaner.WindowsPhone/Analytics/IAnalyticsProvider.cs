/*
 * Contract for sending analytics: key-value events tagged with a screen, errors with their screen,
 * and page views.
 */
using System;
using System.Collections.Generic;

namespace VideoCleaner.Analytics
{
    public interface IAnalyticsProvider
    {
        void Log(List<KeyValuePair<string, string>> values, string screen, string analyticEvent, LogType logType);

        void LogError(string screen, Exception ex);

        void LogPageView(string screen);
    }
}
