/*
 * Tests drive the shared view models from ViewModelLocator end to end: playlists and folders,
 * playback order and pitch, the settings dialog, licensing and the startup update check. Every
 * test mutates the same static objects, so each one builds its own temp playlist first. Playlist
 * creates a folder of files, adds a playlist and attaches the folder through a replaced picker.
 * Startup serves one HTTP reply on loopback and then awaits About.StartupAsync.
 */
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using HanumanInstitute.Player432Hz.Models;
using NAudio.Wave;
using Xunit;
using static HanumanInstitute.Player432Hz.ViewModelLocator;

namespace HanumanInstitute.Player432Hz.Tests;

/// <summary>The jobs, through the view models as ViewModelLocator joins them.</summary>
public class JobTests
{
    /// <summary>
    /// A module initializer runs before any test, so any config lookup that follows XDG_CONFIG_HOME
    /// resolves to a fresh empty temp folder rather than the user's own.
    /// </summary>
    [ModuleInitializer]
    internal static void UseTempConfig() =>
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateTempSubdirectory().FullName);

    private static string Playlist(params string[] files)
    {
        var dir = Directory.CreateTempSubdirectory().FullName;
        foreach (var f in files)
        {
            // A .wav file holds a C5 at A440: 523.25 Hz.
            using var wav = new WaveFileWriter(Path.Combine(dir, f), new WaveFormat(8000, 16, 1));
            // Only names ending in ".wav" get samples: 8000 samples at 8000 Hz is one second of
            // tone. Every other file is left as an empty WAV container.
            for (var i = 0; f.EndsWith(".wav") && i < 8000; i++) { wav.WriteSample((float)Math.Sin(2 * Math.PI * 523.25 * i / 8000)); }
        }
        Main.AddPlaylistCommand.Execute(null);
        // PickFolder is swapped for a delegate returning dir before AddFolderCommand runs on the
        // new current playlist.
        Main.PickFolder = () => Task.FromResult<string?>(dir);
        Main.Playlists.CurrentItem!.AddFolderCommand.Execute(null);
        return dir;
    }

    [Fact]
    public void Playlists_AddRenameDelete_KeptAcrossRuns()
    {
        var dir = Playlist();
        Main.Playlists.CurrentItem!.ItemName = "Calm";
        Settings.Save();
        Assert.Contains(AppSettings.Load().Playlists, p => p.Name == "Calm" && p.Folders.SequenceEqual([dir]));
        Main.DeletePlaylistCommand.Execute(null);
        Assert.DoesNotContain(Settings.Playlists, p => p.Name == "Calm");
        Assert.False(Main.DeletePlaylistCommand.CanExecute(null));
    }

    [Fact]
    public void Folders_AddCancelRemove_FilesFollow()
    {
        Playlist("a.wav", "b.MP3", "notes.txt");
        var playlist = Main.Playlists.CurrentItem!;
        // The expected list keeps "b.MP3" despite its upper-case extension and leaves out
        // notes.txt.
        Assert.Equal(["a.wav", "b.MP3"], FilesList.Files.Select(f => f.Title));
        // A null result mimics a cancelled picker, so the folder count should stay at one for
        // Single below.
        Main.PickFolder = () => Task.FromResult<string?>(null);
        playlist.AddFolderCommand.Execute(null);
        playlist.Folders.CurrentItem = playlist.Folders.Single();
        playlist.RemoveFolderCommand.Execute(null);
        Assert.Empty(FilesList.Files);
        Assert.False(playlist.RemoveFolderCommand.CanExecute(null));
    }

    [Fact]
    public void Play_SelectedFile_ShiftsPitch_NextWrapsOrShuffles()
    {
        Playlist("1.mp3", "2.mp3", "3.mp3");
        FilesList.Files.CurrentItem = FilesList.Files[2];
        FilesList.PlayPauseFileCommand.Execute(null);
        Assert.Equal(FilesList.Files[2].FilePath, SongPlayer.CurrentFile);
        // The default shift is 432/440 ≈ 0.981818, compared to 6 decimals.
        Assert.Equal(432.0 / 440, SongPlayer.Pitch, 6);
        // The third of three files was playing, so Next wraps to the first.
        Player.PlayNextCommand.Execute(null);
        Assert.Equal("1.mp3", SongPlayer.Title);
        Settings.IsShuffleActive = true;
        Player.PlayNextCommand.Execute(null);
        Settings.IsShuffleActive = false;
        Assert.NotEqual("1.mp3", SongPlayer.Title);
    }

    [Fact]
    public void Settings_CancelApplyDefault_AutoDetect()
    {
        Playlist("c5.wav");
        Main.PlayPlaylistCommand.Execute(null);
        SettingsDialog.Load();
        SettingsDialog.Settings.PitchFrom = 444;
        SettingsDialog.ApplyCommand.Execute(null);
        // After Apply, the rate becomes 432/444 ≈ 0.972973.
        Assert.Equal(432.0 / 444, SongPlayer.Pitch, 6);
        SettingsDialog.Settings.AutoDetectPitch = true;
        SettingsDialog.CancelCommand.Execute(null);
        Assert.False(Settings.AutoDetectPitch);
        SettingsDialog.OkCommand.Execute(null);
        // c5.wav holds a C5 tuned to A440, so the detected source pitch should be 440 to 2
        // decimals.
        Assert.Equal(440, SettingsDialog.Playback.SourcePitch, 2);
        SettingsDialog.RestoreDefaultCommand.Execute(null);
        SettingsDialog.ApplyCommand.Execute(null);
        Assert.Equal(440, Settings.PitchFrom);
    }

    [Fact]
    public void About_AnyKey_LeavesUnlicensed()
    {
        About.LicenseKey = "ABCD-1234";
        Assert.False(Settings.IsLicenseValid);
    }

    private static async Task<bool> Startup(string? feed)
    {
        // Port 0 lets the OS choose a free port; LocalEndpoint then gives the address for the feed
        // URL.
        var server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        Settings.UpdateFeedUrl = $"http://{server.LocalEndpoint}/";
        // Resetting the last check makes the interval count as passed, so StartupAsync queries the
        // feed.
        Settings.LastUpdateCheck = default;
        _ = Task.Run(async () =>
        {
            using var client = await server.AcceptTcpClientAsync();
            // The request is read once, up to 4096 bytes, before the reply is written.
            await client.GetStream().ReadAsync(new byte[4096]);
            await client.GetStream().WriteAsync(Encoding.ASCII.GetBytes($"HTTP/1.1 200 OK\r\nContent-Length: {feed!.Length}\r\n\r\n{feed}"));
        });
        // With no feed, the listener stops before any request can be accepted, so the check fails.
        if (feed == null) { server.Stop(); }
        return await About.StartupAsync();
    }

    [Fact]
    public async Task About_UpdateCheck_AtStartWhenIntervalPassed()
    {
        Settings.CheckForUpdates = UpdateInterval.Daily;
        Settings.ShowAtStartup = false;
        Assert.True(await Startup("9.0.0"));
        Assert.Equal("Version 9.0.0 is available", About.UrlRelease);
        Assert.False(await Startup("1.0.0"));
        Assert.Equal("You have the latest version", About.UrlRelease);
        Assert.False(await Startup(null));
        Assert.Equal("Could not check for updates", About.UrlRelease);
        // Twenty-three hours is inside the daily interval, so no check runs and startup returns
        // false until ShowAtStartup is set.
        Settings.LastUpdateCheck = DateTime.Now.AddHours(-23);
        Assert.False(await About.StartupAsync());
        Settings.ShowAtStartup = true;
        Assert.True(await About.StartupAsync());
    }
}
