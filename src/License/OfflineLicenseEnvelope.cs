using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using BRAVANIA.Core.Abstractions;

namespace BRAVANIA.Core.License;

/// <summary>
/// 离线授权文件的可传输包装。
/// Payload 和 Signature 均为 Base64URL，便于文本复制、粘贴和离线传输。
/// </summary>
public sealed class OfflineLicenseEnvelope
{
    /// <summary>
    /// 离线授权 envelope 版本，用于后续校验方式升级。
    /// </summary>
    [JsonProperty("version")]
    public int Version { get; set; } = 1;

    /// <summary>
    /// License 限制的当前签名算法。激活码不参与签名计算。
    /// </summary>
    [JsonProperty("algorithm")]
    public string Algorithm { get; set; } = "RSA_SHA256";

    /// <summary>
    /// 原始授权载荷 JSON 的 Base64URL 编码。验签必须使用这份原始字节，而不是重新序列化对象。
    /// </summary>
    [JsonProperty("payload")]
    public string Payload { get; set; } = string.Empty;

    /// <summary>
    /// 授权载荷签名，用于防止用户手工修改许可范围或到期时间。
    /// </summary>
    [JsonProperty("signature")]
    public string Signature { get; set; } = string.Empty;
}

/// <summary>
/// 已签名的离线授权载荷。
/// Payload 中的硬件绑定仅作为兼容快照存在，不作为改机硬阻断依据。
/// </summary>
public sealed class OfflineLicensePayload
{
    /// <summary>
    /// 本授权载荷由授权服务签发的统一 UTC 时间。
    /// 该时间随签名 Payload 一起发布；使用本地系统时间无法伪造。
    /// </summary>
    [JsonProperty("issuedAtUtc")]
    public DateTime IssuedAtUtc { get; set; }

    /// <summary>
    /// 授权开始生效的统一 UTC 时间。
    /// </summary>
    [JsonProperty("notBeforeUtc")]
    public DateTime NotBeforeUtc { get; set; }

    /// <summary>
    /// 授权过期的统一 UTC 时间；为空表示无固定日历期限。
    /// </summary>
    [JsonProperty("expiresAtUtc")]
    public DateTime? ExpiresAtUtc { get; set; }

    /// <summary>
    /// 免重验回退的最长运行时长，单位为秒；为空表示不设置运行时长上限。
    /// </summary>
    [JsonProperty("maxAppRuntimeSeconds")]
    public long? MaxAppRuntimeSeconds { get; set; }

    /// <summary>
    /// 授权编号，用于审计授权来源和撤销。
    /// </summary>
    [JsonProperty("licenseId")]
    public string LicenseId { get; set; } = string.Empty;

    /// <summary>
    /// 授权客户名称。
    /// </summary>
    [JsonProperty("customerName")]
    public string CustomerName { get; set; } = string.Empty;

    /// <summary>
    /// 离线授权绑定的硬件快照；签发时通常随机器码一起提供。
    /// 为兼容已发布授权文件的签名，该字段继续保留，但当前版本不再用于硬件硬阻断。
    /// </summary>
    [JsonProperty("hardwareBinding")]
    public HardwareBindingInfo? HardwareBinding { get; set; }

    /// <summary>
    /// 版本或授权等级。
    /// </summary>
    [JsonProperty("edition")]
    public string Edition { get; set; } = string.Empty;

    /// <summary>
    /// 允许启用的应用能力标识。
    /// </summary>
    [JsonProperty("features")]
    public List<string> Features { get; set; } = new();

    /// <summary>
    /// 签发授权时允许匹配的机器码快照版本。当前版本不再作为硬件硬阻断依据。
    /// </summary>
    [JsonProperty("fingerprintPolicyVersion")]
    public int FingerprintPolicyVersion { get; set; } = 1;
}
