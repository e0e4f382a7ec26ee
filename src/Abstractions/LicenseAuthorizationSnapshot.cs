namespace BRAVANIA.Core.Abstractions;

/// <summary>
/// The outcome of the last licence check and the licence it concerned.
/// </summary>
public sealed class LicenseAuthorizationSnapshot
{
    public LicenseAuthorizationStatus Status { get; set; }
    public string LicenseId { get; set; } = string.Empty;
}
