namespace BRAVANIA.Core.Abstractions;

/// <summary>
/// System log sink handed in by the host; LogEvent writes its EVT lines through it.
/// </summary>
public interface ILogService
{
    void Info(string message);
    void Warn(string message);
    void Error(string message, Exception? exception = null);
}
