namespace HanumanInstitute.Player432Hz.Models;

/// <summary>An audio file of a playlist.</summary>
/// <param name="FilePath">The file's full path.</param>
public record MusicFile(string FilePath)
{
    /// <summary>What the list shows: the file's name.</summary>
    public string Title => Path.GetFileName(FilePath);
}
