namespace BRAVANIA.Core.Models;

/// <summary>
/// 单轴配置
/// </summary>
public class AxisCfg
{
    /// <summary>
    /// 稳定轴标识，关联当前模块 JSON 内与该轴匹配的 MoveTo 运动类型作动作点位。
    /// </summary>
    public string AxisKey { get; set; } = string.Empty;

    public string AxisName { get; set; } = string.Empty;            // 轴名称
    public string Unit { get; set; } = "mm";          // 距离单位
    /// <summary>
    /// Pulses per unit; with 1000, a 2.5 mm move is 2500 pulses.
    /// </summary>
    public double PulseEquivalent { get; set; } = 1;  // 当量 (pulse/unit)
    public int CardNo { get; set; }                   // 控制器号
    public int AxisNo { get; set; }                   // 轴号
    /// <summary>
    /// Soft limits default to a symmetric range of -1000 to 1000 in Unit.
    /// </summary>
    public double SoftLimitPositive { get; set; } = 1000;   // 软正限
    public double SoftLimitNegative { get; set; } = -1000;  // 软负限
}
