/*
 * Groups permission descriptors under a named, displayable category; every property starts empty
 * rather than null.
 */
namespace BRAVANIA.Core.Security;

public sealed class PermissionCatalogCategory
{
    public string Name { get; set; } = string.Empty;

    public string DisplayName { get; set; } = string.Empty;

    public IReadOnlyList<PermissionDescriptor> Permissions { get; set; } = Array.Empty<PermissionDescriptor>();
}
