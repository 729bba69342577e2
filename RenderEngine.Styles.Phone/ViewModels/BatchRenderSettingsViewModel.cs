/*
 * Presents batch render settings to the UI by wrapping a BatchRenderSettings object and keeping
 * its Styles list in step with a list of selectable per-mood style items. The constructor starts
 * an asynchronous load that builds two lists: one with every mood of every style, and one with
 * just mood 0. Both lists share the same item objects for mood 0. Assigning Settings raises change
 * notifications for every wrapper property and copies the stored selection onto the items.
 * Toggling an item's Selected flag goes the other way and adds or removes the matching entry in
 * Settings.Styles. The _inUpdateSelectedStyles flag stops those two directions from feeding back
 * into each other.
 */
using RenderEngine.Styles.Common;
using RenderEngine.Styles.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Windows.ApplicationModel.Core;
using Windows.UI.Core;

namespace RenderEngine.Styles.ViewModels
{
    internal class BatchRenderSettingsViewModel : BindableBase
    {
        // The styles that will be output for batch rendering. This list includes all moods
        // for each style.
        private List<BatchStyleViewModel> _stylesAllMoods;

        // The styles available for batch rendering. This list includes only the first mood
        // for each style.
        private List<BatchStyleViewModel> _stylesFirstMoodOnly;

        /// <summary>
        /// This flag is set true when updating which styles are selected/unselected in the list
        /// </summary>
        private bool _inUpdateSelectedStyles = false;

        /// <summary>
        /// Null until Settings is assigned; every wrapper property below treats null as "no
        /// settings" and returns a fixed default instead of throwing.
        /// </summary>
        private RenderEngine.Styles.Services.BatchRenderSettings _settings;

        public ICommand SelectAllStylesCommand { get; private set; }
        public ICommand SelectNoStylesCommand { get; private set; }

        // Batch render option settings. For bindability, properties call through to the
        // object model.
        public RenderEngine.Styles.Services.BatchRenderSettings Settings
        {
            set
            {
                _settings = value;
                OnPropertyChanged("Settings");
                OnPropertyChanged("EnableBatchProcessing");
                OnPropertyChanged("DeleteVideoFileAfterRender");
                OnPropertyChanged("DuplicateScenesToMake25");
                OnPropertyChanged("AddFiltersAndEffects");
                OnPropertyChanged("PauseBetweenRendersSeconds");
                OnPropertyChanged("RenderMode");
                OnPropertyChanged("AutoFillAllText");
                OnPropertyChanged("SetSceneLengths");
                OnPropertyChanged("SetVideoScenesToMaxLength");
                OnPropertyChanged("DisableImageFeedback");
                OnPropertyChanged("SceneLengthSeconds");
                OnPropertyChanged("Notes");
                // Runs after the notifications so that item selection is rebuilt from the new
                // object's Styles; if styles have not finished loading, this does nothing and
                // LoadStylesAsync repeats it later.
                UpdateSelectedStylesUI();
            }

            get
            {
                return _settings;
            }
        }

        public bool EnableBatchProcessing
        {
            get
            {
                if (_settings == null) return false;
                return _settings.Enabled;
            }
            set
            {
                if (_settings != null)
                {
                    _settings.Enabled = value;
                    OnPropertyChanged("EnableBatchProcessing");
                }
            }
        }

        public string Notes
        {
            get
            {
                if (_settings == null) return string.Empty;
                return _settings.Notes;
            }
            set
            {
                if (_settings != null)
                {
                    _settings.Notes = value;
                    OnPropertyChanged("Notes");
                }
            }
        }

        public bool AutoFillAllText
        {
            get
            {
                if (_settings == null) return false;
                return _settings.AutoFillAllText;
            }
            set
            {
                if (_settings != null)
                {
                    _settings.AutoFillAllText = value;
                    OnPropertyChanged("AutoFillAllText");
                }
            }
        }

        public bool DisableImageFeedback
        {
            get
            {
                if (_settings == null) return false;
                return _settings.DisableImageFeedback;
            }
            set
            {
                if (_settings != null)
                {
                    _settings.DisableImageFeedback = value;
                    OnPropertyChanged("DisableImageFeedback");
                }
            }
        }

        public bool SetVideoScenesToMaxLength
        {
            get
            {
                if (_settings == null) return false;
                return _settings.SetVideoScenesToMaxLength;
            }
            set
            {
                if (_settings != null)
                {
                    _settings.SetVideoScenesToMaxLength = value;
                    OnPropertyChanged("SetVideoScenesToMaxLength");
                }
            }
        }

        public bool SetSceneLengths
        {
            get
            {
                if (_settings == null) return false;
                return _settings.SetSceneLengths;
            }
            set
            {
                if (_settings != null)
                {
                    _settings.SetSceneLengths = value;
                    OnPropertyChanged("SetSceneLengths");
                }
            }
        }

