/*
 * Exposes product metadata read from the entry assembly's attributes, or from the executing
 * assembly when there is no entry assembly. Each property falls back to a fixed value when its
 * attribute is absent.
 */
using System.Reflection;

namespace BRAVANIA.Core;

/// <summary>
/// 应用程序信息 — 供关于页面及各插件共享。
/// 所有元数据从程序集 Attribute 读取。
/// </summary>
public static class AppInfo
{
    private static readonly Assembly _entryAssembly =
        Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();

    public static string Product =>
        _entryAssembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product
        ?? "LorvaVoMotion";

    public static string Version
    {
        get
        {
            var full = _entryAssembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()
                            ?.InformationalVersion
                       ?? _entryAssembly.GetName().Version?.ToString(3)
                       ?? "1.0.0";

            // Cuts build metadata after the first '+', e.g. "2.1.0+abc" becomes "2.1.0"; the
            // fallback values contain no '+' and pass through whole.
            var idx = full.IndexOf('+');
            return idx >= 0 ? full[..idx] : full;
        }
    }

    public static string Company =>
        _entryAssembly.GetCustomAttribute<AssemblyCompanyAttribute>()?.Company
        ?? "LorvaVo";

    public static string Copyright =>
        _entryAssembly.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright
        ?? "Copyright © LorvaVo ";

    public static string Description =>
        _entryAssembly.GetCustomAttribute<AssemblyDescriptionAttribute>()?.Description
        ?? string.Empty;

    /// <summary>
    /// Authors has no attribute of its own and returns Company.
    /// </summary>
    public static string Authors => Company;

    public static string Slogan => "深入表面  魅力科学";
}
