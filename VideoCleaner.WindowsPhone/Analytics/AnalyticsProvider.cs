/*
 * Sends analytics to Application Insights through one TelemetryClient per provider. Value lists
 * become event properties, errors become exception telemetry and screens become page views. The
 * screen and LogType arguments are not sent for events or errors.
 */
using System;
using System.Collections.Generic;
using Microsoft.ApplicationInsights;

namespace VideoCleaner.Analytics
{
    public class AnalyticsProvider : IAnalyticsProvider
    {
        private TelemetryClient client;

        public AnalyticsProvider()
        {
            client = new TelemetryClient();
        }

        public void Log(List<KeyValuePair<string, string>> values, string screen, string analyticEvent, LogType logType)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            foreach (var pair in values)
            {
                // Null keys are skipped because a Dictionary rejects them; with duplicate keys,
                // the last value wins.
                if (pair.Key == null)
                    continue;
                dictionary[pair.Key] = pair.Value;
            }

            client.TrackEvent(analyticEvent, dictionary);
        }

        public void LogError(string screen, Exception ex)
        {
            client.TrackException(ex);
        }

        public void LogPageView(string screen)
        {
            client.TrackPageView(screen);
        }
    }
}
