/*
 * Templated control that shows a collection of audio items sorted by ListName and keeps one
 * selected item in step with a ListView from its template. Replacing ItemsSource recomputes
 * ItemsSourceOrdered. Selection flows both ways: a pick in the list sets SelectedItem, and setting
 * SelectedItem pushes it into the list and raises SelectedItemChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using VideoCleaner.Models;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace VideoCleaner.Controllers
{
    /// <summary>
    /// The music popup: the tracks of ItemsSource in alphabetical order, each a MusicListItem that plays a sample.
    /// </summary>
    public sealed class PopUpMusicList : Windows.UI.Xaml.Controls.Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource",
            typeof(ObservableCollection<AudioItem>),
            typeof(PopUpMusicList),
            new PropertyMetadata(null, ItemsSourceChangedCallback));

        public static readonly DependencyProperty ItemsSourceOrderedProperty = DependencyProperty.Register(
            "ItemsSourceOrdered",
            typeof(IOrderedEnumerable<AudioItem>),
            typeof(PopUpMusicList),
            new PropertyMetadata(null));

        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            "SelectedItem",
            typeof(AudioItem),
            typeof(PopUpMusicList),
            new PropertyMetadata(null, SelectedItemChangedCallback));

        private ListView _menuList;

        public PopUpMusicList()
        {
            // The default template is looked up by this type, and it must supply a ListView named
            // menuList.
            this.DefaultStyleKey = typeof(PopUpMusicList);
        }

        public string ListIdentifier { get; set; }

        public ObservableCollection<AudioItem> ItemsSource
        {
            get { return (ObservableCollection<AudioItem>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public IOrderedEnumerable<AudioItem> ItemsSourceOrdered
        {
            get { return (IOrderedEnumerable<AudioItem>)GetValue(ItemsSourceOrderedProperty); }
            set { SetValue(ItemsSourceOrderedProperty, value); }
        }

        public AudioItem SelectedItem
        {
            get { return (AudioItem)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public event EventHandler SelectedItemChanged;

        private static void ItemsSourceChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (PopUpMusicList)d;
            var items = e.NewValue as ObservableCollection<AudioItem>;

            // OrderBy is deferred, so the ordered view reads the current collection each time it
            // is enumerated; this callback runs only when ItemsSource is replaced, not when items
            // are added.
            control.ItemsSourceOrdered = items == null ? null : items.OrderBy(o => o.ListName);
        }

        private static void SelectedItemChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PopUpMusicList control = d as PopUpMusicList;
            if (control == null)
                return;

            // The comparison ends the round trip: a list pick sets SelectedItem, and this callback
            // finds the list already holds it, so it does not set it again.
            if (control._menuList != null && control._menuList.SelectedItem != e.NewValue)
                control._menuList.SelectedItem = e.NewValue;

            // Raised for every change of SelectedItem, whether it came from the list or from code.
            if (control.SelectedItemChanged != null)
                control.SelectedItemChanged(control, EventArgs.Empty);
        }

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _menuList = this.GetTemplateChild("menuList") as ListView;
            _menuList.SelectionChanged += menuList_SelectionChanged;
            // A SelectedItem set before the template was applied is pushed into the list here.
            _menuList.SelectedItem = SelectedItem;
        }

        private void menuList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Deselections carry no added item and are ignored, so SelectedItem keeps the last
            // pick.
            if (e.AddedItems.Count == 0)
                return;

            this.SelectedItem = (AudioItem)e.AddedItems[0];
        }
    }
}
