/*
 * Holds the chosen items; SelectedItem returns the first one, or null when the list is empty.
 */
namespace BRAVANIA.Core.Resources;

public sealed class ResourceSelectionResult
{
    public IReadOnlyList<ResourceSelectionItem> SelectedItems { get; init; } = Array.Empty<ResourceSelectionItem>();

    public ResourceSelectionItem? SelectedItem => SelectedItems.FirstOrDefault();
}