        public double SceneLengthSeconds
        {
            get
            {
                // Default shown before settings arrive; setters are ignored in that state, so
                // edits made then are lost.
                if (_settings == null) return 5.0;
                return _settings.SceneLengthSeconds;
            }
            set
            {
                if (_settings != null)
                {
                    _settings.SceneLengthSeconds = value;
                    OnPropertyChanged("SceneLengthSeconds");
                }
            }
        }

        public bool DeleteVideoFileAfterRender
        {
            get
            {
                if (_settings == null) return false;
                return _settings.DeleteVideoFileAfterRender;
            }
            set
            {
                if (_settings != null)
                {
                    _settings.DeleteVideoFileAfterRender = value;
                    OnPropertyChanged("DeleteVideoFileAfterRender");
                }
            }
        }

        public bool DuplicateScenesToMake25
        {
            get
            {
                if (_settings == null) return false;
                return _settings.DuplicateScenesToMake25;
            }
            set
            {
                if (_settings != null)
                {
                    _settings.DuplicateScenesToMake25 = value;
                    OnPropertyChanged("DuplicateScenesToMake25");
                }
            }
        }

        public bool AddFiltersAndEffects
        {
            get
            {
                if (_settings == null) return false;
                return _settings.AddFiltersAndEffects;
            }
            set
            {
                if (_settings != null)
                {
                    _settings.AddFiltersAndEffects = value;
                    OnPropertyChanged("AddFiltersAndEffects");
                }
            }
        }

        public uint PauseBetweenRendersSeconds
        {
            get
            {
                // As with the other getters, 60 is only a display default while no settings object
                // is attached.
                if (_settings == null) return 60;
                return _settings.PauseBetweenRendersSeconds;
            }
            set
            {
                if (_settings != null)
                {
                    _settings.PauseBetweenRendersSeconds = value;
                    OnPropertyChanged("PauseBetweenRendersSeconds");
                }
            }
        }

        public RenderEngine.Styles.Services.eBatchRenderMode RenderMode
        {
            get
            {
                // Falls back to High while no settings object is attached.
                if (_settings == null) return Services.eBatchRenderMode.High;
                return _settings.RenderMode;
            }
            set
            {
                if (_settings != null)
                {
                    _settings.RenderMode = value;
                    OnPropertyChanged("RenderMode");
                }
            }
        }

        /// <summary>
        /// Filled in the constructor from every value of the enum, so a new enum member appears
        /// here automatically.
        /// </summary>
        public Services.eBatchRenderMode[] AvailableRenderModes { get; private set; }
        private List<BatchStyleViewModel> _availableStyles;

        private bool _exportMultipleMoods = true;

        public List<BatchStyleViewModel> AvailableStyles
        {
            get { return _availableStyles; }
            private set
            {
                SetProperty(ref _availableStyles, value, "AvailableStyles");
            }
        }

        public bool ExportMultipleMoods
        {
            get { return _exportMultipleMoods; }
            set
            {
                SetProperty(ref _exportMultipleMoods, value, "ExportMultipleMoods");

                // Swaps which shared list the UI binds to; items are not copied, so their Selected
                // flags carry across the switch.
                if (_exportMultipleMoods)
                    AvailableStyles = _stylesAllMoods;
                else
                    AvailableStyles = _stylesFirstMoodOnly;

                // Update the settings to match the UI
                var settings = _settings;
                if (settings != null && AvailableStyles != null)
                {
                    // Rebuilds Styles only from the now-visible list, which drops entries for the
                    // other moods. For example, if a style has 3 selected moods and the flag is
                    // turned off, only its mood-0 entry remains; turning it back on does not
                    // restore the other two.
                    settings.Styles =
                        new List<BatchStyle>(
                            from o in AvailableStyles where o.Selected select new BatchStyle() { StyleId = o.Style.Id, MoodIndex = o.MoodIndex });
                }
            }
        }

        /// <summary>
        /// LoadStylesAsync is not awaited, so the constructor finishes before styles exist; the
        /// lists and AvailableStyles stay null until the load completes.
        /// </summary>
        public BatchRenderSettingsViewModel()
        {
            // Load the styles
            LoadStylesAsync();

            // Populate the available render modes.
            AvailableRenderModes = (Services.eBatchRenderMode[])Enum.GetValues(typeof(Services.eBatchRenderMode));

            SelectAllStylesCommand = new RelayCommand((o) => {
                SelectStyles(true);
            });
            SelectNoStylesCommand = new RelayCommand((o) => {
                SelectStyles(false);
            });
        }

