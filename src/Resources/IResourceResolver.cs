namespace BRAVANIA.Core.Resources;

/// <summary>
/// 资源类型解析器 —— 由对应类型所属插件/模块按资源类型（如 Lot/Recipe）注册/解绑（懒加载全局资源引用服务）。
/// </summary>
/// <remarks>
/// <para><b>懒加载契约</b>：解析路径规则 = <c>ObjectName</c> 或 <c>ObjectName.Member</c>。首段对象名由所属插件
/// 从「自己领域范围内的配置目录」加载；目录为空则回落加载示例（不毁示例）。<b>隔离边界 = 资源类型</b>
/// （如 Lot 只认 Lot），<b>自包含接口</b>——框架不预建也不定义任何资源类型，即新增资源类型无需改框架共享代码。</para>
/// </remarks>
public interface IResourceResolver
{
    /// <summary>本解析器负责的资源类型（如 Lot、Recipe）。</summary>
    Type ResourceType { get; }

    /// <summary>
    /// 当前可用全域明细（其自身类型全量）。
    /// <para>在用户点击引用查询时<b>实时</b>取最新；次次解析（含示例无配置时的示例回落）。</para>
    /// </summary>
    IEnumerable<ResourceRow> Rows();

    /// <summary>
    /// 对象实例递归：按路径解析对象实例。本解析器未知/failure 返回 null。供模块编辑器（引用资源批量编辑/图表）使用。
    /// </summary>
    object? TryResolveObject(string path);
}

/// <summary>
/// 泛型化资源类型解析器（强类型糖）；新增资源类型只需实现此接口（无需改框架共享代码）。
/// </summary>
public interface IResourceResolver<T> : IResourceResolver where T : class
{
    /// <summary>递归解析：按路径解析到最终叶子对象。无法解析返回 null。供模块编辑器使用。</summary>
    T? Resolve(string path);

    /// <summary>尝试解析（路径形如 <c>ObjectName</c> 或 <c>ObjectName.Member</c>）。</summary>
    bool TryResolve(string path, out T? value);
}
