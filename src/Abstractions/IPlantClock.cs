/*
 * Plant clock that an external sync can shift and that can be cleared again, reporting its offset,
 * source and the reason for the last sync.
 */
namespace BRAVANIA.Core.Abstractions;

/// <summary>
/// 产线逻辑时钟。
/// 平台默认使用本地系统时间；当未来接入 MES/EAP/SECS 快照或 GEM 时间同步后，
/// 平台后续生成的日志、报警、审计、证据和运行记录默认使用产线逻辑时间。
/// 该时间不是硬件控制时钟，实时控制循环仍应使用独立的单调时钟。
/// </summary>
public interface IPlantClock
{
    DateTimeOffset UtcNow { get; }
    DateTimeOffset Now { get; }
    TimeSpan Offset { get; }
    PlantClockSource Source { get; }
    bool IsSynced { get; }
    DateTimeOffset? LastSyncedAt { get; }
    string? LastSyncReason { get; }

    void ApplySync(DateTimeOffset externalUtc, PlantClockSource source, string? reason = null);
    void ClearSync(string? reason = null);
}

/// <summary>
/// None is zero, so an unset source defaults to None.
/// </summary>
public enum PlantClockSource
{
    None   = 0,
    SecsGem = 1,
    Mes    = 2,
    Eap    = 3,
    Manual = 4,
}
