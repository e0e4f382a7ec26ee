/*
 * Records operation log entries, either as whole entries or built from category, action, detail
 * and user, and supports filtered reads, clearing, export and history loading.
 */
namespace BRAVANIA.Plugin.SDK.Logging;

public interface IOperationLogger
{
    void Log(OperationLogEntry entry);
    void Log(string category, string action, string? detail = null, string? user = null);
    IReadOnlyList<OperationLogEntry> GetLogs(DateTime? from = null, DateTime? to = null, string? category = null);
    void Clear(DateTime? before = null);
    Task ExportAsync(string filePath, DateTime? from = null, DateTime? to = null);
    void EnsureHistoryLoaded();
}
