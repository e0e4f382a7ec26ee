/*
 * License token contract covering authorization state, expiry, device id, and snapshots of the
 * license, hardware fingerprint and runtime, plus async validation and license-key activation.
 */
namespace BRAVANIA.Core.Abstractions;

public interface ITokenService
{
    bool IsAuthorized { get; }
    DateTime? ExpirationTime { get; }
    string? DeviceId { get; }
    LicenseAuthorizationStatus Status { get; }
    LicenseAuthorizationSnapshot? CurrentSnapshot { get; }

    HardwareFingerprintSnapshot? HardwareFingerprint { get; }

    LicenseRuntimeSnapshot? RuntimeSnapshot { get; }

    Task<bool> ValidateAsync(CancellationToken ct = default);

    Task<bool> ActivateAsync(string licenseKey, CancellationToken ct = default);

    LicenseInfo GetLicenseInfo();
}
