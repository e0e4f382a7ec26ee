/*
 * Turns hardware fingerprints and random tokens into short, hand-copyable codes and back. Bytes
 * get a trailing big-endian CRC16, are written in Crockford Base32 and are grouped in fours behind
 * a type prefix. Machine codes carry a version byte plus the first 16 fingerprint bytes;
 * activation and usage codes carry 10 random bytes each. Decoding runs NormalizeBody, then
 * CrockfordDecode, then a CRC check, and parse failures surface as InvalidDataException. The Is*
 * methods classify text by prefix, except IsActivationCode, which also accepts unprefixed text
 * that passes the CRC.
 */
using System.Security.Cryptography;
using System.Text;

namespace BRAVANIA.Core.Security;

/// <summary>
/// 短码编解码（机器码 / 注册码 / 使用码的人类友好形式）。
///
/// <para><b>机器码</b>：1 字节版本 + SHA256 截断前 16 字节 + CRC16 = 19B，Crockford Base32 后 31 字符，
/// 外观 <c>SDMM-XXXX-XXXX-XXXX-XXXX-XXXX-XXXX-XXXX-XXX</c>。</para>
///
/// <para><b>注册码</b>：80 位随机 token + CRC16 = 12B，Crockford Base32 后 20 字符，
/// 外观 <c>SDMA-XXXX-XXXX-XXXX-XXXX-XXXX</c>。</para>
///
/// <para><b>编码字母表</b>：Crockford Base32 (<c>0-9 A-Z</c>，排除 <c>I/L/O/U</c> 防混淆 +
/// <c>O→0/I,L→1</c> 容错解码）。</para>
/// </summary>
public static class ShortLicenseCodes
{
    /// <summary>机器码前缀。</summary>
    public const string MachineCodePrefix = "SDMM-";

    /// <summary>激活码（注册码）前缀。</summary>
    public const string ActivationCodePrefix = "SDMA-";

    /// <summary>使用码前缀。</summary>
    public const string UsageCodePrefix = "SDMU-";

    /// <summary>
    /// 机器码结构版本号（第 1 字节）。
    /// </summary>
    public const byte MachineCodeVersion = 1;

    /// <summary>硬件指纹前 16 字节（SHA256 的前 128 位）作为机器码核心。</summary>
    public const int TruncatedFingerprintByteLength = 16;

    /// <summary>硬件指纹前 16 字节对应的 hex 字符长度（= 16 × 2）。</summary>
    public const int TruncatedFingerprintHexLength = TruncatedFingerprintByteLength * 2;

    /// <summary>注册码 token 随机字节（80 位）。</summary>
    public const int ActivationTokenByteLength = 10;

    /// <summary>Crockford Base32 字母表（已排除易混字符）。</summary>
    private const string CrockfordAlphabet = "0123456789ABCDEFGHJKMNPQRSTVWXYZ";

    /// <summary>
    /// 把硬件指纹 hash（hex 字符串）编码为短机器码。
    /// </summary>
    public static string EncodeMachineCode(string fingerprintHash)
    {
        // A 64-character SHA256 hex string is cut to its first 32 characters, which parse to
        // exactly 16 bytes, so the BlockCopy below stays within the array.
        byte[] truncated = Convert.FromHexString(TruncateFingerprintHex(fingerprintHash));
        byte[] payload = new byte[1 + TruncatedFingerprintByteLength];
        payload[0] = MachineCodeVersion;
        Buffer.BlockCopy(truncated, 0, payload, 1, TruncatedFingerprintByteLength);
        // The two CRC bytes bring the buffer to 19 bytes (152 bits), encoded as 31 characters;
        // because the version byte 0x01 begins with five zero bits, every machine code body starts
        // with the character 0.
        byte[] withCrc = AppendCrc16(payload);
        // The 31 characters become seven groups of four plus a final group of three.
        return FormatGrouped(MachineCodePrefix, CrockfordEncode(withCrc));
    }

