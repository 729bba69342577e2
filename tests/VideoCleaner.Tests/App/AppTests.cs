/*
 * Tests the analytics path and two screens' logic without the Windows Runtime. The static
 * constructor points Application Insights' active configuration at a capturing channel. It also
 * registers the real provider and a recording one with the AnalyticsHandler singleton. Every test
 * then reads what those two shared objects captured. Because the captures are static and never
 * cleared, assertions that use Single on an event name fail if any other test logs that same name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Caliburn.Micro;
using Microsoft.ApplicationInsights.Channel;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.Extensibility;
using RenderEngine.Styles.Services;
using VideoCleaner.Analytics;
using VideoCleaner.Models;
using VideoCleaner.ViewModels;
using Xunit;

namespace VideoCleaner.Tests.App
{
    public class AppTests
    {
        /// <summary>
        /// Static, so it gathers telemetry from every test in the class and from the providers
        /// registered below.
        /// </summary>
        private static readonly CapturingChannel Channel = new CapturingChannel();
        private static readonly RecordingProvider Recorder = new RecordingProvider();

        /// <summary>
        /// Runs once, before the class's first test uses Channel or Recorder, so both providers are
        /// registered before any analytics call.
        /// </summary>
        static AppTests()
        {
            // AnalyticsProvider's TelemetryClient() sends through the active configuration: its channel is kept here.
            TelemetryConfiguration.Active.InstrumentationKey = "00000000-0000-0000-0000-000000000001";
            TelemetryConfiguration.Active.TelemetryChannel = Channel;
            // As App.OnLaunched registers it, next to a recording provider.
            AnalyticsHandler.Instance().AddAnalyticsProvider(new AnalyticsProvider());
            AnalyticsHandler.Instance().AddAnalyticsProvider(Recorder);
        }

        // AnalyticsLogic -> AnalyticsHandler -> every provider, Application Insights included.
        [Fact]
        public void AnalyticsReachEveryProvider()
        {
            // The same instance is checked by reference in both the recorder and the sent
            // ExceptionTelemetry, so the error must reach each provider as this object.
            var error = new InvalidOperationException("library");

            AnalyticsLogic.LogVersion("1.0.0.0", "1.1.0.0");
            AnalyticsLogic.LogError("App", error);

            // Takes the lock that RecordingProvider.Log takes when it appends, so a concurrent log
            // cannot change the list while it is enumerated.
            lock (Recorder.Events)
            {
                var logged = Recorder.Events.Single(e => e.Event == "Updated");
                Assert.Equal("FTU", logged.Screen);
                Assert.Equal(LogType.Domain, logged.Type);
                // Assert.Equal compares sequences in order, so the previous version must be logged
                // before the new one.
                Assert.Equal(new[] { "Previous Version=1.0.0.0", "New Version=1.1.0.0" }, logged.Values.Select(v => v.Key + "=" + v.Value));
            }
            lock (Recorder.Errors) Assert.Contains(Recorder.Errors, e => e.Screen == "App" && e.Error == error);

            // Items is a snapshot. Single throws if no "Updated" event was sent, or if more than
            // one was sent across all tests.
            var sent = Channel.Items.OfType<EventTelemetry>().Single(e => e.Name == "Updated");
            Assert.Equal("1.1.0.0", sent.Properties["New Version"]);
            Assert.Contains(Channel.Items.OfType<ExceptionTelemetry>(), e => e.Exception == error);
        }

        // Application Insights: events keep only keyed values; page views go out under the screen name.
        [Fact]
        public void ProviderDropsUnkeyedValuesAndTracksPageViews()
        {
            var provider = new AnalyticsProvider();

            // The pair with a null key should be absent from the sent event's Properties. The
            // assertion expects only Track=Submerged.
            provider.Log(new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>(null, "lost"), new KeyValuePair<string, string>("Track", "Submerged") },
                "Edit Media", "Edit Audio Test", LogType.User);
            provider.LogPageView("AboutViewTest");

            var sent = Channel.Items.OfType<EventTelemetry>().Single(e => e.Name == "Edit Audio Test");
            Assert.Equal(new[] { "Track=Submerged" }, sent.Properties.Select(p => p.Key + "=" + p.Value));
            Assert.Contains(Channel.Items.OfType<PageViewTelemetry>(), p => p.Name == "AboutViewTest");
        }

        // The save is logged with the adjustments as the sliders set them (-1..1), not cut to whole numbers.
        [Fact]
        public void SaveLogsAdjustmentsAsSliderValues()
        {
            // CleanerSettings' constructor reads Colors.Black (Windows Runtime); LogSave reads only the values set here.
            var settings = (CleanerSettings)RuntimeHelpers.GetUninitializedObject(typeof(CleanerSettings));
            // The slider value is these numbers divided by 100: -50 gives -0.5, 25 gives 0.25 and
            // 100 gives 1. The expected strings use ToString, so they follow the current culture's
            // decimal separator.
            settings.Exposure = -50;
            settings.Contrast = 25;
            settings.Saturation = 100;

            AnalyticsLogic.LogSave(settings, "Landscape_16x9", "LOW", "1.0", "10");

            Dictionary<string, string> values;
            lock (Recorder.Events) values = Recorder.Events.Single(e => e.Event == "Edit Save").Values.ToDictionary(v => v.Key, v => v.Value);
            Assert.Equal(new[] { (-0.5).ToString(), 0.25.ToString(), 1d.ToString() }, new[] { values["Exposure"], values["Contrast"], values["Saturation"] });
        }

        // The chooser shows App.Videos grouped by the day they were taken, newest first.
        [Fact]
        public void ChooserGroupsVideosByDayNewestFirst()
        {
            // Morning and evening share a day, and later falls a month after. Inserting them out
            // of order checks that the view model sorts rather than keeping the collection's
            // order.
            var morning = new MediaItem { DateCreated = new DateTimeOffset(new DateTime(2014, 5, 1, 9, 0, 0, DateTimeKind.Local)) };
            var evening = new MediaItem { DateCreated = new DateTimeOffset(new DateTime(2014, 5, 1, 21, 0, 0, DateTimeKind.Local)) };
            var later = new MediaItem { DateCreated = new DateTimeOffset(new DateTime(2014, 6, 2, 12, 0, 0, DateTimeKind.Local)) };
            // App.Videos is static, so this replaces the list for anything else that reads it.
            VideoCleaner.App.Videos = new BindableCollection<MediaItem> { morning, later, evening };

            // The constructor hooks the phone's Back button (Windows Runtime); Videos reads only App.Videos.
            var viewModel = (ChooseMediaViewModel)RuntimeHelpers.GetUninitializedObject(typeof(ChooseMediaViewModel));
            var groups = viewModel.Videos.ToList();

            Assert.Equal(2, groups.Count);
            Assert.Equal(new[] { later }, groups[0]);
            // Inside one day the order is newest first as well, so evening comes before morning.
            Assert.Equal(new[] { evening, morning }, groups[1]);
            Assert.NotEqual(groups[0].Key, groups[1].Key);
        }

        /// <summary>
        /// Keeps each call's arguments as given. The values list is stored by reference, not
        /// copied. Page views are ignored.
        /// </summary>
        private class RecordingProvider : IAnalyticsProvider
        {
            public readonly List<(List<KeyValuePair<string, string>> Values, string Screen, string Event, LogType Type)> Events = new List<(List<KeyValuePair<string, string>>, string, string, LogType)>();
            public readonly List<(string Screen, Exception Error)> Errors = new List<(string, Exception)>();

            public void Log(List<KeyValuePair<string, string>> values, string screen, string analyticEvent, LogType logType)
            {
                lock (Events) Events.Add((values, screen, analyticEvent, logType));
            }

            public void LogError(string screen, Exception ex)
            {
                lock (Errors) Errors.Add((screen, ex));
            }

            public void LogPageView(string screen)
            {
            }
        }

        /// <summary>
        /// Collects every item passed to Send instead of sending it. Flush and Dispose do nothing.
        /// </summary>
        private class CapturingChannel : ITelemetryChannel
        {
            private readonly List<ITelemetry> _items = new List<ITelemetry>();

            public IEnumerable<ITelemetry> Items
            {
                // Returns a copy made under the lock, so callers can run LINQ over it while Send
                // keeps adding.
                get { lock (_items) return _items.ToList(); }
            }

            public bool? DeveloperMode { get; set; }
            public string EndpointAddress { get; set; }

            public void Send(ITelemetry item)
            {
                lock (_items) _items.Add(item);
            }

            public void Flush()
            {
            }

            public void Dispose()
            {
            }
        }
    }
}
