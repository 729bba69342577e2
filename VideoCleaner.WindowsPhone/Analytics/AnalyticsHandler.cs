/*
 * Fans analytics calls out to every registered provider through one lazily created shared
 * instance. Providers added with AddAnalyticsProvider receive each Log, LogError and LogPageView
 * call in the order they were added. With no providers registered, every call does nothing.
 */
using System;
using System.Collections.Generic;

namespace VideoCleaner.Analytics
{
    public class AnalyticsHandler
    {
        /// <summary>
        /// Duplicates are not filtered, so a provider added twice receives each call twice.
        /// </summary>
        private List<IAnalyticsProvider> providers = new List<IAnalyticsProvider>();
        private static AnalyticsHandler handler;

        public static AnalyticsHandler Instance()
        {
            if (handler == null)
            {
                handler = new AnalyticsHandler();
            }
            return handler;
        }

        public void AddAnalyticsProvider(IAnalyticsProvider provider)
        {
            providers.Add(provider);
        }

        internal void Log(List<KeyValuePair<string, string>> values, string screen, string analyticEvent, LogType logType)
        {
            foreach (var provider in providers)
            {
                provider.Log(values, screen, analyticEvent, logType);
            }
        }

        internal void LogError(string screen, Exception ex)
        {
            foreach (var provider in providers)
            {
                provider.LogError(screen, ex);
            }
        }

        internal void LogPageView(string screen)
        {
            foreach (var provider in providers)
            {
                provider.LogPageView(screen);
            }
        }
    }
}
