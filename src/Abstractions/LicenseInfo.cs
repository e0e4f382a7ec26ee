namespace BRAVANIA.Core.Abstractions;

/// <summary>
/// The licence as shown to the user; ExpirationTime is null when it has no fixed end.
/// </summary>
public sealed class LicenseInfo
{
    public LicenseType Type { get; set; }
    public string CustomerName { get; set; } = string.Empty;
    public DateTime? ExpirationTime { get; set; }
}
