namespace BRAVANIA.Core.Models;

/// <summary>
/// 单个 IO 点位配置
/// </summary>
public class IoItem
{
    public string Name { get; set; } = string.Empty;    // IO 名称
    public int CardNo { get; set; }                     // 控制器号
    public int IoNo { get; set; }                       // IO 号
}
