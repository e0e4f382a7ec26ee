/*
 * Per-user allow and deny lists serialized as allow and deny; the default dictionaries compare
 * keys case-insensitively.
 */
using Newtonsoft.Json;

namespace BRAVANIA.Core.Security;

public sealed class PermissionUserOverrides
{
    [JsonProperty("allow")]
    public Dictionary<string, List<string>> Allow { get; set; } = new(StringComparer.OrdinalIgnoreCase);

    [JsonProperty("deny")]
    public Dictionary<string, List<string>> Deny { get; set; } = new(StringComparer.OrdinalIgnoreCase);
}
