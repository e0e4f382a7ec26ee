/*
 * Tests the short license codes: machine codes built from a fingerprint hash, activation and usage
 * codes, and the helpers that compare and shorten fingerprints. Each test creates a code and then
 * decodes, normalizes or classifies it. The tests rely on lookalike characters being read as
 * digits, on a one-character typo failing the checksum, and on prefixes and separators being
 * optional wherever the assertions show it.
 */
using BRAVANIA.Core.Security;

namespace BRAVANIA.Core.Tests;

public class ShortLicenseCodesTests
{
    /// <summary>
    /// 64 hex digits, so it passes the truncation checks and leaves more than 32 digits to cut.
    /// </summary>
    private const string Hash = "9f86d081884c7d659a2feaa0c55ad015a3bf4f1b2b0b822cd15d6c15b0f00a08";

    /// <summary>Changes the first body character, which carries data bits rather than padding.</summary>
    private static string Mistype(string code) => code[..5] + (code[5] == '2' ? '3' : '2') + code[6..];

    [Fact]
    public void Machine_code_round_trips_the_truncated_fingerprint()
    {
        var code = ShortLicenseCodes.EncodeMachineCode(Hash);

        // "SDMM-" plus seven groups of four characters plus three gives 31 body characters.
        Assert.Matches(@"^SDMM-([0-9A-Z]{4}-){7}[0-9A-Z]{3}$", code);
        var info = ShortLicenseCodes.DecodeMachineCode(code);
        Assert.Equal(1, info.Version);
        // Only the first 32 hex digits survive encoding, and they come back uppercased.
        Assert.Equal(Hash[..32].ToUpperInvariant(), info.FingerprintHash);
        Assert.Equal("9F86-D081-884C-7D65", info.DeviceId);
        // Decoding also accepts the body with no prefix, no dashes and lowercase letters.
        Assert.Equal(info, ShortLicenseCodes.DecodeMachineCode(code[5..].Replace("-", "").ToLowerInvariant()));
    }

    [Fact]
    public void Machine_code_reads_O_I_L_as_digits_and_catches_a_mistyped_character()
    {
        var code = ShortLicenseCodes.EncodeMachineCode(Hash);
        // Only the body is altered, so the "SDMM-" prefix keeps its real letters.
        var lookalikes = code[..5] + code[5..].Replace('0', 'O').Replace('1', 'l');
        Assert.Equal(Hash[..32].ToUpperInvariant(), ShortLicenseCodes.DecodeMachineCode(lookalikes).FingerprintHash);

        var ex = Assert.Throws<InvalidDataException>(() => ShortLicenseCodes.DecodeMachineCode(Mistype(code)));
        Assert.Contains("校验", ex.Message);
        // A 'U' in the last position must be rejected as well.
        Assert.Throws<InvalidDataException>(() => ShortLicenseCodes.DecodeMachineCode(code[..^1] + "U"));
        // A body that is too short and a blank body both fail before any checksum is read.
        Assert.Throws<InvalidDataException>(() => ShortLicenseCodes.DecodeMachineCode("SDMM-1234"));
        Assert.Throws<InvalidDataException>(() => ShortLicenseCodes.DecodeMachineCode("SDMM- "));
    }

    [Fact]
    public void Activation_and_usage_codes_normalize_and_refuse_a_bad_checksum()
    {
        var activation = ShortLicenseCodes.CreateActivationCode();
        var usage = ShortLicenseCodes.CreateUsageCode();

        Assert.Matches(@"^SDMA-([0-9A-Z]{4}-){4}[0-9A-Z]{4}$", activation);
        // Normalizing puts back the prefix, the dashes and the uppercase.
        Assert.Equal(activation, ShortLicenseCodes.NormalizeActivationCode(activation[5..].Replace("-", "").ToLowerInvariant()));
        // Surrounding spaces are trimmed before the code is checked.
        Assert.Equal(usage, ShortLicenseCodes.NormalizeUsageCode(" " + usage.ToLowerInvariant() + " "));

        Assert.Throws<InvalidDataException>(() => ShortLicenseCodes.NormalizeActivationCode(Mistype(activation)));
        Assert.Throws<InvalidDataException>(() => ShortLicenseCodes.NormalizeUsageCode(Mistype(usage)));
        Assert.Throws<InvalidDataException>(() => ShortLicenseCodes.NormalizeActivationCode("SDMA-ABCD"));
    }

