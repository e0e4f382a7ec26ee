namespace BRAVANIA.Core.Hosting;

/// <summary>
/// Phase of the host lifecycle that a plugin is being asked to participate in.
/// </summary>
public enum HostLifecyclePhase
{
    /// <summary>Container built; pre-init/shell-config/module-registration hooks. No DI use.</summary>
    ContainerBuilt,

    /// <summary>Post-host-build setup. DataContextLocator available, hardware/services NOT yet started.</summary>
    PluginsInitialized,

    /// <summary>Services started; IPluginLifecycle.OnStartAsync runs in this phase. No WPF Application dependency.</summary>
    PluginsStarted,

    /// <summary>WPF Application is ready; visual plugins may safely access System.Windows.Application here.</summary>
    ApplicationReady,

    /// <summary>Host stopping; explicit shutdown cleanup begins in this phase (IPluginLifecycle.OnStopAsync/Shutdown).</summary>
    Stopping,

    /// <summary>Host fully stopped; end of the explicit lifecycle. No plugin logic runs here.</summary>
    Stopped
}
