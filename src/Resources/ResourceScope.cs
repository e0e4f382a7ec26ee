namespace BRAVANIA.Core.Resources;

/// <summary>
/// 资源查询作用域 — 默认传 <see langword="null"/> 表示当前活动解决方案内全量。
/// </summary>
/// <remarks>
/// v7.0 初版只支持"当前活动解决方案"一种 scope（即 <see langword="null"/> 默认值）。
/// 跨解决方案视图留给未来。
/// 当第二种 scope 出现时本类作为字段而不是常量留 <see cref="ModuleId"/> 槽。
/// </remarks>
public readonly record struct ResourceScope
{
    /// <summary>
    /// The constructor is private, so Module is the only way to set ModuleId. The struct's default
    /// value has ModuleId null, which means no module restriction.
    /// </summary>
    private ResourceScope(System.Guid? moduleId) => ModuleId = moduleId;

    /// <summary>作用域所限定的模块；<see langword="null"/> 表示不限模块。</summary>
    public System.Guid? ModuleId { get; }

    /// <summary>构造"指定模块作用域"——只命中由该模块服务登记属主的资源。</summary>
    public static ResourceScope Module(System.Guid moduleId) => new(moduleId);
}
