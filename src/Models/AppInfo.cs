namespace HanumanInstitute.Player432Hz.Models;

/// <summary>The texts the About window shows.</summary>
public record AppInfo(string Title, string AppSubtitle, string LicenseText, string ButtonText, Uri ButtonLink);
