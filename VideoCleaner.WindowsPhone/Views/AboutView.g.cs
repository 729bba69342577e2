#pragma warning disable 1591

namespace VideoCleaner.Views {
    partial class AboutView : global::VideoCleaner.Views.PageBase, global::Windows.UI.Xaml.Markup.IComponentConnector {

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks", " 4.0.0.0")]
        private global::Windows.UI.Xaml.Controls.TextBlock PrivacyTextBlock;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks", " 4.0.0.0")]
        private global::Windows.UI.Xaml.Controls.TextBlock TermsTextBlock;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks", " 4.0.0.0")]
        private global::Windows.UI.Xaml.Controls.TextBlock FeedbackTextBlock;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks", " 4.0.0.0")]
        private bool _contentLoaded;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks", " 4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            global::Windows.UI.Xaml.Application.LoadComponent(this, new global::System.Uri("ms-appx:///Views/AboutView.xaml"), global::Windows.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Application);

            PrivacyTextBlock = (global::Windows.UI.Xaml.Controls.TextBlock)this.FindName("PrivacyTextBlock");
            TermsTextBlock = (global::Windows.UI.Xaml.Controls.TextBlock)this.FindName("TermsTextBlock");
            FeedbackTextBlock = (global::Windows.UI.Xaml.Controls.TextBlock)this.FindName("FeedbackTextBlock");

            PrivacyTextBlock.Tapped += PrivacyTapped;
            TermsTextBlock.Tapped += TermsTapped;
            FeedbackTextBlock.Tapped += FeedbackTapped;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks", " 4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Connect(int connectionId, object target) {
            _contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
