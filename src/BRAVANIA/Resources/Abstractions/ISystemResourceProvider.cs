/*
 * Plugin contract that names a resource provider, returns its resource nodes asynchronously, and
 * lets callers subscribe and unsubscribe a change callback.
 */
using BRAVANIA.Resources.Models;

namespace BRAVANIA.Resources.Abstractions;

/// <summary>
/// 系统资源提供插件契约。
/// </summary>
public interface ISystemResourceProvider
{
    string Name { get; }
    Task<IReadOnlyList<SystemResourceNode>> GetResourcesAsync(CancellationToken cancellationToken = default);
    void SubscribeResourcesChanged(Action handler);
    void UnsubscribeResourcesChanged(Action handler);
}
