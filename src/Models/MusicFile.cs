namespace HanumanInstitute.Player432Hz.Models;

/// <summary>An audio file, by its full path.</summary>
public record MusicFile(string FilePath)
{
    /// <summary>The file's name, which the list shows.</summary>
    public string Title => Path.GetFileName(FilePath);
}
