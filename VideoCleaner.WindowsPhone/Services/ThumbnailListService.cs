/*
 * Shows the filters of one category in the grid's PopUpList and applies the one chosen. The
 * button's tag picks the category by its position in CategoryTags. A selection in the list goes to
 * the preview and pushes an undo that restores the filter chosen before. SelectedFilter is also
 * written back to the list, so the list and the preview show the same filter.
 */
using System;
using System.Linq;
using VideoCleaner.Analytics;
using VideoCleaner.Controllers;
using VideoCleaner.Models;
using VideoCleaner.Utils;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace VideoCleaner.Services
{
    /// <summary>
    /// The filter thumbnails: shows the filters of a category in the PopUpList and applies the chosen one to the preview.
    /// </summary>
    public class ThumbnailListService
    {
        /// <summary>
        /// The filter buttons, in the order of the categories of the filter library.
        /// </summary>
        internal static readonly string[] CategoryTags = { "B&W FILTERS", "B&W TONED FILTERS", "COLOR FILTERS", "EFFECTS" };

        private readonly StreamingPreviewService _previewService;
        private readonly UndoService _undoService;
        /// <summary>
        /// Indexed like CategoryTags. It may be null until filters are loaded, and then no list is
        /// shown.
        /// </summary>
        private FilterCategoryItem[] _filters;
        private PopUpList _popUpList;
        private string _shownTag;

        public ThumbnailListService(StreamingPreviewService previewService, FilterCategoryItem[] filters, UndoService undoService)
        {
            _previewService = previewService;
            _filters = filters;
            _undoService = undoService;
        }

        public FilterItem SelectedFilter { get; private set; }

        public void UpdateFilters(FilterCategoryItem[] filters)
        {
            _filters = filters;
        }

        /// <summary>
        /// Shows the filters of the button's category in the PopUpList of the grid, or hides them when they are shown.
        /// </summary>
        public void ShowThumbnailList(BoxButton item, Grid parentGrid)
        {
            if (_popUpList == null)
            {
                // Found and hooked once, on the first show; First throws when the grid has no
                // PopUpList.
                _popUpList = parentGrid.GetChildren().OfType<PopUpList>().First();
                _popUpList.SelectedItemChanged += PopUpList_SelectedItemChanged;
            }

            var tag = (string)item.Tag;
            var shown = _shownTag;
            HideList();

            // The tag's position in CategoryTags selects the category, e.g. "COLOR FILTERS" gives
            // index 2, so _filters[2].
            var index = Array.IndexOf(CategoryTags, tag);
            // A second tap on the shown category only hides the list, and a category beyond the
            // loaded ones shows nothing.
            if (shown == tag || _filters == null || index >= _filters.Length)
            {
                return;
            }

            _popUpList.ItemsSource = _filters[index].Filters.ToList();
            // Marks the filter in use; the handler ignores this selection since it equals
            // SelectedFilter.
            _popUpList.SelectedItem = SelectedFilter;
            _popUpList.Visibility = Visibility.Visible;
            _shownTag = tag;
        }

        public void HideList()
        {
            if (_popUpList != null)
            {
                _popUpList.Visibility = Visibility.Collapsed;
            }

            _shownTag = null;
        }

        public bool HasChanges()
        {
            return SelectedFilter != null;
        }

        /// <summary>
        /// Removes the filter (can be undone).
        /// </summary>
        public void ResetFilter()
        {
            if (SelectedFilter != null)
            {
                ChangeFilter(null);
            }
        }

        private void PopUpList_SelectedItemChanged(object sender, EventArgs e)
        {
            // Skips a cleared selection and a pick of the filter already in use, so neither pushes
            // an undo.
            if (_popUpList.SelectedItem == null || _popUpList.SelectedItem == SelectedFilter)
            {
                return;
            }

            ChangeFilter(_popUpList.SelectedItem);
            AnalyticsLogic.LogEditFilter(SelectedFilter);
        }

        private void ChangeFilter(FilterItem filter)
        {
            var previous = SelectedFilter;
            // The undo ignores its number and restores the filter captured in previous, which is
            // null when no filter was set.
            _undoService.AddUndo(_ => SetFilter(previous), 0, "filter");
            SetFilter(filter);
        }

        private void SetFilter(FilterItem filter)
        {
            SelectedFilter = filter;
            _previewService.Filter(filter == null ? null : filter.Filter);

            if (_popUpList != null)
            {
                // Keeps the list in step when the change comes from undo or reset.
                _popUpList.SelectedItem = filter;
            }
        }
    }
}
