/*
 * Audit depth levels, from None up to a full snapshot with justification.
 */
namespace BRAVANIA.Core.Security;

public enum AuditPolicy
{
    None = 0,
    Default = 1,
    WithParameters = 2,
    AlwaysWithFullSnapshot = 3,
    AlwaysWithFullSnapshotAndJustification = 4
}
