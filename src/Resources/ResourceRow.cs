/*
 * Immutable record that pairs a resource path with its display name and resource id.
 */
namespace BRAVANIA.Core.Resources;

public sealed record ResourceRow(
    string Path,
    string DisplayName,
    string ResourceId);