    /// <summary>
    /// 由机器码解析出硬件指纹 hex 与 deviceId 四段式显示。
    /// 校验 CRC + version；失败抛 <see cref="InvalidDataException"/>。
    /// </summary>
    public static ShortMachineCodeInfo DecodeMachineCode(string input)
    {
        // NormalizeBody accepts the code with or without its prefix, in any case and with any
        // spacing; a 31-character body gives 155 bits, decoded to 19 bytes with the last 3 padding
        // bits dropped.
        byte[] raw = CrockfordDecode(NormalizeBody(input, MachineCodePrefix));
        // Only a minimum length is enforced; a longer body passes, and its last two bytes are then
        // read as the CRC.
        if (raw.Length < 1 + TruncatedFingerprintByteLength + 2)
        {
            throw new InvalidDataException("机器码长度不正确。");
        }

        int payloadLen = raw.Length - 2;
        byte[] core = raw.AsSpan(0, payloadLen).ToArray();
        // The CRC is stored high byte first, matching AppendCrc16.
        ushort declared = (ushort)((raw[payloadLen] << 8) | raw[payloadLen + 1]);
        ushort computed = Crc16Ccitt(core);
        if (declared != computed)
        {
            throw new InvalidDataException("机器码校验失败，请核对手抄字符。");
        }

        // The version is checked only after the CRC matches, so a copying mistake is reported as a
        // checksum failure rather than as an unsupported version.
        if (core[0] != MachineCodeVersion)
        {
            throw new InvalidDataException($"不支持的机器码版本：{core[0]}");
        }

        // Convert.ToHexString yields uppercase hex: 32 characters for the 16 fingerprint bytes.
        string hex = Convert.ToHexString(core.AsSpan(1, TruncatedFingerprintByteLength));
        return new ShortMachineCodeInfo(MachineCodeVersion, hex, ToDeviceId(hex));
    }

    /// <summary>生成一个新的注册码（激活码）。</summary>
    public static string CreateActivationCode()
    {
        // Ten random bytes plus the CRC make 12 bytes (96 bits), encoded as 20 characters in five
        // groups of four.
        byte[] payload = AppendCrc16(RandomNumberGenerator.GetBytes(ActivationTokenByteLength));
        return FormatGrouped(ActivationCodePrefix, CrockfordEncode(payload));
    }

    /// <summary>
    /// 规范化已存在的注册码（去 <c>SDMA-</c> 前缀 + 空白 + 连字符）并校验 CRC。
    /// </summary>
    public static string NormalizeActivationCode(string input)
    {
        // A 20-character body gives 100 bits, decoded to 12 bytes with the 4 padding bits
        // discarded.
        byte[] raw = CrockfordDecode(NormalizeBody(input, ActivationCodePrefix));
        if (raw.Length < ActivationTokenByteLength + 2)
        {
            throw new InvalidDataException("注册码长度不正确。");
        }

        // Everything before the last two bytes counts as the token, so the CRC covers the whole
        // decoded token whatever its length.
        int payloadLen = raw.Length - 2;
        byte[] token = raw.AsSpan(0, payloadLen).ToArray();
        ushort declared = (ushort)((raw[payloadLen] << 8) | raw[payloadLen + 1]);
        if (declared != Crc16Ccitt(token))
        {
            throw new InvalidDataException("注册码校验失败，请核对手抄字符。");
        }

        // Re-encoding the decoded bytes yields one canonical spelling: uppercase, confusable
        // letters already mapped to digits, a hyphen every four characters and the prefix
        // restored, whatever form the input took.
        return FormatGrouped(ActivationCodePrefix, CrockfordEncode(raw));
    }

    /// <summary>生成一个新的使用码。</summary>
    public static string CreateUsageCode()
    {
        // Same layout as an activation code; only the prefix differs, so the body alone cannot
        // tell the two apart.
        byte[] payload = AppendCrc16(RandomNumberGenerator.GetBytes(ActivationTokenByteLength));
        return FormatGrouped(UsageCodePrefix, CrockfordEncode(payload));
    }

    /// <summary>
    /// 规范化已存在的使用码（去 <c>SDMU-</c> 前缀 + 空白 + 连字符）并校验 CRC。
    /// </summary>
    public static string NormalizeUsageCode(string input)
    {
        // Same decoding and CRC check as NormalizeActivationCode, but with the usage prefix
        // stripped.
        byte[] raw = CrockfordDecode(NormalizeBody(input, UsageCodePrefix));
        if (raw.Length < ActivationTokenByteLength + 2)
        {
            throw new InvalidDataException("使用码长度不正确。");
        }

        int payloadLen = raw.Length - 2;
        byte[] token = raw.AsSpan(0, payloadLen).ToArray();
        ushort declared = (ushort)((raw[payloadLen] << 8) | raw[payloadLen + 1]);
        if (declared != Crc16Ccitt(token))
        {
            throw new InvalidDataException("使用码校验失败，请核对手抄字符。");
        }

        return FormatGrouped(UsageCodePrefix, CrockfordEncode(raw));
    }

