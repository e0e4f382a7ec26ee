/*
 * User administration keyed by username: lists users, and creates, updates, enables or disables,
 * deletes and admin-resets passwords asynchronously, with each call returning an operation result
 * and taking a cancellation token.
 */
namespace BRAVANIA.Core.Security;

public interface IUserManagementService
{
    IReadOnlyList<UserSummary> GetUsers();
    Task<UserOperationResult> CreateUserAsync(string username, string password, UserEditModel model, CancellationToken ct = default);
    Task<UserOperationResult> UpdateUserAsync(string username, UserEditModel model, CancellationToken ct = default);
    Task<UserOperationResult> SetUserEnabledAsync(string username, bool enabled, CancellationToken ct = default);
    Task<UserOperationResult> DeleteUserAsync(string username, CancellationToken ct = default);
    Task<UserOperationResult> AdminResetPasswordAsync(string username, string newPassword, CancellationToken ct = default);
}
