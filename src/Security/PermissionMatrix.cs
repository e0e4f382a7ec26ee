/*
 * Holds role permission lists plus per-user allow and deny overrides. UserPermissions and
 * UserDeniedPermissions are unserialized aliases over UserOverrides, so the JSON carries only
 * rolePermissions and userOverrides. The default dictionaries compare keys case-insensitively.
 */
using Newtonsoft.Json;

namespace BRAVANIA.Core.Security;

public sealed class PermissionMatrix
{
    [JsonIgnore]
    public Dictionary<string, List<string>> UserPermissions
    {
        get => UserOverrides.Allow;
        set => UserOverrides.Allow = value;
    }

    [JsonIgnore]
    public Dictionary<string, List<string>> UserDeniedPermissions
    {
        get => UserOverrides.Deny;
        set => UserOverrides.Deny = value;
    }

    [JsonProperty("rolePermissions")]
    public Dictionary<string, List<string>> RolePermissions { get; set; } = new(StringComparer.OrdinalIgnoreCase);

    [JsonProperty("userOverrides")]
    public PermissionUserOverrides UserOverrides { get; set; } = new();
}
