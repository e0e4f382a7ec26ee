using System;
using System.Collections.Generic;

namespace BRAVANIA.Core.Models;

/// <summary>
/// 点位
/// </summary>
public class PointItem
{
    #region point_config

    /// <summary>
    /// 点位的稳定不可变标识，剪贴板和点位引用使用它判断同一个点位。
    /// </summary>
    public Guid Id { get; set; } = Guid.NewGuid();

    /// <summary>
    /// 保留旧工程的点位 Key 字段，当前不再作为动作点位身份使用。
    /// </summary>
    public string Key { get; set; } = string.Empty;

    /// <summary>
    /// 点位在模块点位表中的展示顺序。
    /// </summary>
    public int Order { get; set; }

    /// <summary>
    /// 点位名称
    /// </summary>
    public string Name { get; set; } = string.Empty;
    /// <summary>
    /// 点位分类。
    /// </summary>
    public PointCategory Category { get; set; } = PointCategory.Work;
    /// <summary>
    /// 描述
    /// </summary>
    public string Description { get; set; } = string.Empty;
    /// <summary>
    /// 多轴运动模式。Linkage 按轴组执行，LinkageWithMustHits 每条轴目标都会执行。
    /// </summary>
    public string Mode { get; set; } = "Linkage";
    /// <summary>
    /// 移动到坐标点位速度
    /// </summary>
    public double Speed { get; set; } = 100.0;
    /// <summary>
    /// 移动到坐标点位加速度
    /// </summary>
    public double Acceleration { get; set; } = 50.0;
    /// <summary>
    /// 移动到坐标点位减速度
    /// </summary>
    public double Deceleration { get; set; } = 50.0;
    /// <summary>
    /// 移动到坐标点的执行参数集合，以稳定轴标识关联展开后的轴配置。
    /// </summary>
    public List<PointAxisExecutionItem> AxisExecutions { get; set; } = new();

    #endregion
}

/// <summary>
/// 点位坐标对单轴运动的执行参数。
/// </summary>
public class PointAxisExecutionItem
{
    /// <summary>
    /// 坐标对稳定轴标识。
    /// </summary>
    public string AxisKey { get; set; } = string.Empty;

    /// <summary>
    /// 该坐标轴是否参与向该点位执行。
    /// </summary>
    public bool Enabled { get; set; } = true;

    /// <summary>
    /// 向该点位执行该轴运动的速度。
    /// </summary>
    public double Speed { get; set; } = 100.0;

    /// <summary>
    /// 向该点位执行该轴运动的加速度。
    /// </summary>
    public double Acceleration { get; set; } = 50.0;

    /// <summary>
    /// 向该点位执行该轴运动的减速度。
    /// </summary>
    public double Deceleration { get; set; } = 50.0;

    /// <summary>
    /// 坐标偏移量集合中的稳定位置，保留它为旧坐标集合格式的兼容回退。
    /// </summary>
    public int CoordinateIndex { get; set; }

    /// <summary>
    /// 主视图坐标对的执行顺序，数字越小越先执行。
    /// </summary>
    public int ExecutionOrder { get; set; }

    /// <summary>
    /// 执行分组，相同值的坐标对并行执行，不同值按升序串行执行。
    /// </summary>
    public int ExecutionGroup { get; set; }

    /// <summary>
    /// 向该坐标轴发出的目标位置。
    /// </summary>
    public double Target { get; set; }
}
