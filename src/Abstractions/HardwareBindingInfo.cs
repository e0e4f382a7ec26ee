using Newtonsoft.Json;

namespace BRAVANIA.Core.Abstractions;

/// <summary>
/// The hardware snapshot bound into a licence payload when it is issued.
/// </summary>
public sealed class HardwareBindingInfo
{
    [JsonProperty("deviceId")]
    public string DeviceId { get; set; } = string.Empty;

    [JsonProperty("fingerprintHash")]
    public string FingerprintHash { get; set; } = string.Empty;
}
