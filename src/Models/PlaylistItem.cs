namespace HanumanInstitute.Player432Hz.Models;

/// <summary>A playlist as the settings keep it: its name and its folders.</summary>
public class PlaylistItem
{
    public string Name { get; set; } = "";
    public List<string> Folders { get; set; } = [];
}
