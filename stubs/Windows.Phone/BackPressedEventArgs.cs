// Stands in for Windows.Phone.UI.Input.BackPressedEventArgs (Windows Phone API, not in the Windows SDK).
namespace Windows.Phone.UI.Input
{
    public sealed class BackPressedEventArgs
    {
        public bool Handled { get; set; }
    }
}
