namespace BRAVANIA.Core.Abstractions;

/// <summary>
/// 存储紧急清理处理器 —— 由具体可清理数据（日志/历史/缓存）实现，存储健康监控按级别调度。
/// </summary>
public interface IStorageEmergencyCleanupHandler
{
    /// <summary>
    /// Level says how severe the shortage is, so handlers can delete more at higher levels.
    /// </summary>
    void Cleanup(StorageHealthLevel level);
}
