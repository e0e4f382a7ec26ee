/*
 * Engineering password checks, first-time setting, and a change that takes the old password.
 */
namespace BRAVANIA.Plugin.SDK
{
    public interface IEngineeringPasswordService
    {
        bool IsConfigured { get; }
        bool Verify(string password);
        void SetPassword(string newPassword);
        bool TryChangePassword(string oldPassword, string newPassword);
    }
}
