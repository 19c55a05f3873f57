using Avalonia.Markup.Xaml;

namespace HanumanInstitute.Player432Hz.Views {
    public class AboutView : HanumanInstitute.Avalonia.CommonWindow<HanumanInstitute.Player432Hz.ViewModels.AboutViewModel> {
        protected override void Initialize() {
            // Loads the AboutView XAML markup into this window's controls.
            AvaloniaXamlLoader.Load(this);
        }

        public AboutView() {
        }
    }
}
