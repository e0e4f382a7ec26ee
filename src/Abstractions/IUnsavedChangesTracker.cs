namespace BRAVANIA.Core.Abstractions;

/// <summary>
/// 全站「未保存更改」追踪契约。
/// <para>
/// 各插件/功能模块在自己被创建出来后，向追踪器注册一个「是否有未保存更改」的查询闭包
/// （<see cref="Register"/>）；关闭/卸载前（如关闭主窗口）调用<see cref="HasUnsavedChanges"/>，
/// 任一查询返回 <c>true</c> 即视为存在未保存更改，由宿主提示用户保存/放弃/取消。
/// </para>
/// <para>
/// 注册返回的 <see cref="IDisposable"/> 用于在所属模块被释放时自动反注册，避免悬挂引用；
/// 查询闭包内部必须自行处理「对应对象已卸载」的情况（通常返回 <c>false</c>）。
/// </para>
/// </summary>
public interface IUnsavedChangesTracker
{
    /// <summary>
    /// 注册一个「是否有未保存更改」的查询。
    /// </summary>
    /// <param name="hasUnsavedChanges">查询闭包；返回 <c>true</c> 表示该功能有未保存的更改。</param>
    /// <param name="describe">有未保存更改时用于提示的描述（可空，空则宿主自动编号）。</param>
    /// <returns>用于反注册的句柄；模块释放时 <see cref="IDisposable.Dispose"/> 即反注册。</returns>
    IDisposable Register(Func<bool> hasUnsavedChanges, Func<string?>? describe);

    /// <summary>是否存在任一已注册功能的未保存更改（任一查询返回 <c>true</c> 即为 <c>true</c>）。</summary>
    bool HasUnsavedChanges { get; }

    /// <summary>所有「有未保存更改」的功能描述，供提示文案使用。</summary>
    IReadOnlyList<string> GetUnsavedDescriptions();
}
