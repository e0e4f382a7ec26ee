/*
 * Read side of the platform blackboard, exposing the current snapshot.
 */
namespace BRAVANIA.Core.Blackboard;

public interface IPlatformBlackboard
{
    PlatformBlackboardSnapshot Snapshot { get; }
}
