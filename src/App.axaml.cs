using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using Avalonia.Platform.Storage;
using Avalonia.Styling;
using HanumanInstitute.Player432Hz.ViewModels;
using HanumanInstitute.Player432Hz.Views;

namespace HanumanInstitute.Player432Hz;

/// <summary>Opens the main window; hands it the dialogs and folder picker.</summary>
public class App : Application
{
    public override void Initialize() => AvaloniaXamlLoader.Load(this);

    public override void OnFrameworkInitializationCompleted()
    {
        if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
        {
            var main = ViewModelLocator.Main;
            var view = new MainView { DataContext = main };
            main.PickFolder = async () =>
                (await view.StorageProvider.OpenFolderPickerAsync(new FolderPickerOpenOptions())).FirstOrDefault()?.TryGetLocalPath();
            main.ShowDialog = async vm =>
            {
                Window dialog = vm is SettingsViewModel ? new SettingsView() : new AboutView();
                dialog.DataContext = vm;
                vm.RequestClose += dialog.Close;
                await dialog.ShowDialog(view);
                vm.RequestClose -= dialog.Close;
            };
            view.Opened += async (_, _) =>
            {
                if (await ViewModelLocator.About.StartupAsync()) { await main.ShowAboutCommand.ExecuteAsync(null); }
            };
            desktop.Exit += (_, _) => ViewModelLocator.Settings.Save();
            desktop.MainWindow = view;
            ApplyTheme(ViewModelLocator.Settings.Theme);
        }
        base.OnFrameworkInitializationCompleted();
    }

    /// <summary>Applies a theme, Light or Dark, to the application.</summary>
    public static void ApplyTheme(string theme)
    {
        if (Current != null) { Current.RequestedThemeVariant = theme == "Dark" ? ThemeVariant.Dark : ThemeVariant.Light; }
    }
}
