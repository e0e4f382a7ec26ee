using BRAVANIA.Core.Abstractions;

namespace BRAVANIA.Core.Events;

/// <summary>
/// 紧急清理请求事件。
/// 当存储健康等级升至 Emergency 时发布。
/// 各消费方（Recipe 热备废弃配方、Export 压缩、Logging 横幅警告）
/// 订阅此事件执行各自的清理行为。Core 本身不持有任何清理逻辑。
/// </summary>
public sealed class EmergencyCleanupRequestedEvent : BRAVANIAEventBase
{
    /// <summary>
    /// 发起清理请求时的存储健康等级。
    /// </summary>
    public StorageHealthLevel Level { get; }

    /// <summary>
    /// 构造事件。
    /// </summary>
    /// <param name="level">存储健康等级（通常为 Emergency）</param>
    public EmergencyCleanupRequestedEvent(StorageHealthLevel level)
    {
        // Level is only read-only state. The event does no cleanup itself; every subscriber
        // decides its own action based on this level.
        Level = level;
    }
}
