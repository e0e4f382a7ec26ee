namespace BRAVANIA.Plugin.SDK.Logging;

/// <summary>
/// 日志目录配置接口，由 FileLog 插件实现
/// </summary>
public interface ILogDirectoryOptions
{
    /// <summary>日志根目录（可自定义）</summary>
    string LogRootDirectory { get; set; } 
    
    /// <summary>系统日志子目录，留空则使用默认 "System"</summary>
    string? SystemDirectory { get; set; }
    
    /// <summary>操作日志子目录，留空则使用默认 "Operation"</summary>
    string? OperationDirectory { get; set; }
    
    /// <summary>过程曲线日志子目录，留空则使用默认 "ProcessCurve"</summary>
    string? ProcessCurveDirectory { get; set; }
    
    /// <summary>保存配置到文件</summary>
    void Save();
}
