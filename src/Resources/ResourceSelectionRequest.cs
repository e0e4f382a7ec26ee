/*
 * Describes one resource-picking request: a title, a type-filter title, the candidate items, the
 * paths already chosen and whether an empty choice is allowed. Each candidate is a mutable bag of
 * strings and flags that Clone copies field by field.
 */
namespace BRAVANIA.Core.Resources;

public sealed class ResourceSelectionRequest
{
    public string Title { get; set; } = string.Empty;

    public string TypeFilterTitle { get; set; } = string.Empty;

    /// <summary>
    /// Defaults to an empty array, so readers can enumerate the items without a null check.
    /// </summary>
    public IReadOnlyList<ResourceSelectionItem> Items { get; set; } = Array.Empty<ResourceSelectionItem>();

    /// <summary>
    /// Paths that are already selected, empty by default rather than null.
    /// </summary>
    public IReadOnlyList<string> CurrentPaths { get; set; } = Array.Empty<string>();

    public bool AllowEmpty { get; set; }
}

public sealed class ResourceSelectionItem
{
    public string Path { get; set; } = string.Empty;

    public string DisplayName { get; set; } = string.Empty;

    public string SourceId { get; set; } = string.Empty;

    public string SourceDisplayName { get; set; } = string.Empty;

    public string GroupPath { get; set; } = string.Empty;

    public string TypeId { get; set; } = string.Empty;

    public string TypeDisplayName { get; set; } = string.Empty;

    public string AccessDisplayName { get; set; } = string.Empty;

    public bool IsReadOnly { get; set; }

    public string Unit { get; set; } = string.Empty;

    public string ValueText { get; set; } = string.Empty;

    public bool IsMissing { get; set; }

    /// <summary>
    /// Assigns every property to a new instance; since all of them are strings or bools, the copy
    /// shares no mutable state with the original.
    /// </summary>
    public ResourceSelectionItem Clone()
    {
        return new ResourceSelectionItem
        {
            Path = Path,
            DisplayName = DisplayName,
            SourceId = SourceId,
            SourceDisplayName = SourceDisplayName,
            GroupPath = GroupPath,
            TypeId = TypeId,
            TypeDisplayName = TypeDisplayName,
            AccessDisplayName = AccessDisplayName,
            IsReadOnly = IsReadOnly,
            Unit = Unit,
            ValueText = ValueText,
            IsMissing = IsMissing
        };
    }
}
