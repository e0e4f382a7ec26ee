/*
 * Version numbers for the offline license and request formats, plus the signature algorithm name
 * string.
 */
namespace BRAVANIA.Core.License
{
    public static class OfflineLicenseContracts
    {
        public const int CurrentLicenseVersion = 1;
        public const int CurrentRequestVersion = 1;
    }

    public static class OfflineLicenseAlgorithms
    {
        public const string RsaSha256 = "RSA_SHA256";
    }
}
