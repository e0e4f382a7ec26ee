/*
 * Every internal event carries an id, a timestamp and a source name.
 */
namespace BRAVANIA.Core.Events
{
    /// <summary>
    /// 所有内部事件的基础接口
    /// </summary>
    public interface ISDMEvent
    {
        Guid EventId { get; }
        DateTimeOffset Timestamp { get; }
        string Source { get; }
    }
}
