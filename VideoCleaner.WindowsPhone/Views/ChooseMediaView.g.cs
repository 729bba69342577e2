#pragma warning disable 1591

namespace VideoCleaner.Views {
    partial class ChooseMediaView : global::Windows.UI.Xaml.Controls.Page, global::Windows.UI.Xaml.Markup.IComponentConnector {

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks", " 4.0.0.0")]
        private global::Windows.UI.Xaml.Controls.TextBlock NoVideosTextBlock;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks", " 4.0.0.0")]
        private global::Windows.UI.Xaml.Controls.GridView VideosGrid;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks", " 4.0.0.0")]
        private bool _contentLoaded;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks", " 4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            global::Windows.UI.Xaml.Application.LoadComponent(this, new global::System.Uri("ms-appx:///Views/ChooseMediaView.xaml"), global::Windows.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Application);

            NoVideosTextBlock = (global::Windows.UI.Xaml.Controls.TextBlock)this.FindName("NoVideosTextBlock");
            VideosGrid = (global::Windows.UI.Xaml.Controls.GridView)this.FindName("VideosGrid");

            this.Loaded += ChooseMediaView_Loaded;
            this.Unloaded += OnUnloaded;
            VideosGrid.ContainerContentChanging += VideosGrid_ContainerContentChanging;
        }

        // The item template's Button (Tapped="PreviewButton_Tapped") is connected as each item container gets its content.
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks", " 4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void VideosGrid_ContainerContentChanging(global::Windows.UI.Xaml.Controls.ListViewBase sender, global::Windows.UI.Xaml.Controls.ContainerContentChangingEventArgs args) {
            var root = args.ItemContainer.ContentTemplateRoot as global::Windows.UI.Xaml.Controls.Panel;
            if (root == null) {
                return;
            }
            foreach (var child in root.Children) {
                var button = child as global::Windows.UI.Xaml.Controls.Button;
                if (button != null) {
                    button.Tapped -= PreviewButton_Tapped;
                    button.Tapped += PreviewButton_Tapped;
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks", " 4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Connect(int connectionId, object target) {
            _contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
