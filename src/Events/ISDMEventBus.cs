namespace BRAVANIA.Core.Events;

/// <summary>
/// 类型化事件总线接口。
/// 支持：强类型事件、同步发布、异步发布、IDisposable 退订。
/// </summary>
public interface ISDMEventBus
{
    /// <summary>发布事件（同步）。</summary>
    void Publish<TEvent>(TEvent @event) where TEvent : ISDMEvent;

    /// <summary>发布事件（异步）。</summary>
    Task PublishAsync<TEvent>(TEvent @event, CancellationToken ct = default) where TEvent : ISDMEvent;

    /// <summary>订阅特定类型的事件。</summary>
    /// <returns>IDisposable — Dispose 即取消订阅。</returns>
    IDisposable Subscribe<TEvent>(Action<TEvent> handler) where TEvent : ISDMEvent;

    /// <summary>订阅特定类型的事件（异步处理）。</summary>
    IDisposable Subscribe<TEvent>(Func<TEvent, CancellationToken, Task> handler) where TEvent : ISDMEvent;
}
