/*
 * Write side of the blackboard; Report takes a reference-type state slice and returns a bool.
 */
namespace BRAVANIA.Core.Blackboard;

public interface IPlatformBlackboardWriter
{
    bool Report<T>(T state) where T : class, IPlatformStateSlice;
}
