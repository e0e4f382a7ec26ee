namespace BRAVANIA.Core.Abstractions;

/// <summary>
/// An operation entered through ICriticalOperationRegistry.Enter.
/// </summary>
public sealed record CriticalOperationSnapshot(string OperationName, string? Target);
