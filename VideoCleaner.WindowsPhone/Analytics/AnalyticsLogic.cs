/*
 * Turns app events into named analytics records and hands them to the shared AnalyticsHandler,
 * which forwards them to its providers. Most public methods build a list of string key/value
 * pairs. They route it through LogDomain or LogUser, which differ only in the LogType tag sent
 * along with a screen label and an event name. Errors and page views skip that path and go
 * straight to the handler's LogError and LogPageView. Numbers are turned into text with ToString,
 * so decimals follow the current culture's formatting.
 */
using RenderEngine.Styles.Services;
using System;
using System.Collections.Generic;
using VideoCleaner.Controllers;
using VideoCleaner.Models;
using VideoCleaner.Utils;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace VideoCleaner.Analytics
{
    public static class AnalyticsLogic
    {
        /// <summary>
        /// This is looked up on every access rather than cached, so each call goes to whatever
        /// instance AnalyticsHandler.Instance returns at that moment.
        /// </summary>
        public static AnalyticsHandler Analytics
        {
            get
            {
                return AnalyticsHandler.Instance();
            }
        }

        public static void LogLaunch()
        {
            // An empty value list is sent, so only the FTU screen and the event name identify the
            // record.
            LogDomain(new List<KeyValuePair<string, string>>(), "FTU", "First Launch");
        }

        public static void LogActivationStart()
        {
            // Start and end records carry the same payload and differ only in their event name.
            var values = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string,string>("Version", VersionHelper.Version())
            };

            LogDomain(values, "Choose Media", "Activation Start");
        }

        public static void LogActivationEnd()
        {
            var values = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string,string>("Version", VersionHelper.Version())
            };

            LogDomain(values, "Choose Media", "Activation End");
        }

        public static void LogActivationCrash(string screen, Windows.UI.Xaml.UnhandledExceptionEventArgs e)
        {
            // Only the exception is forwarded; the other event arguments, such as the message and
            // the Handled flag, are dropped.
            LogError(screen, e.Exception);
        }

        public static void LogError(string screen, Exception ex)
        {
            Analytics.LogError(screen, ex);
        }

        public static void LogVersion(string previousVersion, string newVersion)
        {
            var values = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string,string>("Previous Version", previousVersion),
                new KeyValuePair<string,string>("New Version", newVersion)
            };

            // This uses the same FTU screen label as LogLaunch, so update and first-launch records
            // group together.
            LogDomain(values, "FTU", "Updated");
        }

        public static void LogVideoLibraryStart(int videosAtStart)
        {
            var values = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string,string>("Videos", videosAtStart.ToString())
            };

            // Library counts go through LogUser, while launch, activation and version records go
            // through LogDomain, so the two groups reach providers with different LogType tags.
            LogUser(values, "Choose Media", "Video Library Start");
        }

        public static void LogMusicLibraryStart(int musicsAtStart)
        {
            var values = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string,string>("Music", musicsAtStart.ToString())
            };

            LogUser(values, "Choose Media", "Music Library Start");
        }

        public static void LogVideoLibraryCurrent(int videos)
        {
            var values = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string,string>("Videos", videos.ToString())
            };

            LogUser(values, "Choose Media", "Video Library Current");
        }

        public static void LogMusicLibraryCurrent(int musics)
        {
            var values = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string,string>("Music", musics.ToString())
            };

            LogUser(values, "Choose Media", "Music Library Current");
        }

        /// <summary>
        /// Edit media
        /// </summary>
        #region

        public static void LogEditStart()
        {
            // Edit start, edit end and edit share start send no values, only an event name under
            // the Edit Media screen.
            LogEdit("Edit Start");
        }

        public static void LogEditEnd()
        {
            LogEdit("Edit End");
        }

        public static void LogEditShareStart()
        {
            LogEdit("Edit Share Start");
        }

        public static void LogEditShareEnd(string destination)
        {
            var values = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string,string>("Destination Name", destination)
            };

            // This has the same key as LogShareEnd but a different event name, so the two share
            // flows stay apart.
            LogUser(values, "Edit Media", "Edit Share End");
        }

        /// <summary>
        /// This helper sends an empty value list under Edit Media for the edit events that carry
        /// only a name.
        /// </summary>
        private static void LogEdit(string eventName)
        {
            LogUser(new List<KeyValuePair<string, string>>(), "Edit Media", eventName);
        }
        #endregion

        /// <summary>
        /// Domain-tagged records are used for app lifecycle events such as launch, activation and
        /// update.
        /// </summary>
        private static void LogDomain(List<KeyValuePair<string, string>> values, string screen, string analyticEvent)
        {
            Analytics.Log(values, screen, analyticEvent, LogType.Domain);
        }

        /// <summary>
        /// User-tagged records are used for actions taken in the library and edit screens.
        /// </summary>
        private static void LogUser(List<KeyValuePair<string, string>> values, string screen, string analyticEvent)
        {
            Analytics.Log(values, screen, analyticEvent, LogType.User);
        }

        internal static void LogEditFunction(DetailSlider slider)
        {
            // The key and the event name are both "Edit " followed by the capitalized text of the
            // slider's Tag, and the value is CurrentValue as text. Tag must be non-null, or the
            // ToString call throws.
            var values = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string,string>("Edit " + slider.Tag.ToString().Capitalize(), slider.CurrentValue.ToString())
            };

            LogUser(values, "Edit Media", "Edit " + slider.Tag.ToString().Capitalize());
        }

        internal static void LogEditFunction(string function, double value)
        {
            // This has the same shape as the slider overload, but the function name is used as
            // given, without capitalizing. For example, "Speed" with 1.5 gives the key and event
            // "Edit Speed" and the value "1.5" in a culture that uses a dot as the decimal
            // separator.
            var values = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string,string>("Edit " + function, value.ToString())
            };

            LogUser(values, "Edit Media", "Edit " + function);
        }

        internal static void LogEditFilter(FilterItem SelectedFilter)
        {
            // Only the filter's name is logged; SelectedFilter and its Filter must both be
            // non-null.
            var values = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string,string>("Effect", SelectedFilter.Filter.Name)
            };

            LogUser(values, "Edit Media", "Edit Effect");
        }

        public static void LogMusicSelection(AudioItem selectedAudioTrack)
        {
            // These are the same four keys that LogSave appends when an audio track is selected.
            // StorageFile must be non-null to read its Name.
            var values = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string,string>("Artist", selectedAudioTrack.Artist),
                new KeyValuePair<string, string>("Album", selectedAudioTrack.Album),
                new KeyValuePair<string, string>("Track", selectedAudioTrack.Title),
                new KeyValuePair<string, string>("Filename", selectedAudioTrack.StorageFile.Name)
            };

            LogUser(values, "Edit Media", "Edit Audio");
        }

        public static void LogTrim(double start, double end)
        {
            // A zero or negative bound counts as untrimmed and is left out. For example, start 0
            // and end 12.5 send only End; if both are 0, nothing is logged at all.
            var values = new List<KeyValuePair<string, string>>();

            if (start > 0)
            {
                values.Add(new KeyValuePair<string, string>("Start", start.ToString()));
            }

            if (end > 0)
            {
                values.Add(new KeyValuePair<string, string>("End", end.ToString()));
            }

            if (values.Count > 0)
            {
                LogUser(values, "Edit Media", "Edit Trim");
            }
        }

        public static void LogSave(CleanerSettings cleanerSettings, string aspect, string format, string filesize,
            string length)
        {
            // Exposure, Contrast and Saturation are divided by 100 before logging, so a stored 150
            // is sent as "1.5". The trim and audio start points are sent as total seconds.
            var values = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string>("Trim start", cleanerSettings.VideoInPoint.TotalSeconds.ToString()),
                new KeyValuePair<string, string>("Trim end", cleanerSettings.VideoOutPoint.TotalSeconds.ToString()),
                new KeyValuePair<string, string>("Speed", cleanerSettings.VideoSpeed.ToString()),
                new KeyValuePair<string, string>("Exposure", (cleanerSettings.Exposure / 100d).ToString()),
                new KeyValuePair<string, string>("Contrast", (cleanerSettings.Contrast / 100d).ToString()),
                new KeyValuePair<string, string>("Saturation", (cleanerSettings.Saturation / 100d).ToString()),
                new KeyValuePair<string, string>("Rotate", cleanerSettings.Rotation.ToString()),
                new KeyValuePair<string, string>("Mirror", cleanerSettings.MirrorHorizontal.ToString()),
                new KeyValuePair<string, string>("Flip", cleanerSettings.MirrorVertical.ToString()),
                new KeyValuePair<string, string>("Video Volume", cleanerSettings.Volume.ToString()),
                new KeyValuePair<string, string>("Audio Volume", cleanerSettings.AudioTrackVolume.ToString()),
                new KeyValuePair<string, string>("Audio Start Point", cleanerSettings.AudioTrackInPoint.TotalSeconds.ToString()),
                new KeyValuePair<string, string>("Aspect", aspect),
                new KeyValuePair<string, string>("Format", format),
                new KeyValuePair<string, string>("Filesize", filesize),
                new KeyValuePair<string, string>("Length", length)
            };

            // Filter is optional, so its key appears only when a filter is set.
            if (cleanerSettings.Filter != null)
            {
                values.Add(new KeyValuePair<string, string>("Filter", cleanerSettings.Filter.Name));
            }

            // Audio details come from the app-wide selected track, not from cleanerSettings.
            var audioTrack = App.SelectedAudioTrack;

            if (audioTrack != null)
            {
                values.Add(new KeyValuePair<string, string>("Artist", audioTrack.Artist));
                values.Add(new KeyValuePair<string, string>("Album", audioTrack.Album));
                values.Add(new KeyValuePair<string, string>("Track", audioTrack.Title));
                values.Add(new KeyValuePair<string, string>("Filename", audioTrack.StorageFile.Name));
            }

            LogUser(values, "Edit Media", "Edit Save");
        }

        public static void LogShareStart()
        {
            // Share Start and Share End mirror the Edit Share pair under the same screen but with
            // different event names.
            LogUser(new List<KeyValuePair<string, string>>(), "Edit Media", "Share Start");
        }

        public static void LogShareEnd(string applicationName)
        {
            var values = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string,string>("Destination Name", applicationName)
            };

            LogUser(values, "Edit Media", "Share End");
        }

        public static void Log4KVideo()
        {
            LogUser(new List<KeyValuePair<string, string>>(), "Edit Media", "4KVideo Edit");
        }

        internal static void LogPageView()
        {
            // The name reflects whatever page the root frame shows at the moment of the call, not
            // a value passed in.
            var screenName = GetScreenName();
            Analytics.LogPageView(screenName);
        }

        private static string GetScreenName()
        {
            // This is the fallback when there is no window, the window content is not a Frame, or
            // the frame has no page yet.
            String screen = "StartupScreen";
            if (Window.Current != null)
            {
                Frame rootFrame = Window.Current.Content as Frame;

                if (rootFrame != null && rootFrame.CurrentSourcePageType != null)
                {
                    // The page type's short class name is used, without its namespace.
                    return rootFrame.CurrentSourcePageType.Name;
                }
            }

            return screen;
        }
    }
}
