/*
 * Tracks named critical operations that are in progress. Enter and TryEnter return disposable
 * scopes, and TryBeginQuiescence returns a bool and passes back a lease and the blocking snapshots
 * through out parameters.
 */
using System.Collections.Generic;

namespace BRAVANIA.Core.Abstractions;

public interface ICriticalOperationRegistry
{
    IReadOnlyList<CriticalOperationSnapshot> GetActiveOperations();
    IDisposable Enter(string operationName, string? target = null);
    IDisposable? TryEnter(string operationName, string? target = null);
    bool TryBeginQuiescence(string reason, out IDisposable? lease, out IReadOnlyList<CriticalOperationSnapshot> blockers);
}
