/*
 * Read-only view of the current storage level and free byte count.
 */
namespace BRAVANIA.Core.Abstractions;

/// <summary>
/// 存储健康监控服务 —— 监控关键写入盘空闲空间，按阈值触发三级紧急处理（告警/清理/保护），保障采集与控制。
/// </summary>
public interface IStorageHealthService
{
    StorageHealthLevel Level { get; }
    long FreeBytes { get; }
}
