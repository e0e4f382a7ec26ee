/*
 * Success flag with optional error text; Ok leaves the message null, Fail sets it.
 */
namespace BRAVANIA.Core.Security;

public sealed record UserOperationResult(bool Success, string? ErrorMessage = null)
{
    public static UserOperationResult Ok() => new(true);
    public static UserOperationResult Fail(string message) => new(false, message);
}
