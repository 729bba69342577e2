/*
 * Drives the video edit page. It loads filter categories and builds a preview thumbnail for each
 * filter from the video's still image. It also wires the crop rectangle's pinch and pan gestures
 * and hands each bottom-bar button tap to helper services (sliders, thumbnail list, taps, reset),
 * which share one UndoService and the preview service. Aspect edits are previewed on an overlay
 * rectangle and reach the preview only when AspectChangeDone commits them. A render copies the
 * current edit values into a new RenderingService and hides the preview; on completion it shows a
 * share or error dialog, and RenderDone restores the preview. A single _messagePopup field holds
 * the current dialog, which the back button and the dialog callbacks close.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using Caliburn.Micro;
using RenderEngine.Media;
using RenderEngine.Styles.Common;
using RenderEngine.Styles.Services;
using VideoCleaner.Analytics;
using VideoCleaner.Controllers;
using VideoCleaner.Models;
using VideoCleaner.Services;
using VideoCleaner.Utils;
using VideoCleaner.Utils.Enums;
using VideoCleaner.Views;
using Windows.ApplicationModel;
using Windows.ApplicationModel.DataTransfer;
using Windows.ApplicationModel.Resources;
using Windows.Phone.UI.Input;
using Windows.Storage;
using Windows.System.Display;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Navigation;
using Windows.UI.Xaml.Shapes;
using Image = Windows.UI.Xaml.Controls.Image;

namespace VideoCleaner.ViewModels
{
    /// <summary>
    /// View model for the edit media page.
    /// </summary>
    public class EditMediaViewModel : Screen
    {
        #region variables

        /// <summary>
        /// Public and never assigned in this class, yet OnViewLoaded, GenerateThumbnails and most
        /// handlers dereference it, so it must be set before the view loads.
        /// </summary>
        public Controllers.VideoPlayer PreviewVideoPlayer;
        /// <summary>
        /// Filled by GenerateThumbnails after an async fetch, so it can still be null when
        /// OnViewLoaded passes it to ThumbnailListService; GenerateThumbnails then pushes the
        /// finished array through UpdateFilters.
        /// </summary>
        private FilterCategoryItem[] FilterCategories;

        /// <summary>
        /// The music sample being auditioned through PlayPause; it is stopped when another sample
        /// is picked or when HideMusicPopup runs.
        /// </summary>
        private MusicListItem musicPlayback;
        /// <summary>
        /// Preview pipeline that receives every live adjustment, crop and audio change; this class
        /// reads it but never assigns it.
        /// </summary>
        public StreamingPreviewService PreviewService;
        /// <summary>
        /// The one dialog currently tracked. Each show method replaces it, and the back handler and
        /// dialog callbacks close whichever popup it holds at that moment.
        /// </summary>
        private Popup _messagePopup;
        /// <summary>
        /// The latest successful render output; DataTransferManagerOnDataRequested shares this
        /// file.
        /// </summary>
        private IStorageFile outputFile;
        /// <summary>
        /// Found on the first MUSIC tap and reused after that; it stays null until then.
        /// </summary>
        private PopUpMusicList musicPopup;
        /// <summary>
        /// Offset of the crop rectangle, attached in OnViewLoaded. RectManipulationDelta moves it,
        /// UpdateLocation clamps it, and MakeAspectChangesToVideoPlayer adds it to the crop offset.
        /// </summary>
        private TranslateTransform recTransform;
        /// <summary>
        /// Preview panel bounds used to clamp the rectangle; a maxWidth of 0 means they have not
        /// been captured yet, which UpdateLocation checks.
        /// </summary>
        private int maxWidth;
        private int maxHeight;
        /// <summary>
        /// Unscaled rectangle size from AspectPreview. UpdateLocation multiplies this base by
        /// _scale, so repeated pinches do not compound on an already scaled size.
        /// </summary>
        private double rectWidth;
        private double rectHeight;
        private readonly INavigationService _navigationService;
        private int _rotationBeforeRender;
        /// <summary>
        /// Pan and scale captured by StartRendering so that EnableValuesBack can put the preview
        /// back after the render.
        /// </summary>
        private int _translationXBeforeRender;
        private int _translationYBeforeRender;
        private double _scaleBeforeRender;

        #endregion

        #region properties

        private MediaItem _mediaItem;

        public MediaItem MediaItem
        {
            get { return _mediaItem; }
            set
            {
                if (_mediaItem == value) return;
                _mediaItem = value;
                NotifyOfPropertyChange(() => MediaItem);
            }
        }

        private StorageFile _videoStorageFile;

        public StorageFile VideoStorageFile
        {
            get { return _videoStorageFile; }
            set
            {
                if (_videoStorageFile == value) return;
                _videoStorageFile = value;
                NotifyOfPropertyChange(() => VideoStorageFile);
            }
        }

        private VideoProperties _videoProperties;

        public VideoProperties VideoProperties
        {
            get { return _videoProperties; }
            set
            {
                if (_videoProperties == value) return;
                _videoProperties = value;
                NotifyOfPropertyChange(() => VideoProperties);
            }
        }

        private ProgressItem _renderingProgress;

        public ProgressItem RenderingProgress
        {
            get { return _renderingProgress; }
            set
            {
                if (_renderingProgress == value) return;
                _renderingProgress = value;
                // CancelVisibility and UndoVisibility both read RenderingProgress, so both are
                // raised again when it is replaced.
                NotifyOfPropertyChange(() => CancelVisibility);
                NotifyOfPropertyChange(() => UndoVisibility);
                NotifyOfPropertyChange(() => RenderingProgress);
            }
        }

        /// <summary>
        /// Shows the cancel button only during an active render. StartRendering sets
        /// ProgressOpacity to 0.2 and RenderDone sets it back to 1, so Rendering plus 0.2 marks a
        /// render in progress.
        /// </summary>
        public Visibility CancelVisibility
        {
            get
            {
                if (!Rendering)
                    return Visibility.Collapsed;
                if (RenderingProgress.ProgressOpacity == 0.2)
                    return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Exact complement of CancelVisibility: undo is hidden only while a render is running.
        /// </summary>
        public Visibility UndoVisibility
        {
            get
            {
                if (!Rendering)
                    return Visibility.Visible;
                if (RenderingProgress.ProgressOpacity == 0.2)
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// AspectPreview writes all three aspect flags together, so after it runs exactly one of
        /// Aspect16, Aspect9 and Square is true.
        /// </summary>
        private bool _aspect16;

        public bool Aspect16
        {
            get { return _aspect16; }
            set
            {
                if (_aspect16 == value) return;
                _aspect16 = value;
                NotifyOfPropertyChange(() => Aspect16);
            }
        }

        private bool _aspect9;

        public bool Aspect9
        {
            get { return _aspect9; }
            set
            {
                if (_aspect9 == value) return;
                _aspect9 = value;
                NotifyOfPropertyChange(() => Aspect9);
            }
        }

        private bool _square;

        public bool Square
        {
            get { return _square; }
            set
            {
                if (_square == value) return;
                _square = value;
                NotifyOfPropertyChange(() => Square);
            }
        }

        private double _volumeValue;

        public double VolumeValue
        {
            get { return _volumeValue; }
            set
            {
                if (_volumeValue == value) return;
                _volumeValue = value;
                NotifyOfPropertyChange(() => VolumeValue);
            }
        }

        private bool _muted;

        public bool Muted
        {
            get { return _muted; }
            set
            {
                if (_muted == value) return;
                _muted = value;
                NotifyOfPropertyChange(() => Muted);
            }
        }

        /// <summary>
        /// This method toggle's the mute condition.
        /// </summary>
        public void MuteTapped()
        {
            // Mute is ignored without a preview pipeline or while Rendering is set, which covers
            // both a render and the requirements dialog.
            if (PreviewService == null)
            {
                return;
            }

            if (Rendering)
            {
                return;
            }

            Muted = !Muted;

            PreviewService.Mute(Muted);
        }

        private string _audioTrackName;

        public string AudioTrackName
        {
            get { return _audioTrackName; }
            set
            {
                if (String.Equals(_audioTrackName, value, StringComparison.Ordinal)) return;
                _audioTrackName = value;
                NotifyOfPropertyChange(() => AudioTrackName);
            }
        }

        private bool _musicEnabled;

        public bool MusicEnabled
        {
            get { return _musicEnabled; }
            set
            {
                if (_musicEnabled == value) return;
                _musicEnabled = value;
                // MusicOptions is derived from this flag, so it is raised as well.
                NotifyOfPropertyChange(() => MusicOptions);
                NotifyOfPropertyChange(() => MusicEnabled);
            }
        }

        public Visibility MusicOptions
        {
            get
            {
                // The music options show only while a track is selected.
                if (!MusicEnabled)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        public void UndoTapped()
        {
            // Steps back through entries that AddUndo calls recorded, such as those in the music
            // selection handlers below.
            UndoService.Undo();
        }

        private Grid _renderPreviewGrid;

        public Grid RenderPreviewGrid
        {
            get { return _renderPreviewGrid; }
            set
            {
                if (_renderPreviewGrid == value) return;
                _renderPreviewGrid = value;
                NotifyOfPropertyChange(() => RenderPreviewGrid);
            }
        }

        private Grid _aspectGridPreview;

        public Grid AspectGridPreview
        {
            get { return _aspectGridPreview; }
            set
            {
                if (_aspectGridPreview == value) return;
                _aspectGridPreview = value;
                NotifyOfPropertyChange(() => AspectGridPreview);
            }
        }

        private Sliders _sliders;

        public Sliders Sliders
        {
            get { return _sliders; }
            set
            {
                if (_sliders == value) return;
                _sliders = value;
                NotifyOfPropertyChange(() => Sliders);
            }
        }

        private BottomBarService _bottomBar;

        public BottomBarService BottomBar
        {
            get { return _bottomBar; }
            set
            {
                if (_bottomBar == value) return;
                _bottomBar = value;
                NotifyOfPropertyChange(() => BottomBar);
            }
        }

        private ThumbnailListService _thumbnailList;

        public ThumbnailListService ThumbnailList
        {
            get { return _thumbnailList; }
            set
            {
                if (_thumbnailList == value) return;
                _thumbnailList = value;
                NotifyOfPropertyChange(() => ThumbnailList);
            }
        }

        private EditMediaView _control;

        public EditMediaView Control
        {
            get { return _control; }
            set
            {
                if (_control == value) return;
                _control = value;
                NotifyOfPropertyChange(() => Control);
            }
        }

        private ResetService _resetService;

        public ResetService ResetService
        {
            get { return _resetService; }
            set
            {
                if (_resetService == value) return;
                _resetService = value;
                NotifyOfPropertyChange(() => ResetService);
            }
        }

        private UndoService _undoService;

        public UndoService UndoService
        {
            get { return _undoService; }
            set
            {
                if (_undoService == value) return;
                _undoService = value;
                NotifyOfPropertyChange(() => UndoService);
            }
        }

        private TapService _tapService;

        public TapService TapService
        {
            get { return _tapService; }
            set
            {
                if (_tapService == value) return;
                _tapService = value;
                NotifyOfPropertyChange(() => TapService);
            }
        }

        private RenderingService _renderingService;

        public RenderingService RenderingService
        {
            get { return _renderingService; }
            set
            {
                if (_renderingService == value) return;
                _renderingService = value;
                NotifyOfPropertyChange(() => RenderingService);
            }
        }

        private bool _aspectUpdate;

        /// <summary>
        /// True while the crop rectangle is shown and its change is not yet applied; AspectPreview
        /// sets it and AspectChangeDone clears it.
        /// </summary>
        public bool AspectUpdate
        {
            get { return _aspectUpdate; }
            set
            {
                if (_aspectUpdate == value) return;
                _aspectUpdate = value;
                NotifyOfPropertyChange(() => AspectUpdate);
            }
        }

        private bool _rendering;

        /// <summary>
        /// Private busy flag. It is set during a render and also while the missing-requirements
        /// dialog is open, so ButtonTapped and MuteTapped ignore input; the cancel and undo
        /// visibilities depend on it.
        /// </summary>
        private bool Rendering
        {
            get { return _rendering; }
            set
            {
                if (_rendering == value) return;
                _rendering = value;
                NotifyOfPropertyChange(() => CancelVisibility);
                NotifyOfPropertyChange(() => UndoVisibility);
                NotifyOfPropertyChange(() => Rendering);
            }
        }

        #endregion

        public EditMediaViewModel(INavigationService navigationService)
        {
            // _scale starts at 1 so the first crop rectangle is drawn at full size.
            _scale = 1;
            _navigationService = navigationService;
            // Unhooked again in _navigationService_Navigating, so this page stops reacting after
            // navigation away.
            _navigationService.Navigating += _navigationService_Navigating;

            VolumeValue = 100;

            MediaItem = App.Video;

            // MediaItem must be set before this call because GenerateThumbnails reads
            // MediaItem.File. As async void, it returns at its first await, and the rest runs
            // later, possibly after the view has loaded.
            GenerateThumbnails();

            RenderingProgress = new Models.ProgressItem();
            Square = false;

            recTransform = new TranslateTransform();

            // Also removed in _navigationService_Navigating.
            HardwareButtons.BackPressed += HardwareBackPressed;
        }

        private double _scale;

        #region methods

        /// <summary>
        /// Method Handle the hardware back button press.
        /// Close any open popup's and display a confirmation
        /// dialog if changes have been made to the image.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HardwareBackPressed(object sender, BackPressedEventArgs e)
        {
            // Checks run in a fixed order: an open dialog is closed first, then the undo popup,
            // then an active render asks to cancel, and only then is leaving the page considered.
            if (_messagePopup != null && _messagePopup.IsOpen)
            {
                var tag = _messagePopup.Tag as string;
                // The share dialog and the render error dialog both carry this tag, so backing out
                // of either also runs RenderDone through CancelTapped.
                if (tag == "share_or_cancel_completed_rendering")
                {
                    CancelTapped(null, null);
                }
                else if (_messagePopup.Child is MissingRequirementsDialog)
                {
                    // MissingRequirementDialogShow set Rendering to true, so closing that dialog
                    // with back must clear it.
                    Rendering = false;
                }

                _messagePopup.IsOpen = false;
                e.Handled = true;
                return;
            }

            if (UndoService != null)
            {
                // HidePopup returning true means an undo popup was closed, and that press is
                // consumed.
                if (UndoService.HidePopup())
                {
                    Rendering = false;
                    e.Handled = true;
                    return;
                }
            }

            // Opacity 0.2 marks an active render, so back asks for confirmation instead of
            // leaving.
            if (Rendering && RenderingProgress.ProgressOpacity == 0.2)
            {
                StartCanceling();
                e.Handled = true;
                return;
            }

            // Any slider or filter change, trim, chosen aspect, tap transform or selected music
            // counts as an edit worth confirming; the checks short-circuit left to right.
            bool hasChanges = Sliders.HasChanges()
                              || ThumbnailList.HasChanges()
                              || PreviewVideoPlayer.Trimmed
                              || Aspect16
                              || Aspect9
                              || Square
                              || TapService.HasChanges()
                              || MusicEnabled;

            if (hasChanges)
            {
                var message = new StartOverDialog();

                message.cancelTapped += (o, args) =>
                {
                    _messagePopup.IsOpen = false;
                };

                message.yesTapped += (o, args) =>
                {
                    // Clears the flag on the shared App.Video before going back, so it does not
                    // carry over.
                    App.Video.VideoOrientationCalculated = false;

                    _messagePopup.IsOpen = false;

                    if (_navigationService.CanGoBack)
                    {
                        _navigationService.GoBack();
                        e.Handled = true;
                    }
                };

                ShowPopup(message);
            }
            else if (_navigationService.CanGoBack)
            {
                _navigationService.GoBack();
                e.Handled = true;
            }

            // The press is always marked handled, so the system's default back action never runs
            // from this page; with edits present, leaving waits for the dialog's yes.
            e.Handled = true;
        }

        private void _navigationService_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            // Removes every handler this page adds to objects that outlive it (hardware back,
            // navigation, share manager), so none of them fire after the page is left.
            HardwareButtons.BackPressed -= HardwareBackPressed;
            _navigationService.Navigating -= _navigationService_Navigating;
            DataTransferManager.GetForCurrentView().DataRequested -= DataTransferManagerOnDataRequested;
            DataTransferManager.GetForCurrentView().TargetApplicationChosen -= dataTransferManager_TargetApplicationChosen;
        }

        /// <summary>
        /// Method to generate the thumbnails.
        /// </summary>
        private async void GenerateThumbnails()
        {
            var categories = await CleanerService.GetFilterCategoriesAsync();

            // Wraps each category; thumbnails are attached to these wrapper filters below.
            FilterCategories = categories.Select(o => new FilterCategoryItem(o)).ToArray();

            // A 1x1 bitmap is the fallback source when no thumbnail can be read.
            WriteableBitmap thumbnail = new WriteableBitmap(1, 1);

            try
            {
                var file = MediaItem.File;

                // For a .mp4.thm file a sibling JPEG is tried: cutting the last 7 characters of
                // clip.mp4.thm leaves clip. and appending jpg gives clip.jpg. If that file cannot
                // be opened, file stays as the .thm item.
                if (MediaItem.File.Path.EndsWith(".mp4.thm", StringComparison.OrdinalIgnoreCase))
                {
                    var picturePath = MediaItem.File.Path.Substring(0, MediaItem.File.Path.Length - 7) + "jpg";

                    try
                    {
                        file = await StorageFile.GetFileFromPathAsync(picturePath);
                    }
                    catch
                    {
                    }
                }

                // Any failure here leaves the 1x1 fallback bitmap in place.
                await thumbnail.SetSourceAsync(await file.GetThumbnailAsync(Windows.Storage.FileProperties.ThumbnailMode.PicturesView));
            }
            catch
            {
            }

            // One thumbnail service serves all filters and is closed once after the loop.
            var ThumbnailService = new CleanerThumbnailService(thumbnail, 100, 65);

            // Null categories are skipped, and thumbnails are created one at a time in order.
            foreach (var filter in FilterCategories.Where(cat => !(cat == null)).SelectMany(cat => cat.Filters))
            {
                filter.Thumbnail = await ThumbnailService.CreateThumbnailAsync(filter.Filter);
            }

            ThumbnailService.Close();

            // The player receives the video file only after all filter thumbnails are built.
            VideoStorageFile = MediaItem.File;
            PreviewVideoPlayer.StorageFile = VideoStorageFile;

            // OnViewLoaded may already have built ThumbnailList with a null category array, so the
            // finished categories are pushed here. If the view has not loaded yet, OnViewLoaded
            // reads FilterCategories directly.
            if (ThumbnailList != null)
            {
                ThumbnailList.UpdateFilters(FilterCategories);
            }
        }

        protected override void OnViewLoaded(object view)
        {
            // Player errors are shown through the shared error popup.
            this.PreviewVideoPlayer.ErrorCommand = new RelayCommand((msg) => this.ShowErrorPopup(msg as string));

            // Pinch and two-axis pan are enabled on the crop overlay. Delta events change
            // recTransform and _scale, and manipulation start refreshes the clamp bounds.
            AspectGridPreview.ManipulationMode = ManipulationModes.Scale | ManipulationModes.TranslateX | ManipulationModes.TranslateY;
            AspectGridPreview.ManipulationStarted += AspectGridPreviewOnManipulationStarted;
            AspectGridPreview.ManipulationDelta += RectManipulationDelta;
            AspectGridPreview.ManipulationCompleted += RectManipulationCompleted;

            var rect = AspectGridPreview.GetFirstDescendantOfType<Rectangle>();

            // The same transform object stays attached, so later changes to recTransform move the
            // rectangle directly.
            rect.RenderTransform = recTransform;

            base.OnViewLoaded(view);

            // Construction order matters. UndoService is shared by the services after it; Sliders
            // and ThumbnailList must exist before BottomBar takes their hide methods; ResetService
            // takes the finished Sliders, ThumbnailList and TapService. AspectChangeDone is passed
            // to BottomBar and TapService as a commit hook.
            UndoService = new UndoService();
            ThumbnailList = new ThumbnailListService(PreviewService, FilterCategories, UndoService);
            Sliders = new Sliders(Control, PreviewVideoPlayer, UndoService, MissingMusicPopup);
            BottomBar = new BottomBarService(Control, Sliders.HideSlider, HideMusicPopup, ThumbnailList.HideList, AspectChangeDone, PreviewVideoPlayer.HideTrim, CalculateSize);
            TapService = new TapService(PreviewService, UndoService, AspectChangeDone);
            ResetService = new ResetService(PreviewVideoPlayer, Sliders, ThumbnailList, TapService, SetAudioItem);
        }

        protected override void OnActivate()
        {
            // Keeps the display on while the page is active; the request object is created once
            // and kept on App.
            if (App._displayRequest == null)
            {
                App._displayRequest = new DisplayRequest();
            }

            App._displayRequest.RequestActive();
            base.OnActivate();
        }

        protected override void OnDeactivate(bool close)
        {
            if (App._displayRequest != null)
            {
                try
                {
                    // A release without a matching active request throws, so the failure is caught
                    // and ignored.
                    App._displayRequest.RequestRelease();
                }
                catch (Exception)
                {
                    
                }
            }
            base.OnDeactivate(close);
        }

        /// <summary>
        /// This method shows a popup if missing music when
        /// pressing the music play button.
        /// </summary>
        private void MissingMusicPopup()
        {
            // Given to Sliders as a callback. Unlike ShowPopup, this builds the popup directly,
            // sizes it to the window, and clears Rendering on yes.
            var content = new ChooseMusicFirstDialog();

            content.yesTapped += (sender, args) =>
            {
                _messagePopup.IsOpen = false;
                Rendering = false;
            };

            var bounds = Window.Current.Bounds;

            _messagePopup = new Popup
            {
                Height = bounds.Height,
                Width = bounds.Width,
                Child = content,
                IsOpen = true,
            };
        }

        public void PlayTapped()
        {
            // Does nothing until the player has been set.
            if (PreviewVideoPlayer == null)
            {
                return;
            }

            if (PreviewVideoPlayer.IsPlaying)
            {
                PreviewVideoPlayer.Pause();
            }
            else
            {
                PreviewVideoPlayer.Play();
            }
        }

        /// <summary>
        /// This method hides the thumbnail list and slider if another
        /// one is tapped.
        /// </summary>
        /// <param name="item">The selected button</param>
        public void ButtonTapped(Controllers.BoxButton item)
        {
            // While Rendering is set (during a render or the requirements dialog), every button is
            // ignored.
            if (Rendering)
            {
                return;
            }

            Grid parentGridPopUpList = null;

            // If this is a list or popup
            if (item.Parent is ListView)
            {
                // Buttons inside a list use the Grid around that ListView as the host for the
                // thumbnail list or music popup; for any other button this stays null.
                parentGridPopUpList = ((ListView)item.Parent).Parent as Grid;
            }

            // If this isn't edit time then remove the video trim seek area
            if ((string)item.Tag != "TRIM")
            {
                PreviewVideoPlayer.HideTrim();
            }

            // If this isn't music then hide the music popup
            if ((string)item.Tag != "MUSIC")
            {
                HideMusicPopup();
            }

            // If this isn't a reset spawn then don't display the reset
            // data
            if (!((string)item.Tag).Contains("RESET"))
            {
                // Every tag outside the RESET family closes the reset menu; Contains matches
                // RESET, RESETTIME and the other reset tags alike.
                ResetService.ResetDone();
            }

            // Decide what to do based on the button's tag
            switch ((string)item.Tag)
            {
                    #region edit

                case "TRIM":

                    // A trim session hides any open slider first.
                    Sliders.HideSlider();

                    PreviewVideoPlayer.Trim();

                    break;

                case "B&W FILTERS":
                case "B&W TONED FILTERS":
                case "COLOR FILTERS":
                case "EFFECTS":

                    // Filter and effect groups open the thumbnail list inside the tapped button's
                    // host grid.
                    ThumbnailList.ShowThumbnailList(item, parentGridPopUpList);

                    break;

                case "RESET":
                case "RESETTIME":
                case "RESETADJUST":
                case "RESETASPECT":
                case "RESETFILTER":
                case "RESETAUDIO":

                    ResetService.ShowResetMenu(item);

                    break;

                    #endregion

                    #region tap

                case "FLIP":
                case "MIRROR":
                case "ROTATE":

                    // Any pending crop is committed before the flip, mirror or rotate is applied.
                    AspectChangeDone();
                    TapService.HandleTap((item.Tag) as string);
                    break;

                case "ASPECT1":

                    // Tapping the current aspect again while its rectangle is shown commits it; in
                    // every other case it is previewed. ASPECT1 previews the square shape.
                    if (!Square || !AspectUpdate)
                    {
                        AspectPreview(true, true);
                    }
                    else
                    {
                        AspectChangeDone();
                    }

                    break;

                case "ASPECT16":

                    if (!Aspect16 || !AspectUpdate)
                    {
                        // AspectPreview(false, false) is the landscape 16:9 shape.
                        AspectPreview(false, false);
                    }
                    else
                    {
                        AspectChangeDone();
                    }

                    break;

                case "ASPECT9":

                    if (!Aspect9 || !AspectUpdate)
                    {
                        // AspectPreview(false, true) is the portrait 9:16 shape.
                        AspectPreview(false, true);
                    }
                    else
                    {
                        AspectChangeDone();
                    }

                    break;

                case "MUSIC":

                    Sliders.HideSlider();

                    if (musicPopup == null)
                    {
                        // The popup is found only once, so the first MUSIC tap must come from a
                        // ListView whose parent Grid contains a PopUpMusicList; otherwise First
                        // throws.
                        musicPopup = parentGridPopUpList.GetChildren().OfType<PopUpMusicList>().First();
                        musicPopup.SelectedItemChanged += musicPopup_SelectedItemChanged;
                    }

                    // A second MUSIC tap hides the list; each time the list opens, it is refilled
                    // from App.Music.
                    if (musicPopup.Visibility == Visibility.Visible)
                    {
                        HideMusicPopup();
                    }
                    else
                    {
                        musicPopup.ItemsSource = App.Music;
                        musicPopup.Visibility = Visibility.Visible;
                    }

                    break;

                    #endregion

                    #region render

                case "INSTAGRAM":

                    // INSTAGRAM needs a square crop and a trimmed length under 16 seconds: 15.9 s
                    // renders, while 16.0 s opens the requirements dialog with each check's
                    // result.
                    if (PreviewService.Resolution().Equals(PreviewVideoPlayer.SquareResolution) && PreviewService.TrimmedDuration().TotalSeconds < 16)
                    {
                        StartRendering((string)item.Tag);
                    }
                    else
                    {
                        var type = item.Tag as String;
                        var trimOk = PreviewService.TrimmedDuration().TotalSeconds < 16;
                        var aspectOk = PreviewService.Resolution().Equals(PreviewVideoPlayer.SquareResolution);

                        MissingRequirementDialogShow(type, trimOk, aspectOk);
                    }

                    break;

                case "VINE":

                    // VINE uses the same square check with a 7 second limit, so 6.5 s passes and
                    // 7.0 s does not.
                    if (PreviewService.Resolution().Equals(PreviewVideoPlayer.SquareResolution) && PreviewService.TrimmedDuration().TotalSeconds < 7)
                    {
                        StartRendering((string)item.Tag);

                    }
                    else
                    {
                        MissingRequirementDialogShow(item.Tag as String, PreviewService.TrimmedDuration().TotalSeconds < 7, PreviewService.Resolution().Equals(PreviewVideoPlayer.SquareResolution));
                    }

                    break;

                case "LOW":
                case "MEDIUM":
                case "HIGH":

                    // Quality presets render without any requirement check.
                    StartRendering((string)item.Tag);

                    break;

                    #endregion

                default:

                    // Any other tag names a slider to show.
                    Sliders.UpdateSlider((string)item.Tag);
                    break;
            }
        }

        private async void CalculateSize()
        {
            // Given to BottomBar as a callback to fill the size label of each preset. One settings
            // object is reused, so each label is read right after its own Set call.
            var render = new CleanerRenderSettings();
            // The frame rate is read from the video file on every call.
            VideoProperties = await MediaHelper.GetVideoPropertiesAsync(VideoStorageFile);
            eCleanerAspectRatio aspect;

            // The crop aspect recorded by MakeAspectChangesToVideoPlayer picks the preset family;
            // anything other than landscape or portrait counts as square.
            if (PreviewService.CropAspect == Aspect.Landscape)
            {
                aspect = eCleanerAspectRatio.Landscape_16x9;
            }
            else if (PreviewService.CropAspect == Aspect.Portrait)
            {
                aspect = eCleanerAspectRatio.Portrait_16x9;
            }
            else
            {
                aspect = eCleanerAspectRatio.Square;
            }

            render.SetLowDefaults(aspect, VideoProperties.FrameRate);
            LowSize = render.Resolution.Width + " x " + render.Resolution.Height;

            render.SetMediumDefaults(aspect, VideoProperties.FrameRate);
            MediumSize = render.Resolution.Width + " x " + render.Resolution.Height;

            render.SetHighDefaults(aspect, VideoProperties.FrameRate);
            LargeSize = render.Resolution.Width + " x " + render.Resolution.Height;

            // The Vine and Instagram defaults take neither aspect nor frame rate.
            render.SetVineDefaults();
            VineSize = render.Resolution.Width + " x " + render.Resolution.Height;

            render.SetInstagramDefaults();
            InstagramSize = render.Resolution.Width + " x " + render.Resolution.Height;
        }

        private string _largeSize;

        public string LargeSize
        {
            get { return _largeSize; }
            set
            {
                if (String.Equals(_largeSize, value, StringComparison.Ordinal)) return;
                _largeSize = value;
                NotifyOfPropertyChange(() => LargeSize);
            }
        }
        
        private string _mediumSize;

        public string MediumSize
        {
            get { return _mediumSize; }
            set
            {
                if(String.Equals(_mediumSize, value, StringComparison.Ordinal)) return;
                _mediumSize = value;
                NotifyOfPropertyChange(() => MediumSize);
            }
        }
        
        private string _lowSize;

        public string LowSize
        {
            get { return _lowSize; }
            set
            {
                if(String.Equals(_lowSize, value, StringComparison.Ordinal)) return;
                _lowSize = value;
                NotifyOfPropertyChange(() => LowSize);
            }
        }

        private string _vineSize;

        public string VineSize
        {
            get { return _vineSize; }
            set
            {
                if (String.Equals(_vineSize, value, StringComparison.Ordinal)) return;
                _vineSize = value;
                NotifyOfPropertyChange(() => VineSize);
            }
        }

        private string _instagramSize;

        public string InstagramSize
        {
            get { return _instagramSize; }
            set
            {
                if (String.Equals(_instagramSize, value, StringComparison.Ordinal)) return;
                _instagramSize = value;
                NotifyOfPropertyChange(() => InstagramSize);
            }
        }

        private void MissingRequirementDialogShow(string type, bool trim, bool aspect)
        {
            var content = new MissingRequirementsDialog();

            // Rendering is set so that other buttons are ignored while the dialog is open; each of
            // its three buttons and the back handler clear it again.
            Rendering = true;

            // type is the tapped service tag, and trim and aspect tell the dialog which
            // requirements already hold.
            content.ChangeType(type, trim, aspect);

            content.CancelTapped += (sender, args) =>
            {
                _messagePopup.IsOpen = false;

                Rendering = false;
            };

            content.TrimTapped += (sender, args) =>
            {
                _messagePopup.IsOpen = false;
                Rendering = false;
                // Rendering must already be false here, because ButtonTapped ignores taps while it
                // is set. The bottom bar moves to its Time section, then a TRIM tap is replayed.
                BottomBar.UpdateSelection("Time", false);
                var button = new BoxButton {Tag = "TRIM"};
                ButtonTapped(button);
            };

            content.AspectTapped += (sender, args) =>
            {
                _messagePopup.IsOpen = false;
                Rendering = false;
                // Same path for the aspect requirement, opening the square preview through a
                // replayed ASPECT1 tap.
                BottomBar.UpdateSelection("Aspect", false);
                var button = new BoxButton {Tag = "ASPECT1"};
                ButtonTapped(button);
            };

            var bounds = Window.Current.Bounds;

            _messagePopup = new Popup
            {
                Height = bounds.Height,
                Width = bounds.Width,
                Child = content,
                IsOpen = true,
            };
        }

        private async Task<bool> DiskFull()
        {
            // Counts as full when free space in the local folder is at or below 100 MiB
            // (104,857,600 bytes); exactly that amount still counts as full.
            const ulong defaultFreeStorageSpace = 100L * 1024L * 1024L;

            var size = await ApplicationData.Current.LocalFolder.GetFreeSpace();

            if (size <= defaultFreeStorageSpace)
            {
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// This method starts rendering.
        /// </summary>
        /// <param name="preset">The render setting</param>
        private async void StartRendering(string preset)
        {
            // Rendering and opacity 0.2 together mark an active render for the cancel button and
            // the back handler.
            Rendering = true;
            RenderingProgress.ProgressOpacity = 0.2;

            // Slider values are copied as integers. Contrast, exposure and saturation are
            // multiplied by 100 and truncated, so a contrast of 1.25 becomes 125, and 0.009
            // becomes 0.
            RenderingService = new RenderingService(VideoStorageFile, RenderingProgress)
            {
                VideoSpeed = (int)Sliders.SpeedValue,
                Contrast = (int)(Sliders.ContrastValue * 100),
                Exposure = (int)(Sliders.ExposureValue * 100),
                Saturation = (int)(Sliders.SaturationValue * 100),
                Volume = (int)Sliders.VolumeValue,
                Flip = TapService.Flip,
                Rotation = PreviewVideoPlayer.VideoPreviewPanel.Rotation,
                MirrorHorizontal = TapService.Mirror,
                VideoInPoint = PreviewService.GetVideoInPoint(),
                VideoOutPoint = PreviewService.GetVideoOutPoint(),
                AudioTrackInPoint = TimeSpan.FromSeconds(Sliders.StartValue),
                AudioTrackVolume = (int)Sliders.MusicVolumeValue,
                TranslationX = PreviewVideoPlayer.VideoPreviewPanel.TranslationX,
                TranslationY = PreviewVideoPlayer.VideoPreviewPanel.TranslationY,
                Scale = PreviewService.GetScale()
            };

            // The pan and scale at render time are kept for EnableValuesBack.
            _scaleBeforeRender = PreviewService.GetScale();
            _translationXBeforeRender = PreviewVideoPlayer.VideoPreviewPanel.TranslationX;
            _translationYBeforeRender = PreviewVideoPlayer.VideoPreviewPanel.TranslationY;

            _rotationBeforeRender = PreviewVideoPlayer.VideoPreviewPanel.Rotation;

            // Set explicitly in both branches, so the service's audio always matches
            // App.SelectedAudioTrack at this moment.
            if (App.SelectedAudioTrack != null)
            {
                RenderingService.AudioTrack = App.SelectedAudioTrack.StorageFile;
            }
            else
            {
                RenderingService.AudioTrack = null;
            }

            RenderingService.VideoProperties = await MediaHelper.GetVideoPropertiesAsync(VideoStorageFile);
            var resolution = PreviewService.Resolution();

            // The preview is stopped and hidden and the render preview grid is shown; RenderDone
            // reverses both.
            PreviewVideoPlayer.Stop();
            PreviewVideoPlayer.Visibility = Visibility.Collapsed;

            RenderPreviewGrid.Visibility = Visibility.Visible;

            // Every render creates a new service, so this subscription belongs to that instance
            // alone.
            RenderingService.RenderCompleted += RenderCompleted;

            // Set a filter if one is selected
            if (ThumbnailList.SelectedFilter != null)
            {
                RenderingService.Filter = ThumbnailList.SelectedFilter.Filter;
            }

            RenderingService.StartRendering(preset, resolution);

            BottomBar.Rendering = true;
        }

        /// <summary>
        /// This method handles a new video being loaded into the preview
        /// player, or an error triggered.
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="args">The sender arguments including a video or information for what
        /// went wrong.</param>
        private async void RenderCompleted(object sender, RenderCompletedEvent args)
        {
            // If the render was success
            if (args.StorageFile != null)
            {
                // Kept for the share request.
                outputFile = args.StorageFile;

                // If _messagePopup already holds a share dialog, that dialog is reopened instead
                // of building another.
                if (_messagePopup != null)
                {
                    var content = _messagePopup.Child as CustomMessageDialog;

                    if (content != null)
                    {
                        _messagePopup.IsOpen = true;
                        return;
                    }
                }

                try
                {
                    // A zero-byte output is treated like a failed read: both cases land in the
                    // catch and show the error dialog.
                    var properties = await outputFile.GetBasicPropertiesAsync();

                    if (properties.Size == 0)
                    {
                        throw new Exception("Render failed");
                    }
                }
                catch
                {
                    var loader = new ResourceLoader();

                    var errorDialog = ShowErrorPopup(loader.GetString("ErrorFailedOnRendering"));

                    // Closing the error runs RenderDone; the tag lets the back button do the same
                    // through CancelTapped.
                    errorDialog.yesTapped += (s, __) => RenderDone();
                    _messagePopup.Tag = "share_or_cancel_completed_rendering";

                    return;
                }

                // Share opens the system share UI; cancel runs RenderDone.
                var shareDialog = new CustomMessageDialog();

                shareDialog.shareTapped += ShareTapped;
                shareDialog.cancelTapped += CancelTapped;

                var popup = ShowPopup(shareDialog);

                popup.Tag = "share_or_cancel_completed_rendering";
            }
            else
            {
                // A canceled render restores the page without a message; any other failure without
                // a file shows the error popup.
                if (args.IsCanceled)
                {
                    RenderDone();
                }
                else
                {
                    var loader = new ResourceLoader();

                    var errorDialog = ShowErrorPopup(loader.GetString("ErrorFailedOnRendering"));

                    errorDialog.yesTapped += (s, __) => RenderDone();
                    _messagePopup.Tag = "share_or_cancel_completed_rendering";
                }
            }
        }

        /// <summary>
        /// This method returns the page back to its original 
        /// state after rendering is done.
        /// </summary>
        private async void EnableValuesBack()
        {
            // These methods don't really need an explanation
            PreviewService.Speed(Sliders.SpeedValue);
            // Reapplies every stored edit to the preview pipeline after RenderDone has reloaded
            // the media source.
            PreviewService.Exposure(Sliders.ExposureValue);
            PreviewService.Saturation(Sliders.SaturationValue);
            PreviewService.Volume(Sliders.VolumeValue);
            PreviewService.Flip(TapService.Flip);
            PreviewService.Mirror(TapService.Mirror);
            PreviewService.SetVideoInPoint(PreviewService.GetVideoInPoint());
            PreviewService.SetVideoOutPoint(PreviewService.GetVideoOutPoint());
            PreviewService.MusicStart(Sliders.StartValue);
            PreviewService.MusicVolume(Sliders.MusicVolumeValue);

            if (App.SelectedAudioTrack != null)
            {
                // Music is imported again and dropped on failure. RenderDone does not wait for
                // this async void method, so the pan and scale restore below runs only after the
                // import finishes.
                var imported = await SetAudioAsync(App.SelectedAudioTrack);

                // If error importing don't set it as the selected
                // audio. (prompting the error shouldn't have
                // been prompted anyway.
                if (!imported)
                {
                    AudioTrackName = "";
                    MusicEnabled = false;
                    App.SelectedAudioTrack = null;
                }
            }

            // Restores the pan and scale captured in StartRendering.
            PreviewVideoPlayer.VideoPreviewPanel.TranslationX = _translationXBeforeRender;
            PreviewVideoPlayer.VideoPreviewPanel.TranslationY = _translationYBeforeRender;
            PreviewService.SetExactScale(_scaleBeforeRender);

            PreviewService.Contrast(Sliders.ContrastValue);
        }

        private void RenderDone()
        {
            // Reverses StartRendering's state: opacity returns to 1, which hides cancel and shows
            // undo, and the progress bar is reset.
            Rendering = false;

            RenderingProgress.ProgressOpacity = 1;

            BottomBar.Rendering = false;

            RenderingProgress.ProgressValue = 0;

            // The media source is reloaded before EnableValuesBack reapplies the edits to it.
            PreviewVideoPlayer.UpdateMediaSource();

            EnableValuesBack();

            PreviewVideoPlayer.Visibility = Visibility.Visible;
            RenderPreviewGrid.Visibility = Visibility.Collapsed;

            // Closes whichever dialog is current, such as the share or error dialog.
            if (_messagePopup != null)
            {
                _messagePopup.IsOpen = false;
            }
        }

        private void CancelTapped(object sender, EventArgs eventArgs)
        {
            // Handler for the share dialog's cancel, also called by the back handler with null
            // arguments; it only restores the page, while the parameterless CancelTapped stops a
            // render.
            RenderDone();
        }

        private void ShareTapped(object sender, EventArgs eventArgs)
        {
            // Logs the start of the share; TargetApplicationChosen logs the app that was picked.
            AnalyticsLogic.LogShareStart();

            var manager = DataTransferManager.GetForCurrentView();
            // Handlers are removed before they are added, so repeated share taps leave one
            // subscription of each.
            manager.DataRequested -= DataTransferManagerOnDataRequested;
            manager.TargetApplicationChosen -= dataTransferManager_TargetApplicationChosen;
            manager.DataRequested += DataTransferManagerOnDataRequested;
            manager.TargetApplicationChosen += dataTransferManager_TargetApplicationChosen;
            DataTransferManager.ShowShareUI();
        }

        private void dataTransferManager_TargetApplicationChosen(DataTransferManager sender, TargetApplicationChosenEventArgs args)
        {
            AnalyticsLogic.LogShareEnd(args.ApplicationName);
        }

        private void DataTransferManagerOnDataRequested(DataTransferManager sender, DataRequestedEventArgs args)
        {
            var request = args.Request;
            // Shares the rendered file with its name as the title; outputFile is set by a
            // successful RenderCompleted before the share dialog appears.
            request.Data.Properties.Title = outputFile.Name;
            request.Data.Properties.Description = "Video tuned by Video Tuner";
            request.Data.SetStorageItems(new List<IStorageFile>() { outputFile });
        }

        /// <summary>
        /// This method sets the selected music to a id given
        /// from for instance an undo event.
        /// </summary>
        /// <param name="id">music id</param>
        private void SetAudioItem(double id)
        {
            // Called by undo entries and ResetService with a music id. Both -1 and -2 clear the
            // music; -2 also records an undo back to the current track, while -1 does not, so
            // undoing a first selection clears it without adding another entry.
            HideMusicPopup();

            // Remove no music or remove music if undo
            if (id == -1 || id == -2)
            {
                if (App.SelectedAudioTrack != null && id == -2)
                {
                    UndoService.AddUndo(SetAudioItem, App.SelectedAudioTrack.Id);
                }

                ChangeSelectedMusic(null);

                if (musicPopup != null)
                {
                    musicPopup.SelectedItem = null;
                }
                
                return;
            }

            // Any other id must exist in App.Music, as First throws otherwise, and musicPopup must
            // already be set.
            var item = App.Music.First(x => x.Id == id);

            ChangeSelectedMusic(item);

            // ChangeSelectedMusic stores App.SelectedAudioTrack before its first await. When the
            // popup selection is set here, musicPopup_SelectedItemChanged sees the two equal and
            // adds no undo.
            musicPopup.SelectedItem = item;
        }

        /// <summary>
        /// This method handles changes in music being selected.
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">The selected audio item in the list of music</param>
        private void musicPopup_SelectedItemChanged(object sender, EventArgs e)
        {
            // the popup set to the track that is already chosen (as SetAudioItem does on reset) is no new choice: no undo
            if (musicPopup.SelectedItem == App.SelectedAudioTrack)
            {
                return;
            }

            // Records how to return to the previous state: -1 clears the music when none was
            // selected, otherwise the previous track's id is used. For example, picking track 5
            // while track 3 is selected stores SetAudioItem(3).
            if (App.SelectedAudioTrack == null)
            {
                UndoService.AddUndo(SetAudioItem, -1);
            }
            else
            {
                UndoService.AddUndo(SetAudioItem, App.SelectedAudioTrack.Id);
            }

            ChangeSelectedMusic(musicPopup.SelectedItem);
        }

        /// <summary>
        /// This method changes the selected audio to the one provided.
        /// </summary>
        /// <param name="selectedMusic">The new audio to be selected.</param>
        private async void ChangeSelectedMusic(AudioItem selectedMusic)
        {
            if (selectedMusic == null)
            {
                // Clears the name, the flag and the App selection before the preview drops its
                // audio.
                AudioTrackName = "";
                MusicEnabled = false;

                App.SelectedAudioTrack = null;

                await SetAudioAsync(null);
                return;
            }

            // Titles longer than 17 characters become the first 15 plus an ellipsis, so a
            // 20-character title shows as 18 characters, while a 17-character title is kept whole.
            if (selectedMusic.Title != null && selectedMusic.Title.Length > 17)
            {
                AudioTrackName = selectedMusic.Title.Substring(0, 15) + "...";
            }
            else
            {
                AudioTrackName = selectedMusic.Title;
            }

            // Set before the first await, which the guard in musicPopup_SelectedItemChanged relies
            // on.
            App.SelectedAudioTrack = selectedMusic;

            AnalyticsLogic.LogMusicSelection(App.SelectedAudioTrack);

            MusicEnabled = true;

            var result = await SetAudioAsync(selectedMusic);

            // On failure SetAudioAsync has already shown an error, so only the selection is rolled
            // back.
            if (!result)
            {
                AudioTrackName = "";
                App.SelectedAudioTrack = null;
                MusicEnabled = false;
            }
        }

        /// <summary>
        /// This method starts playing a audio loop (hear sample)
        /// </summary>
        /// <param name="item">The list item object</param>
        public void PlayPause(MusicListItem item)
        {
            // If there is anything playing stop it.
            if (musicPlayback != null)
            {
                // If the item to start playing is the same as the playing item don't stop it.
                // unless the same item is playing.
                if (musicPlayback == item && musicPlayback.IsPlaying)
                {
                    // Tapping the sample that is already playing leaves it playing and only mutes
                    // the preview's music.
                    PreviewService.MusicVolume(0);
                    return;
                }

                musicPlayback.StopPlaying();
            }

            // Preview music is muted while a sample is auditioned; HideMusicPopup restores it from
            // the music volume slider.
            PreviewService.MusicVolume(0);

            // Only remembers the item; nothing in this method starts its playback.
            musicPlayback = item;
        }

        /// <summary>
        /// This method hides the music popup if shown.
        /// </summary>
        private void HideMusicPopup()
        {
            // Does nothing until the first MUSIC tap has found the popup.
            if (musicPopup == null)
            {
                return;
            }

            musicPopup.Visibility = Visibility.Collapsed;

            // Stop playing if music is playing.
            if (musicPlayback != null)
            {
                musicPlayback.StopPlaying();
            }

            // Set the audio player volume back
            PreviewService.MusicVolume((int)Sliders.MusicVolumeValue);
        }

        /// <summary>
        /// This method changes the rectangle aspect to the chosen aspect.
        /// </summary>
        /// <param name="square">True if square aspect</param>
        /// <param name="portrait">True if aspect 9.16</param>
        private void AspectPreview(bool square, bool portrait)
        {
            // The three aspect flags are written together so exactly one ends up true: square,
            // portrait 9:16 or landscape 16:9.
            Square = square;
            Aspect9 = false;
            Aspect16 = false;

            if (!square)
            {
                if (portrait)
                {
                    Aspect9 = true;
                }
                else
                {
                    Aspect16 = true;
                }
            }

            // Make the rectangle visible
            if (AspectGridPreview.Visibility == Visibility.Collapsed)
            {
                // The first preview after a commit shows the overlay, marks a pending change, and
                // resets the preview's aspect.
                AspectGridPreview.Visibility = Visibility.Visible;
                AspectUpdate = true;
                PreviewService.ResetAspect();
            }

            Rectangle rect = AspectGridPreview.GetFirstDescendantOfType<Rectangle>();

            // Set position and size depending on aspect
            if (square)
            {
                // Square takes the panel's shorter side, so a 480 by 270 panel gives a 270 by 270
                // rectangle.
                rect.Width = PreviewVideoPlayer.VideoPreviewPanel.Width;
                rect.Height = PreviewVideoPlayer.VideoPreviewPanel.Height;

                if (rect.Width > rect.Height)
                {
                    rect.Width = rect.Height;
                }
                else
                {
                    rect.Height = rect.Width;
                }
            }
            else if (portrait)
            {
                rect.Width = PreviewVideoPlayer.PortraitResolution.Width;
                rect.Height = PreviewVideoPlayer.PortraitResolution.Height;
            }
            else
            {
                // The landscape rectangle follows how the video appears on screen. A portrait
                // source not turned by 90 or 270, or a landscape source turned by 90 or 270, looks
                // tall, so the portrait width is used with a 16:9 height; a width of 320 gives a
                // height of 180.
                if ((PreviewService.VideoAspect == Utils.Enums.Aspect.Portrait 
                     && PreviewVideoPlayer.VideoPreviewPanel.Rotation != 90 
                     && PreviewVideoPlayer.VideoPreviewPanel.Rotation != 270)
                    ||
                     (PreviewVideoPlayer.VideoPreviewPanel.Rotation == 90 
                         && PreviewService.VideoAspect == Utils.Enums.Aspect.Landscape)
                         ||
                    (PreviewVideoPlayer.VideoPreviewPanel.Rotation == 270
                         && PreviewService.VideoAspect == Utils.Enums.Aspect.Landscape)
                    )
                {
                    rect.Width = PreviewVideoPlayer.PortraitResolution.Width;
                    rect.Height = (PreviewVideoPlayer.PortraitResolution.Width * 9) / 16;
                }
                else if (PreviewService.VideoAspect == Utils.Enums.Aspect.Square)
                {
                    // A square source uses the square width with a 9/16 height.
                    rect.Width = PreviewVideoPlayer.SquareResolution.Width;
                    rect.Height = (PreviewVideoPlayer.SquareResolution.Width * 9) / 16;
                }
                else
                {
                    rect.Width = PreviewVideoPlayer.LandScapeResolution.Width;
                    rect.Height = PreviewVideoPlayer.LandScapeResolution.Height;
                }
            }

            // The unscaled size is stored before the current _scale is applied, so an earlier
            // pinch carries over to the newly chosen aspect.
            rectWidth = rect.Width;
            rectHeight = rect.Height;
            rect.Width *= _scale;
            rect.Height *= _scale;

            // Clamps the rectangle's position against the panel.
            UpdateLocation();
        }

        private void RectManipulationCompleted(object sender, ManipulationCompletedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// This method handles moving/swiping the rectangle aspect.
        /// </summary>
        /// <param name="sender">Rectangle</param>
        /// <param name="e">User arguments</param>
        private void RectManipulationDelta(object sender, ManipulationDeltaRoutedEventArgs e)
        {
            recTransform.X += e.Delta.Translation.X;
            recTransform.Y += e.Delta.Translation.Y;
            // Scale deltas multiply, so two pinches of 0.5 give 0.25; UpdateLocation then limits
            // the result.
            _scale *= e.Delta.Scale;

            UpdateLocation();
        }

        /// <summary>
        /// This method updated the location of the rectangle, of bounce with
        /// the undo service to work properly.
        /// </summary>
        private void UpdateLocation()
        {
            // Get the rectangle object
            Rectangle rect = AspectGridPreview.GetFirstDescendantOfType<Rectangle>();

            // If this is the first time get max width and height of a video player
            if (maxWidth == 0)
            {
                // The panel size is captured here on first use and refreshed at each gesture
                // start.
                maxWidth = (int)PreviewVideoPlayer.VideoPreviewPanel.Width;
                maxHeight = (int)PreviewVideoPlayer.VideoPreviewPanel.Height;
            }

            // Don't allow moving beyond a point where the video area won't be touched.
            if (recTransform.X < ((rect.Width - maxWidth) / 2))
            {
                // The rectangle is centred in the panel, so its offset is limited to half the
                // spare space on each side: a 300-wide rectangle in a 400-wide panel can move from
                // -50 to 50. The same rule applies vertically.
                recTransform.X = ((rect.Width - maxWidth) / 2);
            }

            if (recTransform.X > ((maxWidth - rect.Width) / 2))
            {
                recTransform.X = ((maxWidth - rect.Width) / 2);
            }

            // Don't allow moving beyond a point where the video area won't be touched.
            if (recTransform.Y < ((rect.Height - maxHeight) / 2))
            {
                recTransform.Y = ((rect.Height - maxHeight) / 2);
            }
            else if (recTransform.Y > ((maxHeight - rect.Height) / 2))
            {
                recTransform.Y = ((maxHeight - rect.Height) / 2);
            }

            // Don't scale the rectangle above original size
            if (_scale > 1)
            {
                // Scale is capped at 1, and the method returns before resizing, so the rectangle
                // keeps its previous size for this delta; the floor of 0.05 still resizes.
                _scale = 1;
                return;
            }
            else if (_scale < 0.05)
            {
                _scale = 0.05;
            }

            // The size comes from the stored unscaled size, so 270 by 270 at scale 0.5 gives 135
            // by 135; the clamps above used the size from before this resize.
            rect.Width = rectWidth * _scale;
            rect.Height = rectHeight * _scale;
        }

        private void AspectGridPreviewOnManipulationStarted(object sender, ManipulationStartedRoutedEventArgs manipulationStartedRoutedEventArgs)
        {
            // Refreshes the clamp bounds from the current panel size at each gesture start.
            maxWidth = (int)PreviewVideoPlayer.VideoPreviewPanel.Width;
            maxHeight = (int)PreviewVideoPlayer.VideoPreviewPanel.Height;
        }

        private void MakeAspectChangesToVideoPlayer()
        {
            // The default zoom is the inverse of the pinch scale, used for the 9:16 crop; a _scale
            // of 0.5 gives 2.
            double scale = 1 / _scale;
            var rect = AspectGridPreview.GetFirstDescendantOfType<Rectangle>();

            // Get the width and height of em' rounding.
            double playerWidth = Math.Round(PreviewVideoPlayer.VideoPreviewPanel.Width);
            double playerHeight = Math.Round(PreviewVideoPlayer.VideoPreviewPanel.Height);

            // This is only called when aspect 16 or square is chosen.
            if (Aspect16 || Square)
            {
                // Set the scale to fit.
                scale = playerHeight / rect.Height;
            }

            // round the width and difference so that calculation better fit pixels.
            double offsetX = Math.Round((playerWidth - rect.Width) / 2);
            // Top-left corner of the centred rectangle in panel coordinates, rounded to whole
            // pixels; a 480 by 270 panel and a 270 square give 105 and 0 before the translation is
            // added.
            double offsetY = Math.Round((playerHeight - rect.Height) / 2);

            // Add the offset from the rectangle translation
            offsetX += recTransform.X;
            offsetY += recTransform.Y;

            // Apply the new offsets.
            PreviewService.CalculateCropTranslations(-offsetX, -offsetY, scale, rect);

            PreviewService.CropScale(scale, rect);
            // Square aspect was chosen, set the high resolution (as this wont take long)
            if (rect.Width == rect.Height)
            {
                // The output class follows the rectangle's shape: equal sides are square, a taller
                // rectangle gets the portrait resolution, and any other gets the landscape
                // resolution.
                PreviewService.ChangeResolutionAndSize(PreviewVideoPlayer.SquareResolution);

                PreviewService.CropAspect = Aspect.Square;
            }

                // If the new aspect is 9.16 set the resolution for it
            else if (rect.Height > rect.Width)
            {
                PreviewService.ChangeResolutionAndSize(PreviewVideoPlayer.PortraitResolution);

                // If the video is not rotated set it to portrait
                if (PreviewVideoPlayer.VideoPreviewPanel.Rotation == 0 || PreviewVideoPlayer.VideoPreviewPanel.Rotation == 180)
                {
                    // With a turn other than 0 or 180, the crop aspect is recorded as the opposite
                    // of the rectangle's shape; CalculateSize reads CropAspect to choose the
                    // preset size labels.
                    PreviewService.CropAspect = Aspect.Portrait;
                }
                else // Video is rotated, set landscape aspect. 
                {
                    PreviewService.CropAspect = Aspect.Landscape;
                }
            }
            else // If 16.9 aspect
            {
                PreviewService.ChangeResolutionAndSize(PreviewVideoPlayer.LandScapeResolution);

                // If the video is not rotated set it to landscape
                if (PreviewVideoPlayer.VideoPreviewPanel.Rotation == 0 || PreviewVideoPlayer.VideoPreviewPanel.Rotation == 180)
                {
                    PreviewService.CropAspect = Aspect.Landscape;
                }
                else  // Video is rotated, set portrait aspect.
                {
                    PreviewService.CropAspect = Aspect.Portrait;
                } 
            }
        }

        /// <summary>
        /// This method resets the rectangle to its original form
        /// and saves the new adjustment to the video player.
        /// </summary>
        public void AspectChangeDone()
        {
            // Serves as a commit hook for buttons, BottomBar and TapService; only the first call
            // after a preview applies the crop, and later calls return here.
            if (!AspectUpdate)
            {
                return;
            }

            AspectUpdate = false;
            MakeAspectChangesToVideoPlayer();
            // The overlay is hidden after the crop is applied, so the next AspectPreview shows it
            // again and resets the aspect.
            AspectGridPreview.Visibility = Visibility.Collapsed;
        }

        #region buttons

        /// <summary>
        /// This method cancels the rendering.
        /// </summary>
        public void CancelTapped()
        {
            // Asks the running render to stop; when the service reports IsCanceled,
            // RenderCompleted calls RenderDone. A render must have started, so that
            // RenderingService is set.
            RenderingService.Cancel();
        }
        
        #endregion

        #region popups
        private ErrorDialog ShowErrorPopup(string message, string title = null)
        {
            var content = PopupUtils.CreateErrorPopup(message, title);

            // Closing the error closes whichever popup _messagePopup holds at that time. Callers
            // may add more yesTapped handlers and set the tag on _messagePopup.
            content.yesTapped += (_, __) => this._messagePopup.IsOpen = false;

            ShowPopup(content);

            return content;
        }

        private Popup ShowPopup(Control content)
        {
            // Only a cancel confirmation is closed before the field moves to the new popup; any
            // other open popup stays open.
            if (_messagePopup != null && _messagePopup.IsOpen)
            {
                var tag = _messagePopup.Tag as string;
                if (tag == "CANCEL")
                {
                    _messagePopup.IsOpen = false;
                }
            }

            this._messagePopup = PopupUtils.CreatePopup(content);

            return this._messagePopup;
        }

        private void StartCanceling()
        {
            var content = new ActionDialog();
            var popup = this.ShowPopup(content);

            // Tagged CANCEL so that a dialog shown when the render completes closes this
            // confirmation first.
            popup.Tag = "CANCEL";

            content.okTapped += (_, __) =>
            {
                // Confirming cancels the render; either button closes this popup.
                CancelTapped();
                popup.IsOpen = false;
            };

            content.cancelTapped += (_, __) => popup.IsOpen = false;
        }

        #endregion

        private async Task<bool> SetAudioAsync(AudioItem selectedMusic)
        {
            // Shared by selection, undo and the post-render restore; every failure shows the load
            // error here, so callers only roll back their state.
            var result = await PreviewService.SetAudioAsync(selectedMusic);

            if (!result)
            {
                var loader = new ResourceLoader();
                ShowErrorPopup(loader.GetString("ErrorFailedToLoadMusic"));

            }

            return result;
        }

        #endregion
    }
}
