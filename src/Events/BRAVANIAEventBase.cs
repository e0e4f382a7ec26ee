namespace BRAVANIA.Core.Events;

/// <summary>
/// Base of platform events: each event gets its own EventId and the time it was created; Source is
/// the event type's name.
/// </summary>
public abstract class BRAVANIAEventBase : ISDMEvent
{
    public Guid EventId { get; } = Guid.NewGuid();
    public DateTimeOffset Timestamp { get; } = DateTimeOffset.Now;
    public string Source => GetType().Name;
}