    /// <summary>
    /// 判断字符串是否为使用码形态（带 <c>SDMU-</c> 前缀）。
    /// 无前缀的串不判定为使用码。
    /// </summary>
    public static bool IsUsageCode(string? input)
    {
        if (string.IsNullOrWhiteSpace(input))
        {
            return false;
        }

        string trimmed = input.Trim();
        // Only the prefix is examined; the body is not decoded, so a prefixed but corrupted code
        // still returns true.
        if (trimmed.StartsWith(UsageCodePrefix, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 判断字符串是否为注册码形态。带 <c>SDMA-</c> 前缀返回 true；
    /// 带其他已知前缀或为 JSON 时返回 false；无前缀时需通过 CRC 校验且长度合适。
    /// </summary>
    public static bool IsActivationCode(string? input)
    {
        if (string.IsNullOrWhiteSpace(input))
        {
            return false;
        }

        string trimmed = input.Trim();
        // JSON text and the other known prefixes are rejected first, so those inputs never reach
        // the CRC fallback below.
        if (trimmed.StartsWith("{", StringComparison.Ordinal)
            || trimmed.StartsWith("SDMLIC-", StringComparison.OrdinalIgnoreCase)
            || trimmed.StartsWith("SDMREQ-", StringComparison.OrdinalIgnoreCase)
            || trimmed.StartsWith(MachineCodePrefix, StringComparison.OrdinalIgnoreCase)
            || trimmed.StartsWith(UsageCodePrefix, StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        // A prefixed code returns true without a CRC check; that validation happens in
        // NormalizeActivationCode.
        if (trimmed.StartsWith(ActivationCodePrefix, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        // NormalizeActivationCode is called only for the exceptions it throws; its return value is
        // discarded.
        try
        {
            // 无前缀的短串尝试解码；能通过 CRC 即视为注册码候选。
            NormalizeActivationCode(ActivationCodePrefix + StripSeparators(trimmed));
            // Length is counted in characters after separators are removed: a 20-character
            // activation body falls within 16 to 28, while a 31-character machine body does not.
            int payloadLen = StripSeparators(trimmed).Length;
            // 排除机器码长度的候选。
            return payloadLen >= TruncatedFingerprintByteLength && payloadLen <= 28;
        }
        catch (InvalidDataException)
        {
            // Any length, character or CRC failure arrives here as InvalidDataException and means
            // "not an activation code".
            return false;
        }
    }

    /// <summary>
    /// 判断字符串是否为机器码形态（带 <c>SDMM-</c> 前缀）。
    /// </summary>
    public static bool IsMachineCode(string? input)
    {
        if (string.IsNullOrWhiteSpace(input))
        {
            return false;
        }

        // Like IsUsageCode, this checks only the prefix and does not validate the body.
        return input.Trim().StartsWith(MachineCodePrefix, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// 把硬件指纹 hex 截取前 32 位作为机器码核心。
    /// </summary>
    public static string TruncateFingerprintHex(string fingerprintHash)
    {
        if (string.IsNullOrWhiteSpace(fingerprintHash))
        {
            throw new InvalidDataException("硬件指纹为空。");
        }

        // Spaces, hyphens and underscores are removed first, so grouped hex input is accepted.
        string hex = StripSeparators(fingerprintHash).ToUpperInvariant();
        // Length is checked before content, so a short string is reported as too short even if it
        // also holds non-hex characters.
        if (hex.Length < TruncatedFingerprintHexLength)
        {
            throw new InvalidDataException($"硬件指纹长度不足，无法生成机器码。");
        }

        // 至少是偶数、纯 hex
        if (hex.Length % 2 != 0 || hex.Any(c => !IsHexDigit(c)))
        {
            throw new InvalidDataException("硬件指纹不是合法十六进制。");
        }

        // For a 64-character SHA256, the last 32 characters are dropped here.
        return hex[..TruncatedFingerprintHexLength];
    }

    /// <summary>
    /// 对比当前硬件指纹与绑定的指纹。一方是另一方的前缀即判定为同机器。
    /// </summary>
    public static bool FingerprintsMatch(string currentFingerprintHash, string bindingFingerprintHash)
    {
        // A blank side never matches, even when both sides are blank.
        if (string.IsNullOrWhiteSpace(currentFingerprintHash) || string.IsNullOrWhiteSpace(bindingFingerprintHash))
        {
            return false;
        }

        // 允许大小写和空白差异；短机器码和完整 SHA256 都可以作为绑定证明。
        string a = StripSeparators(currentFingerprintHash).ToUpperInvariant();
        string b = StripSeparators(bindingFingerprintHash).ToUpperInvariant();
        // Input made only of hyphens or underscores passes the blank check but becomes empty here,
        // and is also treated as no match.
        if (a.Length == 0 || b.Length == 0)
        {
            return false;
        }

        // The shorter string must be a prefix of the longer one. For example, a stored
        // 32-character truncated fingerprint matches a current 64-character hash when their first
        // 32 characters agree. Characters are not checked to be hex.
        return a.Length >= b.Length
            ? a.StartsWith(b, StringComparison.Ordinal)
            : b.StartsWith(a, StringComparison.Ordinal);
    }

    /// <summary>
    /// 取指纹 hex 的前 16 个字符格式化为 <c>XXXX-XXXX-XXXX-XXXX</c> 显示形态。
    /// </summary>
    public static string ToDeviceId(string truncatedFingerprintHex)
    {
        string hex = StripSeparators(truncatedFingerprintHex);
        // The threshold is 16 characters, which is exactly what the four groups below read;
        // shorter input returns the literal UNKNOWN instead of throwing.
        if (hex.Length < TruncatedFingerprintByteLength)
        {
            return "UNKNOWN";
        }

        // For example, input starting 0a1b2c3d4e5f6071 gives 0A1B-2C3D-4E5F-6071; characters after
        // the 16th are ignored.
        return string.Join("-",
            Enumerable.Range(0, 4).Select(i => hex.Substring(i * 4, 4).ToUpperInvariant()));
    }

    // ---------- 内部工具 ----------

    private static string NormalizeBody(string input, string prefix)
    {
        if (string.IsNullOrWhiteSpace(input))
        {
            throw new InvalidDataException("编码内容为空。");
        }

        string trimmed = input.Trim();
        // The prefix is removed case-insensitively when present; otherwise the whole trimmed text
        // is the body, so bare bodies are accepted.
        string body = StripSeparators(trimmed.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)
            ? trimmed[prefix.Length..]
            : trimmed);
        // A prefix with nothing after it, or with only separators, is rejected as empty.
        if (body.Length == 0)
        {
            throw new InvalidDataException("编码内容为空。");
        }

        // Canonicalizing here means CrockfordDecode receives only alphabet characters.
        return CanonicalizeCrockford(body);
    }

    private static bool IsHexDigit(char c)
        => c is >= '0' and <= '9' or >= 'a' and <= 'f' or >= 'A' and <= 'F';

    /// <summary>剔除空白、连字符与下划线分隔。</summary>
    private static string StripSeparators(string value)
    {
        StringBuilder builder = new(value.Length);
        foreach (char ch in value)
        {
            // Underscores are treated as separators too, so every input passing through here may
            // contain them.
            if (char.IsWhiteSpace(ch) || ch is '-' or '_')
            {
                continue;
            }

            builder.Append(ch);
        }

        return builder.ToString();
    }

    /// <summary>
    /// Crockford Base32 解码容错：O→0，I/L→1，U 拒绝；小写转大写。
    /// </summary>
    private static string CanonicalizeCrockford(string value)
    {
        StringBuilder builder = new(value.Length);
        // Upper-casing first lets lowercase i, l and o map the same way as their capitals.
        foreach (char raw in value.ToUpperInvariant())
        {
            char normalized = raw switch
            {
                'I' or 'L' => '1',
                'O' => '0',
                'U' => throw new InvalidDataException("编码含非法字符 U。"),
                _ => raw
            };
            // Any other character outside the alphabet, such as leftover punctuation, is rejected,
            // and the message names it.
            if (CrockfordAlphabet.IndexOf(normalized) < 0)
            {
                throw new InvalidDataException($"编码含非法字符：{normalized}");
            }

            builder.Append(normalized);
        }

        return builder.ToString();
    }

    /// <summary>把连续的 Base32 字符串按 4 个一组插入连字符，便于手抄和客服朗读。</summary>
    private static string FormatGrouped(string prefix, string body)
    {
        StringBuilder builder = new(prefix.Length + body.Length + body.Length / 4);
        builder.Append(prefix);
        for (int i = 0; i < body.Length; i++)
        {
            // A hyphen precedes every fourth character except the first, so no trailing hyphen
            // appears even when the length is a multiple of four.
            if (i > 0 && i % 4 == 0)
            {
                builder.Append('-');
            }

            builder.Append(body[i]);
        }

        return builder.ToString();
    }

    /// <summary>在 payload 末尾追加 CRC16 校验位（高字节在前）。</summary>
    private static byte[] AppendCrc16(byte[] payload)
    {
        ushort crc = Crc16Ccitt(payload);
        byte[] output = new byte[payload.Length + 2];
        Buffer.BlockCopy(payload, 0, output, 0, payload.Length);
        // High byte first; the decoders rebuild the value in the same order.
        output[payload.Length] = (byte)(crc >> 8);
        output[payload.Length + 1] = (byte)(crc & 0xFF);
        return output;
    }

    /// <summary>
    /// Bitwise CRC-16 with polynomial 0x1021 and initial value 0xFFFF, processing each byte most
    /// significant bit first, with no final XOR.
    /// </summary>
    internal static ushort Crc16Ccitt(ReadOnlySpan<byte> data)
    {
        const ushort polynomial = 0x1021;
        ushort crc = 0xFFFF;
        foreach (byte b in data)
        {
            // Each byte is XORed into the top 8 bits of the register, and then eight shifts
            // process it one bit at a time.
            crc ^= (ushort)(b << 8);
            for (int i = 0; i < 8; i++)
            {
                // When the top bit is set before a shift, the polynomial is XORed in; the ushort
                // cast drops the bit that is shifted out.
                crc = (crc & 0x8000) != 0
                    ? (ushort)((crc << 1) ^ polynomial)
                    : (ushort)(crc << 1);
            }
        }

        return crc;
    }

    // ---------- Crockford Base32 编解码 ----------

    private static string CrockfordEncode(ReadOnlySpan<byte> data)
    {
        if (data.Length == 0)
        {
            return string.Empty;
        }

        // Capacity is the bit count divided by 5, rounded up; for example, 19 bytes give (152 + 4)
        // / 5 = 31 characters.
        StringBuilder output = new((data.Length * 8 + 4) / 5);
        int buffer = 0;
        int bitsInBuffer = 0;
        foreach (byte b in data)
        {
            // The int keeps the older bits shifted above, but only the low unread bits are ever
            // read and they are masked with 31, so the higher bits do not matter.
            buffer = (buffer << 8) | b;
            bitsInBuffer += 8;
            while (bitsInBuffer >= 5)
            {
                bitsInBuffer -= 5;
                int index = (buffer >> bitsInBuffer) & 31;
                output.Append(CrockfordAlphabet[index]);
            }
        }

        // Fewer than five bits remain and are left-aligned with zero padding: 2 real bits plus 3
        // zeros for 19 bytes, and 1 bit plus 4 zeros for 12 bytes.
        if (bitsInBuffer > 0)
        {
            int remainder = (buffer << (5 - bitsInBuffer)) & 31;
            output.Append(CrockfordAlphabet[remainder]);
        }

        return output.ToString();
    }

    private static byte[] CrockfordDecode(string body)
    {
        int buffer = 0;
        int bitsInBuffer = 0;
        List<byte> output = new(body.Length * 5 / 8);
        foreach (char ch in body)
        {
            int value = CrockfordAlphabet.IndexOf(ch);
            if (value < 0)
            {
                throw new InvalidDataException($"编码含非法字符：{ch}");
            }

            buffer = (buffer << 5) | value;
            bitsInBuffer += 5;
            // A byte is emitted as soon as 8 bits are available; each 5-bit character can complete
            // at most one byte.
            if (bitsInBuffer >= 8)
            {
                bitsInBuffer -= 8;
                output.Add((byte)((buffer >> bitsInBuffer) & 0xFF));
            }
        }

        // Trailing bits that never fill a byte (the encoder's padding) are dropped, so a
        // 31-character body yields 19 bytes and a 20-character body yields 12.
        return output.ToArray();
    }
}

/// <summary>
/// 短机器码解码后的结构化表示。
/// </summary>
public sealed record ShortMachineCodeInfo(
    int Version,
    string FingerprintHash,
    string DeviceId);
