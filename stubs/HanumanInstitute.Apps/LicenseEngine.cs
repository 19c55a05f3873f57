// Stand-in for the licence server's check: it refuses every key.
namespace HanumanInstitute.Apps;

/// <summary>Checks licence keys.</summary>
public class LicenseEngine
{
    /// <summary>Whether a valid key was given.</summary>
    public bool IsLicensed { get; private set; }

    /// <summary>Checks a key; this stand-in refuses them all.</summary>
    /// <returns>Whether the key is valid.</returns>
    public bool Validate(string? key)
    {
        IsLicensed = false;
        return IsLicensed;
    }
}
