/*
 * License check outcomes; Valid is zero, and every other value names a specific failure reason.
 */
namespace BRAVANIA.Core.Abstractions;

public enum LicenseAuthorizationStatus
{
    Valid = 0,
    MissingLicense = 1,
    InvalidLicenseFormat = 2,
    InvalidSignature = 3,
    HardwareMismatch = 4,
    RuntimeExceeded = 5,
    ExpiredByDate = 6,
    TamperedRuntimeLedger = 7,
    NotYetValid = 8
}
