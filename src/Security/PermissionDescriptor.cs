/*
 * Describes one permission by code, category, name and display name, each defaulting to an empty
 * string.
 */
namespace BRAVANIA.Core.Security;

public sealed class PermissionDescriptor
{
    public string Code { get; set; } = string.Empty;

    public string Category { get; set; } = string.Empty;

    public string Name { get; set; } = string.Empty;

    public string DisplayName { get; set; } = string.Empty;
}
