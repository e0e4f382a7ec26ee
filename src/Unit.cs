/*
 * A struct with one meaningful value, used as a generic "no result" type. Every instance equals
 * every other, hashes to 0 and prints as "()".
 */
namespace BRAVANIA.Core;

/// <summary>
/// Minimal void-like type for async workflows.
/// </summary>
public readonly struct Unit : IEquatable<Unit>
{
    public static readonly Unit Value = new();

    public bool Equals(Unit other) => true;

    public override bool Equals(object? obj) => obj is Unit;

    public override int GetHashCode() => 0;

    public override string ToString() => "()";

    public static bool operator ==(Unit left, Unit right) => true;

    public static bool operator !=(Unit left, Unit right) => false;
}
