/*
 * Carries startup progress (phase, plugin name, current and total counts, percentage and any
 * error) and wraps it in an event derived from the shared event base so it can be published.
 */
using BRAVANIA.Core.Events;

namespace BRAVANIA.Core.Hosting;

public class StartupProgressInfo
{
    public string Phase { get; set; } = string.Empty;
    public string PluginName { get; set; } = string.Empty;
    public int Current { get; set; }
    public int Total { get; set; }
    /// <summary>
    /// Set on its own; nothing here derives it from Current and Total.
    /// </summary>
    public int Percent { get; set; }
    public bool HasError { get; set; }
    public string? ErrorMessage { get; set; }
}

public sealed class StartupProgressEvent : BRAVANIAEventBase
{
    public StartupProgressInfo Info { get; }
    public StartupProgressEvent(StartupProgressInfo info) => Info = info;
}
