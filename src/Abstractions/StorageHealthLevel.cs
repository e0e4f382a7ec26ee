namespace BRAVANIA.Core.Abstractions;

/// <summary>
/// 存储健康等级（由低到高：正常 → 告警 → 清理中 → 写保护）。
/// 供 <see cref="IStorageHealthService"/> 向宿主与消费方（Toast/日志/采集）广播，实现三级紧急响应。
/// </summary>
public enum StorageHealthLevel
{
    /// <summary>正常：记录/归档持续写入。</summary>
    Normal = 0,
    /// <summary>告警：空闲低于告警线，Toast 提示清理。</summary>
    Warning = 1,
    /// <summary>清理中：自动清理旧日志/历史，触发缓存落盘兜底。</summary>
    Critical = 2,
    /// <summary>写保护：高频采集数据只入内存环形缓冲、禁止写盘，仅采集关键数据（控制/安全）与内存/缓冲数据。</summary>
    Exhausted = 3
}
