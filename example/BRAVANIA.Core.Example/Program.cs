/*
 * Exercises the library's licence codes, event logging and role permissions once, printing each
 * result to the console. A fingerprint hash (the first argument, or a built-in one) is packed into
 * a machine code and decoded again. It is also wrapped into a machine request code and decoded
 * again. An event line is then written through ConsoleLog and parsed back from its Last property.
 * An Operator-role RoleSecurity is asked for two permissions, one of which it is refused.
 */
using BRAVANIA.Core.Abstractions;
using BRAVANIA.Core.License;
using BRAVANIA.Core.Security;
using BRAVANIA.Plugin.SDK.Logging;

// The caller's part: a fingerprint hash, a console log sink and a role-based security service.
var hash = args.Length > 0 ? args[0] : "9F86D081884C7D659A2FEAA0C55AD015A3BF4F1B2B0B822CD15D6C15B0F00A08";

// The device id printed below comes from decoding the code just encoded, so this line also shows
// the round trip.
var machineCode = ShortLicenseCodes.EncodeMachineCode(hash);
var machine = ShortLicenseCodes.DecodeMachineCode(machineCode);
Console.WriteLine($"Machine code: {machineCode}");
Console.WriteLine($"  decoded hash {machine.FingerprintHash}, device id {machine.DeviceId}");

// The factor hash is the first 16 characters of the argument, so a hash shorter than 16 characters
// makes the range throw.
var request = OfflineLicenseRequestFactory.Create(new HardwareFingerprintSnapshot
{
    DeviceId = machine.DeviceId,
    FingerprintHash = hash,
    Factors = new[] { new HardwareFactorInfo { Type = "cpu", Hash = hash[..16], Weight = 1, Available = true } }
});
var requestCode = OfflineLicenseRequestCode.Encode(request);
Console.WriteLine($"Machine request code: {requestCode}");
Console.WriteLine($"  decoded device id {OfflineLicenseRequestCode.Decode(requestCode).DeviceId}");

var log = new ConsoleLog();
LogEvent.Info(log, "Axis.Home", ("axis", "X"), ("position", 12.5));
// log.Last holds the exact line Info just printed, so TryParse reads back the code and arguments
// written on the line above.
LogEvent.TryParse(log.Last, out var code, out var eventArgs);
Console.WriteLine($"  parsed code {code}, args {string.Join(", ", eventArgs.Select(a => $"{a.Key}={a.Value}"))}");

var security = new RoleSecurity(new UserInfo { Username = "op1" }, RoleDefaults.RoleNames.Operator);
foreach (var permission in new[] { PermissionCodes.Motion.Jog, PermissionCodes.System.UserMgmt })
{
    try
    {
        // This throws UnauthorizedAccessException when the role lacks the permission: Motion.Jog
        // passes for Operator, while System.UserMgmt lands in the catch below.
        security.EnsureHasPermission(permission);
        Console.WriteLine($"Operator may {permission}");
    }
    catch (UnauthorizedAccessException ex)
    {
        Console.WriteLine($"Operator refused {permission}: {ex.Message}");
    }
}

sealed class ConsoleLog : ILogService
{
    public string Last { get; private set; } = string.Empty;
    public void Info(string message) => Write("INFO", message);
    public void Warn(string message) => Write("WARN", message);
    public void Error(string message, Exception? exception = null) => Write("ERROR", message);
    /// <summary>
    /// The assignment inside the interpolation stores the message before it is printed; Error drops
    /// its exception.
    /// </summary>
    private void Write(string level, string message) => Console.WriteLine($"[{level}] {Last = message}");
}

sealed class RoleSecurity(UserInfo user, params string[] roles) : ISecurityService
{
    public UserInfo? CurrentUser => user;
    public bool HasPermission(string permissionCode) => RoleDefaults.HasPermission(roles, permissionCode);
}
