namespace BRAVANIA.Core.Blackboard;

/// <summary>
/// The state slices accepted through IPlatformBlackboardWriter.Report, keyed by slice type.
/// </summary>
public sealed class PlatformBlackboardSnapshot
{
    public IReadOnlyDictionary<Type, IPlatformStateSlice> Slices { get; init; } =
        new Dictionary<Type, IPlatformStateSlice>();
}
