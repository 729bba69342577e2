#pragma warning disable 1591

namespace VideoCleaner
{
    /// <summary>
    /// The entry point that the XAML compiler generates for the app.
    /// </summary>
    public static class Program
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks", " 4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        static void Main(string[] args)
        {
            // Runs before Application.Start. Start returns only when the app exits, and it creates
            // App in its callback.
            global::WinRT.ComWrappersSupport.InitializeComWrappers();
            global::Windows.UI.Xaml.Application.Start((p) => new App());
        }
    }
}

#pragma warning restore 1591
