/*
 * Holds one process-wide ActivitySource and one Meter sharing a name and version, plus a counter
 * of flow starts and a histogram of flow durations in milliseconds. StartActivity starts a trace
 * activity from that source and copies the given tags onto it.
 */
using System.Diagnostics;
using System.Diagnostics.Metrics;

namespace BRAVANIA.Core.Telemetry;

/// <summary>
/// BRAVANIA.OpenTelemetry基础设施实现
///
/// 提供标准化的OpenTelemetry可观测性基础设施：
/// - 分布式追踪：ActivitySource
/// - 度量指标：Meter + Counter + Histogram
/// </summary>
public static class BRAVANIATelemetry
{
    /// <summary>命名空间</summary>
    public const string Namespace = "BRAVANIA";

    /// <summary>版本</summary>
    public const string Version = "4.0.0";

    /// <summary>OpenTelemetry活动源 - 用于分布式追踪</summary>
    public static readonly ActivitySource ActivitySource = new(Namespace, Version);

    /// <summary>OpenTelemetry度量仪表 - 用于关键性能指标</summary>
    public static readonly Meter Meter = new(Namespace, Version);

    // ========== 预定义度量指标 ==========

    /// <summary>流程执行计数器</summary>
    public static readonly Counter<long> FlowExecutionCounter =
        Meter.CreateCounter<long>(
            "rex.flow.executions",
            unit: "{flow}",
            description: "Number of flow executions started.");

    /// <summary>流程执行时长直方图</summary>
    public static readonly Histogram<double> FlowExecutionDuration =
        Meter.CreateHistogram<double>(
            "rex.flow.duration",
            unit: "ms",
            description: "Flow execution duration in milliseconds.");

    /// <summary>
    /// 开始一个追踪活动
    /// </summary>
    /// <param name="name">活动名称</param>
    /// <param name="kind">活动类型</param>
    /// <param name="tags">标签</param>
    /// <returns>OpenTelemetry活动实例</returns>
    public static Activity? StartActivity(
        string name,
        ActivityKind kind = ActivityKind.Internal,
        params (string key, object? value)[] tags)
    {
        var activity = ActivitySource.StartActivity(name, kind);
        // The source returns null when no listener samples it; the tags are then skipped and
        // callers must accept a null activity.
        if (activity == null)
            return null;

        // SetTag replaces the value of a repeated key, so the last one wins.
        foreach (var (key, value) in tags)
        {
            activity.SetTag(key, value);
        }
        
        // The caller ends the activity by disposing it.
        return activity;
    }
}
