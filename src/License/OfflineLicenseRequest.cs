/*
 * Describes the machine code a customer exports: request and device identifiers, the fingerprint
 * hash and its policy version, the hardware factors, creation time, and product name and version.
 * The JSON property names fix the wire format that OfflineLicenseRequestCode encodes and decodes,
 * so renaming them changes the code text.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using BRAVANIA.Core.Abstractions;

namespace BRAVANIA.Core.License;

/// <summary>
/// 客户导出的离线机器码。
/// 机器码列出授权码所需的硬件因子，不保存授权许可，也不包含旧授权码格式。
/// </summary>
public sealed class OfflineLicenseRequest
{
    /// <summary>
    /// 机器码格式版本，用于未来兼容校验。
    /// </summary>
    [JsonProperty("version")]
    public int Version { get; set; } = 1;

    [JsonProperty("requestId")]
    public string RequestId { get; set; } = string.Empty;

    [JsonProperty("deviceId")]
    public string DeviceId { get; set; } = string.Empty;

    [JsonProperty("fingerprintHash")]
    public string FingerprintHash { get; set; } = string.Empty;

    [JsonProperty("fingerprintPolicyVersion")]
    public int FingerprintPolicyVersion { get; set; } = 1;

    [JsonProperty("factors")]
    public List<HardwareFactorInfo> Factors { get; set; } = new();

    [JsonProperty("createdAtUtc")]
    public DateTime CreatedAtUtc { get; set; }

    [JsonProperty("product")]
    public string Product { get; set; } = string.Empty;

    [JsonProperty("productVersion")]
    public string ProductVersion { get; set; } = string.Empty;
}
