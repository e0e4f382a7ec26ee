namespace BRAVANIA.Core.Resources;

/// <summary>
/// 资源提供者：各业务模块实现，声明自己负责的 <see cref="ResourceKind"/> 集合和对应的
/// 人读名 / 存在性 / 枚举查询。Core 在启动期组合所有提供者形成统一 <see cref="IResourceCatalog"/>。
/// </summary>
/// <remarks>
/// <para>
/// v7.0 引入：上游调用方不再需要知道"Point 在 PointsModule、Axis 在 MotionControlModule"，
/// 直接调 <see cref="IResourceCatalog.GetDisplayName"/> / <see cref="IResourceCatalog.Exists"/>
/// 即可。本契约让"新增资源种类"只需给新模块配一个 Provider 注册，不需要改核心 switch 表。
/// </para>
/// <para>
/// 不变量：同一 <see cref="ResourceKind"/> 可被多个 Provider 声明（如 IO 散跨 DI 模块 / DO 模块 /
/// AIN 模块，由专门的 IOResourceProvider 单处声明），<see cref="IResourceCatalog.List"/> 累加所有
/// 命中的 Provider，<see cref="IResourceCatalog.GetDisplayName"/> / <see cref="IResourceCatalog.Exists"/>
/// 走 fan-out 直到第一个返回显示。
/// </para>
/// </remarks>
public interface IResourceProvider
{
    /// <summary>本 Provider 负责的资源种类集合。</summary>
    bool Handles(ResourceKind kind);

    /// <summary>
    /// 按种类枚举资源指针。
    /// </summary>
    /// <remarks>
    /// <paramref name="scope"/> <see langword="null"/> 表示活动方案内全量；
    /// v7.0 第一版只支持该语义（跨方案留给未来）。
    /// </remarks>
    IReadOnlyList<ResourceRef> List(ResourceKind kind, ResourceScope? scope);

    /// <summary>
    /// 解析指向资源的人读名。找不到时返回空串（实现不抛异常）。
    /// </summary>
    string GetDisplayName(in ResourceRef r);

    /// <summary>判断资源是否存在于本 Provider 视角的源里。</summary>
    bool Exists(in ResourceRef r);
}