        // Load the list of available styles
        private async void LoadStylesAsync()
        {
            try
            {
                // Any failure here or below is swallowed by the empty catch, which leaves both
                // lists null and makes the final UpdateSelectedStylesUI call a no-op.
                IStyle[] styles = await TemplateLibraryService.GetAvailableStylesAsync();

                // Generate a batch style view model for each mood.
                var stylesAllMoods = new List<BatchStyleViewModel>();
                var stylesFirstMoodOnly = new List<BatchStyleViewModel>();

                foreach (var style in styles)
                {
                    // Each mood index becomes its own item, so a style with 3 moods yields 3
                    // items, and a style with no moods yields none in either list.
                    for (int i = 0; i < style.Moods.Length; i++)
                    {
                        var item = new BatchStyleViewModel(style, i);
                        // The sender is cast, and style_PropertyChanged tolerates a null result
                        // from that cast.
                        item.PropertyChanged += (o,e) => style_PropertyChanged(o as BatchStyleViewModel, e);
                        stylesAllMoods.Add(item);
                        // The mood-0 item is added to both lists as the same instance, so
                        // selecting it in either view updates both.
                        if (i == 0)
                            stylesFirstMoodOnly.Add(item);
                    }
                }

                // Assigned before the dispatcher call so that the UI-thread lambda and
                // UpdateSelectedStylesUI both see the finished lists.
                _stylesAllMoods = stylesAllMoods;
                _stylesFirstMoodOnly = stylesFirstMoodOnly;

                // The bound AvailableStyles property is set through the main view's dispatcher.
                // RunAsync is not awaited, so UpdateSelectedStylesUI below can run before this
                // assignment.
                var dispatcher = CoreApplication.MainView.CoreWindow.Dispatcher;
                var ignored = dispatcher.RunAsync(CoreDispatcherPriority.Normal, () =>
                    {
                        if (ExportMultipleMoods)
                            AvailableStyles = _stylesAllMoods;
                        else
                            AvailableStyles = _stylesFirstMoodOnly;
                    });


            }
            catch 
            {
            }

            // Set them selected by default.
            UpdateSelectedStylesUI();
        }

        // Select all styles or no styles
        private void SelectStyles(bool select)
        {
            // Covers both lists because either one can be bound; lists that are still null before
            // loading finishes are skipped.
            for (int i = 0; i < 2; i++)
            {
                var list = i == 0 ? _stylesAllMoods : _stylesFirstMoodOnly;
                if (list != null)
                {
                    foreach (var style in list)
                        style.Selected = select;
                }
            }
        }

        // This method is called when a property of a BatchStyle is changed in the UI, which happens
        // when the user toggles the 'selected' state of a particular style.
        // When this occurs, the settings must be updated, and a property change event must be raised
        // to make sure the 'preview' in the Batch Render Options panel updates.
        // The _inUpdateSelectedStyles flag is set when the selected styles settings are changed so
        // that the selected states of the styles are not reset after changing the settings.
        private void style_PropertyChanged(BatchStyleViewModel style, PropertyChangedEventArgs e)
        {
            var settings = _settings;
            if (settings != null && settings.Styles != null 
                && !_inUpdateSelectedStyles 
                && style != null && e.PropertyName == "Selected")
            {
                // Entries are matched on style id and mood index together. An entry is added only
                // when none matches, so this path never creates duplicates, and Remove deletes
                // only the first match.
                var existing = settings.Styles.FirstOrDefault( o => o.StyleId == style.Style.Id && o.MoodIndex == style.MoodIndex);
                if (existing == null && style.Selected)
                {
                    settings.Styles.Add(new BatchStyle()
                    {
                        StyleId = style.Style.Id,
                        MoodIndex = style.MoodIndex
                    });
                }
                else if (existing != null && !style.Selected)
                {
                    settings.Styles.Remove(existing);
                }
            }
        }

        // Update the selected state of the UI from the settings.
        private void UpdateSelectedStylesUI()
        {
            // Setting Selected below raises PropertyChanged for each item; this flag makes
            // style_PropertyChanged ignore those events instead of editing Styles while it is
            // being read.
            _inUpdateSelectedStyles = true;

            var settings = _settings;
            if (_stylesAllMoods != null && settings != null)
            {
                // When settings carry no style list, every mood of every loaded style is recorded
                // as chosen. The items' Selected flags are not touched in this branch.
                if (settings.Styles == null)
                {
                    // If styles in the _settings hasn't been set yet, default to all styles
                    // all moods, and set _settings to reflect the all styles.
                    settings.Styles = new List<BatchStyle>(_stylesAllMoods.Select(o => new BatchStyle()
                    {
                        StyleId = o.Style.Id,
                        MoodIndex = o.MoodIndex
                    }).ToArray());
                }
                else
                {
                    foreach (var s in _stylesAllMoods)
                    {
                        // An item is selected exactly when a matching style id and mood index pair
                        // exists in Styles. Items with no matching entry are cleared, and entries
                        // with no matching item are left in place.
                        s.Selected = null != settings.Styles.FirstOrDefault(o => o.StyleId == s.Style.Id && o.MoodIndex == s.MoodIndex);
                    }
                }
            }

            _inUpdateSelectedStyles = false;
        }
    }
}
