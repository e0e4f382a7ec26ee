/*
 * Writes security audit entries and queries them with optional time, user and action filters,
 * capped by maxCount.
 */
namespace BRAVANIA.Core.Abstractions;

public interface ISecurityAuditService
{
    void Log(SecurityAuditEntry entry);

    Task<IReadOnlyList<SecurityAuditEntry>> QueryAsync(
        DateTime? from = null,
        DateTime? to = null,
        string? username = null,
        string? action = null,
        int maxCount = 500,
        CancellationToken ct = default);
}
