namespace HanumanInstitute.Player432Hz.Models;

/// <summary>A playlist as the settings keep it.</summary>
public class PlaylistItem
{
    /// <summary>The playlist's name.</summary>
    public string Name { get; set; } = "";
    /// <summary>The folders whose audio files it plays.</summary>
    public List<string> Folders { get; set; } = [];
}
