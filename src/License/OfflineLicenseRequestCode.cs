/*
 * Encodes a machine-code request as a prefixed Base64URL string of compact JSON, decodes such
 * strings back, and builds a request from a hardware fingerprint snapshot. Unlike the license
 * code, NormalizeToRequestJson throws InvalidDataException for an empty body, bad Base64 or
 * non-object content. Decode therefore reports malformed code text as InvalidDataException, while
 * malformed raw JSON surfaces as Json.NET's own exception. The factory copies only usable hardware
 * factors and fills product details from AppInfo.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using BRAVANIA.Core.Abstractions;

namespace BRAVANIA.Core.License;

/// <summary>
/// 离线授权机器码编解码。
/// 机器码是客户当前机器的硬件证据快照，这里只定义传输格式和解析方式，不保留任何私有密钥。
/// </summary>
public static class OfflineLicenseRequestCode
{
    /// <summary>
    /// 机器码固定前缀，便于环境准备页和排障时识别。
    /// </summary>
    public const string Prefix = "SDMREQ-";

    /// <summary>
    /// Omits null properties and writes dates as UTC, which keeps the code short and its timestamps
    /// independent of the local zone.
    /// </summary>
    private static readonly JsonSerializerSettings CompactJsonSettings = new()
    {
        NullValueHandling = NullValueHandling.Ignore,
        DateTimeZoneHandling = DateTimeZoneHandling.Utc
    };

    /// <summary>
    /// 将机器码对象编码为紧凑文本。
    /// </summary>
    public static string Encode(OfflineLicenseRequest request)
    {
        ArgumentNullException.ThrowIfNull(request);
        var json = JsonConvert.SerializeObject(request, Formatting.None, CompactJsonSettings);
        var body = Base64UrlCodec.Encode(Encoding.UTF8.GetBytes(json));
        return Prefix + body;
    }

    /// <summary>
    /// 将机器码文本解码为请求对象。
    /// 此方法只做格式还原，不校验授权签名或机器硬件是否匹配。
    /// </summary>
    public static OfflineLicenseRequest Decode(string? input)
    {
        if (string.IsNullOrWhiteSpace(input))
            throw new InvalidDataException("机器码为空。");

        // Input is trimmed here and again inside normalization; JSON parse errors from Json.NET
        // are not wrapped.
        var request = JsonConvert.DeserializeObject<OfflineLicenseRequest>(NormalizeToRequestJson(input.Trim()));
        if (request == null)
            throw new InvalidDataException("机器码无法解析为授权申请。");

        return request;
    }

    public static string NormalizeToRequestJson(string? input)
    {
        // Null or whitespace-only input returns without throwing, but Decode rejects such input
        // before reaching this.
        if (string.IsNullOrWhiteSpace(input))
            return input ?? string.Empty;

        var value = input.Trim();
        if (value.StartsWith("{", StringComparison.Ordinal))
            return value;

        var body = value.StartsWith(Prefix, StringComparison.OrdinalIgnoreCase)
            ? value[Prefix.Length..]
            : value;
        body = StripWhitespace(body);
        if (body.Length == 0)
            throw new InvalidDataException("机器码正文为空。");

        try
        {
            var bytes = Base64UrlCodec.Decode(body);
            var json = Encoding.UTF8.GetString(bytes);
            if (json.TrimStart().StartsWith("{", StringComparison.Ordinal))
                return json;
        }
        catch (FormatException ex)
        {
            throw new InvalidDataException("机器码格式无效。", ex);
        }

        // Reached when the body decodes but is not a JSON object, for example valid Base64 of
        // plain text.
        throw new InvalidDataException("机器码无法识别为授权申请。");
    }

    private static string StripWhitespace(string value)
    {
        var builder = new StringBuilder(value.Length);
        foreach (var c in value)
        {
            if (!char.IsWhiteSpace(c))
                builder.Append(c);
        }
        return builder.ToString();
    }
}

/// <summary>
/// 授权申请构造器。
/// </summary>
public static class OfflineLicenseRequestFactory
{
    /// <summary>
    /// The id text is "REQ-" (4) + 14 timestamp digits + "-" (1) + 32 hex digits = 51 characters;
    /// keeping 31 leaves the timestamp and the first 12 GUID hex digits.
    /// </summary>
    private const int RequestIdLength = 31;

    public static OfflineLicenseRequest Create(HardwareFingerprintSnapshot hardware)
    {
        ArgumentNullException.ThrowIfNull(hardware);

        // The id and CreatedAtUtc read UtcNow separately, so they can differ slightly. Factors
        // that are unavailable or have a blank type or hash are dropped, and the rest are copied
        // into new objects rather than shared with the snapshot.
        return new OfflineLicenseRequest
        {
            RequestId = $"REQ-{DateTime.UtcNow:yyyyMMddHHmmss}-{Guid.NewGuid():N}"[..RequestIdLength],
            DeviceId = hardware.DeviceId,
            FingerprintHash = hardware.FingerprintHash,
            FingerprintPolicyVersion = hardware.PolicyVersion,
            CreatedAtUtc = DateTime.UtcNow,
            Product = AppInfo.Product,
            ProductVersion = AppInfo.Version,
            Factors = (hardware.Factors ?? Array.Empty<HardwareFactorInfo>())
                .Where(factor => factor.Available && !string.IsNullOrWhiteSpace(factor.Type) && !string.IsNullOrWhiteSpace(factor.Hash))
                .Select(factor => new HardwareFactorInfo
                {
                    Type = factor.Type,
                    Hash = factor.Hash,
                    Weight = factor.Weight,
                    Available = factor.Available
                })
                .ToList()
        };
    }
}
