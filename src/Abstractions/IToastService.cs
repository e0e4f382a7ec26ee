/*
 * Shows a transient toast with a level, lasting three seconds by default.
 */
namespace BRAVANIA.Core.Abstractions;

public interface IToastService
{
    void Show(string message, ToastLevel level = ToastLevel.Info, int durationMs = 3000);
}
