using Newtonsoft.Json;

namespace BRAVANIA.Core.Abstractions;

/// <summary>
/// One hashed hardware factor of a fingerprint; written into the SDMREQ machine request code.
/// </summary>
public sealed class HardwareFactorInfo
{
    [JsonProperty("type")]
    public string Type { get; set; } = string.Empty;

    [JsonProperty("hash")]
    public string Hash { get; set; } = string.Empty;

    [JsonProperty("weight")]
    public int Weight { get; set; }

    [JsonProperty("available")]
    public bool Available { get; set; }
}
