namespace BRAVANIA.Core.Resources;

/// <summary>
/// 统一资源门面。核心持有一个 impl，组合所有已装配模块的 <see cref="IResourceProvider"/>。
/// </summary>
/// <remarks>
/// <para>
/// v7.0 同步落地 4 种 Kind 的跨模块暴露：<see cref="ResourceKind.Point"/>（PointsModuleService）、
/// <see cref="ResourceKind.Variable"/>（VariableModuleService）、
/// <see cref="ResourceKind.Axis"/>（MotionControlModuleService）、
/// <see cref="ResourceKind.DigitalIn"/> / <see cref="ResourceKind.DigitalOut"/> /
/// <see cref="ResourceKind.AnalogIn"/> / <see cref="ResourceKind.AnalogOut"/>（HardwareTopologyModuleService，4 种并入一个 Provider）。
/// </para>
/// <para>
/// v7.0 落地后跨模块引用改走本门面：UI 标签 / 校验码点解析单一可迭代注册表，
/// 恒等式 <c>GetGlobalIoRefs ∩ GetLocalIoRefs = ∅</c> 与指针引用闭合性可由
/// <see cref="List"/> 端到端自检。
/// </para>
/// </remarks>
public interface IResourceCatalog
{
    /// <summary>
    /// 取指向资源的人读名（UI 标签用）。
    /// </summary>
    /// <remarks>
    /// 实现必须**不抛异常**：找不到时返回空串。UI 显示时如果名字为空调用方自行
    /// fallback "&lt;无&gt;"，让"未配置"状态与"配置但找不到源"状态在视觉上有可控差异 —
    /// 后者通常意味着配置漂移，调用方应另行调用 <see cref="Exists"/> 判定。
    /// </remarks>
    string GetDisplayName(in ResourceRef r);

    /// <summary>
    /// 判断资源是否存在。
    /// </summary>
    bool Exists(in ResourceRef r);

    /// <summary>
    /// 枚举所有已知某一类资源的指针。
    /// </summary>
    /// <param name="kind">资源种类。</param>
    /// <param name="scope">可选作用域过滤；<see langword="null"/> 表示当前活动解决方案内全量。</param>
    /// <returns>已知该种类的指针只读列表。调用方不得修改 — 实现可能直接 yield 内部缓存。</returns>
    IReadOnlyList<ResourceRef> List(ResourceKind kind, ResourceScope? scope = null);
}
