/*
 * Algorithm name for updates; it is spelled RsaSha256, unlike the license constant RSA_SHA256.
 */
namespace BRAVANIA.Core.Update;

public static class UpdateAlgorithms
{
    public const string RsaSha256 = "RsaSha256";
}
