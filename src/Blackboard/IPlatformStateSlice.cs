/*
 * State slices carry a source sequence number and an observation time.
 */
namespace BRAVANIA.Core.Blackboard;

public interface IPlatformStateSlice
{
    long SourceSequence { get; }
    DateTimeOffset ObservedAt { get; }
}
