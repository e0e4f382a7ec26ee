/*
 * Tests the offline licence codecs: activation codes that carry a signed envelope, Base64Url text,
 * and machine request codes built from a fingerprint snapshot. Each round-trip test encodes a
 * value, then decodes input with extra spaces, a lower-case prefix or line breaks, and checks that
 * the same JSON or fields come back. The remaining tests feed blank, bare or malformed input to
 * pin down what is passed through and what throws.
 */
using System.Text;
using BRAVANIA.Core.Abstractions;
using BRAVANIA.Core.License;
using Newtonsoft.Json;

namespace BRAVANIA.Core.Tests;

public class LicenseTests
{
    private const string Hash = "9F86D081884C7D659A2FEAA0C55AD015A3BF4F1B2B0B822CD15D6C15B0F00A08";

    /// <summary>
    /// A new envelope is built on each call, so comparing two encodings of equal envelopes checks
    /// that encoding is deterministic.
    /// </summary>
    private static OfflineLicenseEnvelope Envelope() =>
        new() { Payload = "cGF5bG9hZA", Signature = "c2ln" };

    [Fact]
    public void Activation_code_gives_the_envelope_json_back()
    {
        var code = OfflineLicenseCode.Encode(Envelope());
        var json = JsonConvert.SerializeObject(Envelope());

        Assert.StartsWith(OfflineLicenseCode.Prefix, code);
        Assert.Equal(code, OfflineLicenseCode.Encode(Envelope()));
        Assert.Equal(json, OfflineLicenseCode.NormalizeToEnvelopeJson(code));
        var body = code[OfflineLicenseCode.Prefix.Length..];
        // The prefix is lower-cased, leading spaces are added, the body is split by CRLF and a
        // space trails it, and normalising must still give the same JSON.
        var wrapped = "  sdmlic-" + body[..10] + "\r\n" + body[10..] + " ";
        Assert.Equal(json, OfflineLicenseCode.NormalizeToEnvelopeJson(wrapped));
        Assert.Equal(json, OfflineLicenseCode.NormalizeToEnvelopeJson(body));
    }

    /// <summary>
    /// JSON and unrecognised text are only trimmed; a prefixed body that does not decode, or an
    /// empty one, comes back unchanged; null gives an empty string.
    /// </summary>
    [Theory]
    [InlineData(" {\"version\":1} ", "{\"version\":1}")]
    [InlineData("  not*base64  ", "not*base64")]
    [InlineData("SDMLIC-aGVsbG8", "SDMLIC-aGVsbG8")]
    [InlineData("SDMLIC-", "SDMLIC-")]
    [InlineData(null, "")]
    public void NormalizeToEnvelopeJson_passes_json_and_unrecognized_input_through(string? input, string expected)
    {
        Assert.Equal(expected, OfflineLicenseCode.NormalizeToEnvelopeJson(input));
    }

    [Fact]
    public void Base64Url_round_trips_without_padding_and_decodes_a_payload()
    {
        var bytes = new byte[] { 0xFB, 0xFF, 0x01, 0x02 };
        var text = Base64UrlCodec.Encode(bytes);

        // Standard Base64 would write these four bytes as "+/8BAg=="; the URL-safe form swaps in
        // '-' and '_' and drops the padding, leaving six characters.
        Assert.Equal("-_8BAg", text);
        Assert.Equal(bytes, Base64UrlCodec.Decode(text));

        var payload = new OfflineLicensePayload
        {
            LicenseId = "LIC-1",
            HardwareBinding = new HardwareBindingInfo { DeviceId = "9F86-D081-884C-7D65", FingerprintHash = Hash }
        };
        var json = JsonConvert.SerializeObject(payload);
        // The camelCase names come from the JsonProperty attributes on the payload and on
        // HardwareBindingInfo.
        Assert.Contains("\"hardwareBinding\":{\"deviceId\":\"9F86-D081-884C-7D65\",\"fingerprintHash\"", json);
        var decoded = Base64UrlCodec.DecodeJson<OfflineLicensePayload>(Base64UrlCodec.Encode(Encoding.UTF8.GetBytes(json)));
        Assert.Equal("LIC-1", decoded!.LicenseId);
        Assert.Equal(Hash, decoded.HardwareBinding!.FingerprintHash);
    }

    [Fact]
    public void Machine_request_keeps_usable_factors_and_round_trips()
    {
        // Only the cpu factor survives: disk is unavailable, the blank Type is dropped and mac has
        // an empty Hash.
        var request = OfflineLicenseRequestFactory.Create(new HardwareFingerprintSnapshot
        {
            DeviceId = "9F86-D081-884C-7D65",
            FingerprintHash = Hash,
            PolicyVersion = 3,
            Factors = new[]
            {
                new HardwareFactorInfo { Type = "cpu", Hash = "aa", Weight = 2, Available = true },
                new HardwareFactorInfo { Type = "disk", Hash = "bb", Available = false },
                new HardwareFactorInfo { Type = " ", Hash = "cc", Available = true },
                new HardwareFactorInfo { Type = "mac", Hash = "", Available = true }
            }
        });

        // The request id is "REQ-" plus 27 more characters, 31 in all.
        Assert.Equal(31, request.RequestId.Length);
        Assert.StartsWith("REQ-", request.RequestId);
        Assert.Equal(3, request.FingerprintPolicyVersion);
        var factor = Assert.Single(request.Factors);
        Assert.Equal(("cpu", "aa", 2), (factor.Type, factor.Hash, factor.Weight));

        var code = OfflineLicenseRequestCode.Encode(request);
        Assert.StartsWith(OfflineLicenseRequestCode.Prefix, code);
        // Decode tolerates a lower-case prefix, a leading space and a trailing newline.
        var decoded = OfflineLicenseRequestCode.Decode(" sdmreq-" + code[OfflineLicenseRequestCode.Prefix.Length..] + "\n");
        Assert.Equal(request.RequestId, decoded.RequestId);
        Assert.Equal(Hash, decoded.FingerprintHash);
        Assert.Equal("aa", Assert.Single(decoded.Factors).Hash);
        Assert.Equal(request.CreatedAtUtc, decoded.CreatedAtUtc);
    }

    [Fact]
    public void Machine_request_without_factors_has_none()
    {
        var request = OfflineLicenseRequestFactory.Create(new HardwareFingerprintSnapshot { FingerprintHash = Hash });

        // Null Factors yields an empty list rather than null.
        Assert.Empty(request.Factors);
    }

    [Theory]
    [InlineData("  ")]
    [InlineData("SDMREQ-")]
    [InlineData("SDMREQ-a")]
    [InlineData("SDMREQ-aGVsbG8")]
    public void Decode_refuses_blank_bad_base64_and_non_json(string input)
    {
        // Blank text, a bare prefix, bad Base64 and a body that does not parse as a request all
        // throw InvalidDataException rather than returning a default.
        Assert.Throws<InvalidDataException>(() => OfflineLicenseRequestCode.Decode(input));
    }
}
