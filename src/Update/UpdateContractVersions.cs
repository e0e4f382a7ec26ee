/*
 * Format version numbers for each update contract, all set to 1.
 */
namespace BRAVANIA.Core.Update;

public static class UpdateContractVersions
{
    public const int Envelope = 1;
    public const int Manifest = 1;
    public const int InstallDescriptor = 1;
    public const int Layout = 1;
}
