/*
 * Converts between bytes and unpadded Base64URL text, and decodes such text straight into a JSON
 * object; the license code and machine-code types build on these helpers.
 */
using System;
using System.Text;
using Newtonsoft.Json;

namespace BRAVANIA.Core.License;

/// <summary>
/// Base64URL 编解码。
/// 传输载荷不补齐 "=" 填充，避免复制时引入额外干扰符号。
/// 校验方式必须在签名前后保持稳定，确保不同用户导入结果一致。
/// </summary>
public static class Base64UrlCodec
{
    /// <summary>
    /// 将无填充 Base64URL 字符串还原为二进制数据。
    /// 此方法只做格式还原，不保证载荷可信；后续仍必须校验签名和字段语义。
    /// </summary>
    public static byte[] Decode(string value)
    {
        var normal = value.Replace('-', '+').Replace('_', '/');
        // Restores padding: a 22-character body gives 22 % 4 = 2, so two '=' are added to reach
        // 24; a remainder of 1 gets three '=', which Convert.FromBase64String rejects with
        // FormatException.
        var padding = normal.Length % 4;
        if (padding > 0)
            normal = normal.PadRight(normal.Length + 4 - padding, '=');
        return Convert.FromBase64String(normal);
    }

    /// <summary>
    /// 将二进制数据编码为无填充 Base64URL 字符串。
    /// 机器码和授权载荷都使用该格式，便于人工转录、邮件传输和命令行粘贴。
    /// </summary>
    public static string Encode(byte[] bytes)
        => Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');

    /// <summary>
    /// Reads the decoded bytes as UTF-8 and hands them to Json.NET; bad Base64 throws
    /// FormatException from Decode.
    /// </summary>
    public static T? DecodeJson<T>(string value)
        => JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(Decode(value)));
}
