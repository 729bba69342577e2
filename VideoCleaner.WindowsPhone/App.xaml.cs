/*
 * Hosts the app on Caliburn.Micro: Configure builds the IoC container that GetInstance,
 * GetAllInstances and BuildUp resolve through, and OnLaunched shows an extended splash view while
 * LoadVideos fills the static Videos and Music collections in the background. Those statics, with
 * MaxResolution, NumberOfVideos and SelectedAudioTrack, are app-wide state that other code reads
 * directly. Because LoadVideos and UpdateVideos are async void and not awaited, readers should
 * wait for the VideosLoaded event before trusting the collections. Once the splash rotation ends,
 * version and first-launch bookkeeping runs and ChooseMediaView becomes the root view.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Activation;
using Windows.Foundation.Collections;
using Windows.Storage;
using Windows.Storage.FileProperties;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;
using Caliburn.Micro;
using VideoCleaner.Analytics;
using VideoCleaner.Models;
using VideoCleaner.Utils;
using VideoCleaner.ViewModels;
using VideoCleaner.Views;
using Windows.System.Display;
using Brirobex_Inuit_Media_WindowsPhone;
using RenderEngine;
using RenderEngine.Media;

namespace VideoCleaner
{
    /// <summary>
    /// Provides application-specific behavior to supplement the default Application class.
    /// </summary>
    public sealed partial class App : CaliburnApplication
    {
        /// <summary>
        /// Created in Configure; the resolve and build-up overrides below use it and assume
        /// Configure has already run.
        /// </summary>
        private WinRTContainer _container;

        /// <summary>
        /// Released in OnSuspending when set; nothing in this class creates it.
        /// </summary>
        public static DisplayRequest _displayRequest;


        /// <summary>
        /// Raised once video loading finishes, by LoadVideos after music is loaded too, and by
        /// UpdateVideos after a video-only refresh.
        /// </summary>
        public static event EventHandler VideosLoaded;

        public static Models.MediaItem Video { get; set; }


        /// <summary>
        /// Initializes the singleton application object.  This is the first line of authored code
        /// executed, and as such is the logical equivalent of main() or WinMain().
        /// </summary>
        public App()
        {
            InitializeComponent();
        }

        public static ObservableCollection<AudioItem> Music { get; set; }
        /// <summary>
        /// Set during LoadVideos: a fixed 4096x2160 on high-memory devices, otherwise the camera's
        /// maximum video resolution reported by the render engine.
        /// </summary>
        public static RenderEngine.Media.Size MaxResolution;

        protected override void OnWindowCreated(WindowCreatedEventArgs args)
        {
            base.OnWindowCreated(args);
        }

        /// <summary>
        /// Adds the one audio track bundled with the package, with Id 0; a failure is logged and
        /// leaves Music without it.
        /// </summary>
        private static async Task LoadPackageMusic()
        {
            try
            {

                var uri = new Uri("ms-appx:///Resources/Music/Submerged.mp3");
                var musicFile = await StorageFile.GetFileFromApplicationUriAsync(uri);

                var musicProperties = await musicFile.Properties.GetMusicPropertiesAsync();
                ParseMusicInformation(musicProperties, musicFile, 0);
            }
            catch (Exception genericEx)
            {
                AnalyticsLogic.LogError("App", genericEx);
            }
        }

        /// <summary>
        /// Empty artist, title or album metadata is replaced with the literal "Unkown", and
        /// ListName joins title and artist, e.g. "Submerged - Unkown" when the artist is blank.
        /// Music must already exist.
        /// </summary>
        private static void ParseMusicInformation(MusicProperties musicProperties, StorageFile musicFile, int id)
        {
            var audioItem = new AudioItem
            {
                StorageFile = musicFile,
                Artist = musicProperties.Artist == "" ? "Unkown" : musicProperties.Artist,
                Title = musicProperties.Title == "" ? "Unkown" : musicProperties.Title,
                Album = musicProperties.Album == "" ? "Unkown" : musicProperties.Album,
                Duration = musicProperties.Duration,
                Id = id
            };
            audioItem.ListName = audioItem.Title + " - " + audioItem.Artist;
            Music.Add(audioItem);
        }

        /// <summary>
        /// Refreshes only the videos and assigns a new collection, so bindings to the old instance
        /// must re-read Videos when VideosLoaded fires; Music is left untouched.
        /// </summary>
        public static async void UpdateVideos()
        {
            Videos = await GetVideos();
            VideosLoaded?.Invoke(Application.Current, EventArgs.Empty);

        }

        /// <summary>
        /// Builds a fresh collection from the device video list; both native lists are disposed
        /// when enumeration ends.
        /// </summary>
        private static async Task<BindableCollection<Models.MediaItem>> GetVideos()
        {
            var bindableCollection = new BindableCollection<Models.MediaItem>();

            using (var media = new Media())
            using (MediaList mediaList = media.GetVideoList())
            {
                int i = 0;
                foreach (Brirobex_Inuit_Media_WindowsPhone.MediaItem video in mediaList)
                {


                    // Any exception while reading one video's properties skips that video and logs
                    // it, so the result may be shorter than the device list.
                    try
                    {
                        var videoWidth = video.Width;
                        var videoHeight = video.Height;
                        // Missing width or height becomes 0, and the duration in milliseconds
                        // becomes End.
                        bindableCollection.Add(new Models.MediaItem
                        {
                            Video = video,
                            DateCreated = (DateTimeOffset)video.DateCreated,
                            Width = (uint)(videoWidth.HasValue ? videoWidth.Value : 0),
                            Height = (uint)(videoHeight.HasValue ? videoHeight.Value : 0),                            
                            End = TimeSpan.FromMilliseconds((double)video.DurationInMilisec),

                        });
                        i++;
                    }
                    catch (Exception ex)
                    {
                        AnalyticsLogic.LogError("App", ex);
                    }
                }
                // Counts only videos that were added: five videos with one failing give 4.
                NumberOfVideos = i;
            }
            return bindableCollection;
        }

        public static int NumberOfVideos { get; set; }

        public static BindableCollection<Models.MediaItem> Videos { get; set; }

        /// <summary>
        /// Set up application
        /// </summary>
        private async void LoadVideos()
        {
            // Empty collections are assigned first so code reading Videos or Music before loading
            // completes sees empty lists rather than null.
            Videos = new BindableCollection<Models.MediaItem>();
            Music = new ObservableCollection<AudioItem>();

            await RenderEngineService.Instance.InitializeAsync();
            if (RenderEngineService.Instance.IsHighMemoryDevice)
            {
                MaxResolution = new RenderEngine.Media.Size() { Width = 4096, Height = 2160 };
            }
            else
            {
                MaxResolution = RenderEngineService.Instance.MaxCameraVideoResolution;
            }

            // Videos are loaded before music, and the bundled track goes in before album audio so
            // it is first in Music.
            Videos = await GetVideos();
            await LoadPackageMusic();

            using (var media = new Media())
            using (var albumList = media.GetAlbumList())
            {
                // Album audio Ids start at 3 and rise by one per track in the finally block, so a
                // track that fails to load still uses up an Id: two tracks with the second failing
                // take 3 and 4, and the next track gets 5.
                int i = 3;
                foreach (var album in albumList)
                {
                    var list = album.GetAlbumAudio();
                    for (int k = 0; k < list.Count; k++)
                    {
                        try
                        {
                            var audio = new AudioItem();
                            audio.StorageFile = await StorageFile.GetFileFromPathAsync(list[k].FilePath);
                            // A name equal to the fixed string compared here is replaced with a
                            // fallback label; other names are kept as read.
                            audio.Title = (list[k].Name == "                {09316835-3188-481c-a359-0f8d2a937ac8}") ? "Unkown" : list[k].Name;
                            audio.Artist = (list[k].Artist == "                {09316835-3188-481c-a359-0f8d2a937ac8}") ? "Unkown" : list[k].Artist;
                            audio.Album = (album.Name == "                {09316835-3188-481c-a359-0f8d2a937ac8}") ? "Unknown" : album.Name;
                            audio.Duration = TimeSpan.FromMilliseconds((double)list[k].DurationInMilisec);
                            audio.Id = i;
                            audio.ListName = audio.Title + " - " + audio.Artist;
                            Music.Add(audio);
                        }
                        catch (Exception ex)
                        {
                            AnalyticsLogic.LogError("App", ex);
                        }
                        finally
                        {
                            i++;
                        }
                    }
                }
            }
            // Raised only after both videos and music are loaded.
            VideosLoaded?.Invoke(this, EventArgs.Empty);
            // Whether the FirstVideoSelected setting exists decides between the "start" and
            // "current" library-size analytics calls.
            if (ApplicationData.Current.LocalSettings.Values["FirstVideoSelected"] == null)
            {
                AnalyticsLogic.LogVideoLibraryStart(Videos.Count);
                AnalyticsLogic.LogMusicLibraryStart(Music.Count);
            }
            else
            {
                AnalyticsLogic.LogVideoLibraryCurrent(Videos.Count);
                AnalyticsLogic.LogMusicLibraryCurrent(Music.Count);
            }

        }

        public static AudioItem SelectedAudioTrack { get; set; }

        /// <summary>
        /// Implement IoC and Caliburn.Micro
        /// </summary>
        protected override void Configure()
        {
           // Lets action messages in views take $clickeditem as an argument, passing the
           // ClickedItem of the ItemClickEventArgs.
           MessageBinder.SpecialValues.Add("$clickeditem", context => ((ItemClickEventArgs)context.EventArgs).ClickedItem);

            _container = new WinRTContainer();

            _container.RegisterWinRTServices();

            // PerRequest gives each resolution a new view model instance.
            _container.PerRequest<ChooseMediaViewModel>();
            _container.PerRequest<EditMediaViewModel>();
            _container.PerRequest<AboutViewModel>();
        }

        /// <summary>
        /// Prepare our app
        /// </summary>
        /// <param name="rootFrame"></param>
        protected override void PrepareViewFirst(Frame rootFrame)
        {
            _container.RegisterNavigationService(rootFrame);
        }

        protected override void OnUnhandledException(object sender, Windows.UI.Xaml.UnhandledExceptionEventArgs e)
        {
            // Exceptions whose message contains this text are marked handled so the app keeps
            // running; every exception is still logged and passed to the base handler.
            if (e.Message != null && e.Message.Contains("No target found for method BottomIconButtonTapped"))
            {
                e.Handled = true;
            }
            AnalyticsLogic.LogActivationCrash(sender.ToString(), e);
            base.OnUnhandledException(sender, e);
        }

        private bool isLaunched;
        /// <summary>
        /// Handle on launch of app
        /// </summary>
        /// <param name="args"></param>
        protected override void OnLaunched(LaunchActivatedEventArgs args)
        {
            // Runs on every launch, even when the block below is skipped, so a later launch
            // reloads and replaces Videos and Music.
            LoadVideos();
            //Hook up events only once per apps life 
            if (!isLaunched)
            {
                // Crash reporting, analytics and the splash view are set up only on the first
                // launch in the process, guarded by isLaunched.
                Brirobex.Inuit.Tumivut.Portable.CrashManager.Init("VideoCleaner");
                AnalyticsHandler.Instance().AddAnalyticsProvider(new AnalyticsProvider());
                isLaunched = true;
                ExtendedSplashView splashView = new ExtendedSplashView();

                splashView.PictureLoadedHandler += PictureLoadedHandler;
                splashView.RotationDoneHandler += RotationDoneHandler;

                // The window is activated later, by PictureLoadedHandler, once the splash picture
                // has loaded.
                Window.Current.Content = splashView;
            }
        }

        /// <summary>
        /// On the first run the current version is stored, so nothing is logged; on later runs a
        /// stored version that differs from the current one is logged as an upgrade and then
        /// overwritten.
        /// </summary>
        private static void HandleUpdate()
        {
            if (ApplicationData.Current.LocalSettings.Values["VERSION"] == null)
            {
                ApplicationData.Current.LocalSettings.Values["VERSION"] = VersionHelper.Version();
            }
            if ((string)ApplicationData.Current.LocalSettings.Values["VERSION"] != VersionHelper.Version())
            {
                AnalyticsLogic.LogVersion(ApplicationData.Current.LocalSettings.Values["VERSION"].ToString(), VersionHelper.Version());
                ApplicationData.Current.LocalSettings.Values["VERSION"] = VersionHelper.Version(); 
            }
        }

        protected override void OnSuspending(object sender, SuspendingEventArgs e)
        {
            if (_displayRequest != null)
            {
                // Any exception from the release is ignored so suspension still reaches the base
                // handler.
                try
                {
                    _displayRequest.RequestRelease();
                }
                catch (Exception)
                {
                }
            }
            base.OnSuspending(sender, e);
        }

        private void PictureLoadedHandler(object sender, EventArgs eventArgs)
        {
            Window.Current.Activate();
        }

        private void RotationDoneHandler(object sender, System.EventArgs eventArgs)
        {
            // Runs when the splash rotation ends: version check, a launch event logged only on the
            // first run ever (the FTU flag is then stored), then ChooseMediaView is shown as the
            // root view.
            HandleUpdate();
            //Analytics  
            if (ApplicationData.Current.LocalSettings.Values["FTU"] == null)
            {
                ApplicationData.Current.LocalSettings.Values["FTU"] = true;
                AnalyticsLogic.LogLaunch();
            }

            DisplayRootView<ChooseMediaView>();
        }

        /// <summary>
        /// Caliburn.Micro resolves view models and services through these overrides, all delegating
        /// to the container.
        /// </summary>
        protected override object GetInstance(Type service, string key)
        {
            return _container.GetInstance(service, key);
        }

        protected override IEnumerable<object> GetAllInstances(Type service)
        {
            return _container.GetAllInstances(service);
        }

        protected override void BuildUp(object instance)
        {
            _container.BuildUp(instance);
        }
    }
}
