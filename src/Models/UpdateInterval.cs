namespace HanumanInstitute.Player432Hz.Models;

/// <summary>How often to check for updates; each value is its number of days.</summary>
public enum UpdateInterval
{
    Never = 0,
    Daily = 1,
    Weekly = 7,
    Monthly = 30
}
