/*
 * Kind passed to IAnalyticsProvider.Log to classify each logged event.
 */
namespace VideoCleaner.Analytics
{
    public enum LogType
    {
        Domain,
        User
    }
}
