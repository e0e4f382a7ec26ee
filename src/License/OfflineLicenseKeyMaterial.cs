/*
 * Embedded RSA public key in the RSAKeyValue XML form that .NET's RSA FromXmlString reads. Because
 * it holds only the public part, it can check RSA_SHA256 signatures but cannot create them.
 */
namespace BRAVANIA.Core.License
{
    public static class OfflineLicenseKeyMaterial
    {
        public const string PublicKeyXml = "<RSAKeyValue><Modulus>4ItB8Pbg3k1Zby0EP4M1/c0/hWEMqzl2VqleURK0rCLx568NKYxRFmPYbG06eFbkDHVxZai+RNLSvqfAKzm1Cjj8VFVi/rBCkyY8vf4ZaFzrNtAMMbV6eOU9fBUFVMa0MKx10iQC2c1c+q4WxW7Eudl0kqL77azZGy6gxJEXiCyzvWusmgNyGnolLaOavMB9d7FaBVA39IYtGsomNwQ0VUqcez2wh1AZoYUcGzQeWXg3imuBV3ZpRfFwOcVndQEwHERaFMO/xkpRAPBPIgbTfWfRIz+n4pcjPqoNDxhdk2cp6Wg+RsEN9PV5QDLU3eBfsyne8UjZZO/uLSZOfWVzJw==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
    }
}
