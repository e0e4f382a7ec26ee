/*
 * Turns an offline license envelope into a prefixed text code by serializing it to compact JSON
 * and Base64URL-encoding the UTF-8 bytes, and turns pasted input back into envelope JSON.
 * NormalizeToEnvelopeJson accepts raw JSON, prefixed codes with the prefix matched
 * case-insensitively, or bare bodies. When it cannot produce JSON it returns the trimmed input
 * unchanged instead of throwing, so the caller's validation reports the error.
 */
using System;
using System.Text;
using Newtonsoft.Json;

namespace BRAVANIA.Core.License;

/// <summary>
/// 离线授权激活码编码器。
/// 激活码只是离线授权 JSON 的可传输包装，不包含额外业务权限，也不参与签名计算。
/// </summary>
public static class OfflineLicenseCode
{
    /// <summary>
    /// 激活码固定前缀，便于环境准备页和排障时识别。
    /// </summary>
    public const string Prefix = "SDMLIC-";

    /// <summary>
    /// 将授权文件对象编码为短文本激活码。
    /// 同一个授权 JSON 多次编码结果应保持一致，便于重复导入和测试。
    /// </summary>
    public static string Encode(OfflineLicenseEnvelope envelope)
    {
        ArgumentNullException.ThrowIfNull(envelope);
        var json = JsonConvert.SerializeObject(envelope, Formatting.None);
        var body = Base64UrlCodec.Encode(Encoding.UTF8.GetBytes(json));
        return Prefix + body;
    }

    /// <summary>
    /// 将激活码还原为原始授权 JSON。
    /// 输入本身为 JSON 时直接返回；无法识别的输入原样返回，由调用方统一校验。
    /// </summary>
    public static string NormalizeToEnvelopeJson(string? input)
    {
        // Null becomes an empty string; whitespace-only input comes back as is.
        if (string.IsNullOrWhiteSpace(input))
            return input ?? string.Empty;

        var value = input.Trim();
        if (value.StartsWith("{", StringComparison.Ordinal))
            return value;

        // Without the prefix, the whole value is tried as a bare body.
        var body = value.StartsWith(Prefix, StringComparison.OrdinalIgnoreCase)
            ? value[Prefix.Length..]
            : value;

        // Removes spaces and line breaks added when the code was wrapped or copied, before
        // decoding.
        body = StripWhitespace(body);
        if (body.Length == 0)
            return value;

        // 兼容把裸 Base64URL 主体误判为激活码的情况。
        try
        {
            var json = Encoding.UTF8.GetString(Base64UrlCodec.Decode(body));
            // Only text that starts like a JSON object counts; decoded content of any other kind
            // falls through to returning the trimmed input.
            if (json.TrimStart().StartsWith("{", StringComparison.Ordinal))
                return json;
        }
        catch (FormatException)
        {
            // 留给授权服务的统一校验返回更准确的错误。
        }
        return value;
    }

    private static string StripWhitespace(string value)
    {
        var chars = new StringBuilder(value.Length);
        foreach (var c in value)
        {
            if (!char.IsWhiteSpace(c))
                chars.Append(c);
        }
        return chars.ToString();
    }
}
