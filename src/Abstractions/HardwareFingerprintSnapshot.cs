namespace BRAVANIA.Core.Abstractions;

/// <summary>
/// The hardware fingerprint of this machine, read by the licence service; Factors may be null when
/// none were collected.
/// </summary>
public sealed class HardwareFingerprintSnapshot
{
    public string DeviceId { get; set; } = string.Empty;
    public string FingerprintHash { get; set; } = string.Empty;
    public int PolicyVersion { get; set; } = 1;
    public IReadOnlyList<HardwareFactorInfo>? Factors { get; set; }
}
