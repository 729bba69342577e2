// Stands in for Caliburn.Micro.BindableCollection<T> (Caliburn.Micro MVVM framework, not served here): an observable collection.
using System.Collections.ObjectModel;

namespace Caliburn.Micro
{
    /// <summary>
    /// Unlike Caliburn.Micro's, change events are not marshalled to the UI thread.
    /// </summary>
    public class BindableCollection<T> : ObservableCollection<T>
    {
    }
}
