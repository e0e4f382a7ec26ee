namespace BRAVANIA.Core.Update;

/// <summary>
/// Product identifier string used by the update contracts.
/// </summary>
public static class UpdateProduct
{
    public const string ProductId = "BRAVANIA.Runtime";
}
