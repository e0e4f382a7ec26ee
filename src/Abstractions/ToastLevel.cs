/*
 * Toast severity; Info is the default level for IToastService.Show.
 */
namespace BRAVANIA.Core.Abstractions;

public enum ToastLevel
{
    Info,
    Success,
    Warning,
    Error
}
