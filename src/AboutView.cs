/*
 * Window for the About screen, typed by AboutViewModel, whose layout is loaded from its matching
 * Avalonia XAML markup.
 */
using Avalonia.Markup.Xaml;
using HanumanInstitute.Avalonia;
using HanumanInstitute.Player432Hz.ViewModels;

namespace HanumanInstitute.Player432Hz.Views {
    public class AboutView : CommonWindow<AboutViewModel> {
        protected override void Initialize() {
            AvaloniaXamlLoader.Load(this);
        }

        /// <summary>
        /// Empty constructor; the XAML is loaded in the Initialize override, not here.
        /// </summary>
        public AboutView() {
        }
    }
}