    [Fact]
    public void Code_kinds_are_told_apart()
    {
        var activation = ShortLicenseCodes.CreateActivationCode();
        var machine = ShortLicenseCodes.EncodeMachineCode(Hash);
        var usage = ShortLicenseCodes.CreateUsageCode();

        Assert.True(ShortLicenseCodes.IsActivationCode(activation));
        // A bare body counts only when its checksum passes, as the next two lines show.
        Assert.True(ShortLicenseCodes.IsActivationCode(activation[5..]));
        // With the prefix present, the prefix alone decides, whatever its case.
        Assert.True(ShortLicenseCodes.IsActivationCode("sdma-anything"));
        Assert.False(ShortLicenseCodes.IsActivationCode(Mistype(activation)[5..]));
        Assert.False(ShortLicenseCodes.IsActivationCode(machine[5..]));
        foreach (var other in new[] { machine, usage, "{\"a\":1}", "SDMLIC-x", "SDMREQ-x", " ", null })
            Assert.False(ShortLicenseCodes.IsActivationCode(other));

        Assert.True(ShortLicenseCodes.IsUsageCode(" sdmu-x"));
        // Usage codes, unlike activation codes, are not recognized without their prefix.
        Assert.False(ShortLicenseCodes.IsUsageCode(usage[5..]));
        Assert.True(ShortLicenseCodes.IsMachineCode(machine.ToLowerInvariant()));
        Assert.False(ShortLicenseCodes.IsMachineCode(activation));
        Assert.False(ShortLicenseCodes.IsMachineCode(null));
    }

    /// <summary>
    /// Dashes, spaces and underscores are dropped and case is ignored. The 32-digit truncation
    /// matches the full hash as a prefix, while a blank or separator-only side never matches.
    /// </summary>
    [Theory]
    [InlineData(Hash, "9F86D081884C7D659A2FEAA0C55AD015", true)]
    [InlineData("9F86-D081 884C_7D65", Hash, true)]
    [InlineData(Hash, "9F86D081884C7D659A2FEAA0C55AD016", false)]
    [InlineData(Hash, "", false)]
    [InlineData(" ", Hash, false)]
    [InlineData("--", Hash, false)]
    public void FingerprintsMatch_when_one_is_a_prefix_of_the_other(string current, string binding, bool match)
    {
        Assert.Equal(match, ShortLicenseCodes.FingerprintsMatch(current, binding));
    }

    /// <summary>
    /// The inputs are blank, only 8 digits, an odd count of 33 digits, and 32 characters ending in
    /// "GG".
    /// </summary>
    [Theory]
    [InlineData("")]
    [InlineData("9F86D081")]
    [InlineData("9F86D081884C7D659A2FEAA0C55AD015A")]
    [InlineData("9F86D081884C7D659A2FEAA0C55AD0GG")]
    public void TruncateFingerprintHex_refuses_blank_short_odd_and_non_hex(string hash)
    {
        Assert.Throws<InvalidDataException>(() => ShortLicenseCodes.TruncateFingerprintHex(hash));
    }

    [Fact]
    public void ToDeviceId_needs_sixteen_hex_digits()
    {
        Assert.Equal("9F86-D081-884C-7D65", ShortLicenseCodes.ToDeviceId("9f86d081-884c7d65"));
        // With only 15 hex digits there is no full ID, so the "UNKNOWN" placeholder comes back.
        Assert.Equal("UNKNOWN", ShortLicenseCodes.ToDeviceId("9F86D081884C7D6"));
    }
}
