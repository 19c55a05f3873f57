/*
 * Settings window typed to SettingsViewModel through CommonWindow, with its controls defined in
 * the paired XAML markup.
 */
using Avalonia.Markup.Xaml;
using HanumanInstitute.Avalonia;
using HanumanInstitute.Player432Hz.ViewModels;

namespace HanumanInstitute.Player432Hz.Views
{
    /// <summary>
    /// Interaction logic for SettingsView.axaml.
    /// </summary>
    public class SettingsView : CommonWindow<SettingsViewModel>
    {
        /// <summary>
        /// Loading the XAML here builds this window's controls; without it the window shows
        /// nothing.
        /// </summary>
        protected override void Initialize() => AvaloniaXamlLoader.Load(this);
    }
}
