// Stand-in for the licence server's check: it refuses every key.
namespace HanumanInstitute.Apps;

/// <summary>Checks licence keys.</summary>
public class LicenseEngine
{
    /// <summary>Whether a valid key was given; none is valid here.</summary>
    public bool IsLicensed => false;

    /// <summary>Checks a key; this stand-in refuses them all.</summary>
    public bool Validate(string? key) => IsLicensed;
}
