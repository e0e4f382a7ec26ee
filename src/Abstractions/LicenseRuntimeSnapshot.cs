namespace BRAVANIA.Core.Abstractions;

/// <summary>
/// Runtime counted against the licence; MaxAppRuntimeSeconds is null when no cap is set.
/// </summary>
public sealed class LicenseRuntimeSnapshot
{
    public long AppRuntimeSeconds { get; set; }
    public long? MaxAppRuntimeSeconds { get; set; }
}
