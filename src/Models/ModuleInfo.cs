/*
 * Holds one module's configuration: axes keyed by name, points keyed by the "D"-format string of
 * each point's Guid, and input and output lists. Points are found either by Id, through the
 * dictionary key, or by case-insensitive name through a linear scan that returns the first match.
 * AddPoint does not check names, so duplicate names resolve to whichever point the dictionary
 * yields first. AddPoint and RenamePoint store trimmed names, and GetAxis creates missing axes on
 * demand.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRAVANIA.Core.Models;

/// <summary>
/// module_info
/// </summary>
public class ModuleInfo
{
    #region mconfig
    /// <summary>
    /// 配置名
    /// </summary>
    public string Name { get; set; } = string.Empty;
    /// <summary>
    /// 描述
    /// </summary>
    public string Description { get; set; } = string.Empty;
    /// <summary>
    /// <axis_name, axis_config>
    /// </summary>
    public Dictionary<string, AxisCfg> AxisList { get; set; } = new();
    /// <summary>
    /// <point_id, point>
    /// </summary>
    public Dictionary<string, PointItem> PointList { get; set; } = new();
    /// <summary>
    /// 输入点位集合
    /// </summary>
    public List<IoItem> InputList { get; set; } = new();
    /// <summary>
    /// 输出点位集合
    /// </summary>
    public List<IoItem> OutputList { get; set; } = new();

    /// <summary>
    /// 获取指定轴配置
    /// </summary>
    public AxisCfg GetAxis(string axisName)
    {
        // Lookup never fails: an unknown name inserts a default axis under that name, so even a
        // read adds to AxisList.
        if (!AxisList.TryGetValue(axisName, out var axis))
        {
            axis = new AxisCfg { AxisName = axisName };
            AxisList[axisName] = axis;
        }
        return axis;
    }
    /// <summary>
    /// 获取按模块点位表展示顺序排序的点位名称集合。
    /// </summary>
    public IEnumerable<KeyValuePair<string, PointItem>> EnumeratePointsByName()
    {
        // Null entries are skipped, and equal Order values are sorted by name ignoring case. The
        // pair key is the point name, not the dictionary's Guid key.
        return PointList.Values
            .Where(point => point != null)
            .OrderBy(point => point.Order)
            .ThenBy(point => point.Name, StringComparer.OrdinalIgnoreCase)
            .Select(point => new KeyValuePair<string, PointItem>(point.Name, point));
    }

    /// <summary>
    /// 根据稳定点位标识读取点位。
    /// </summary>
    public bool TryGetPoint(Guid pointId, out PointItem? point)
    {
        point = null;
        // The empty Guid is rejected up front; other ids are looked up by their hyphenated "D"
        // string, the same form AddPoint uses for keys.
        return pointId != Guid.Empty && PointList.TryGetValue(pointId.ToString("D"), out point);
    }

    /// <summary>
    /// 兼容旧调用的按名称读取；推荐优先使用点位 Id。
    /// </summary>
    public bool TryGetPointByName(string pointName, out PointItem? point)
    {
        point = null;
        if (string.IsNullOrWhiteSpace(pointName))
        {
            return false;
        }

        // The comparison ignores case but not surrounding whitespace, so a padded search name will
        // not match a trimmed stored name.
        point = PointList.Values.FirstOrDefault(item => string.Equals(item.Name, pointName, StringComparison.OrdinalIgnoreCase));
        return point != null;
    }

    /// <summary>
    /// 兼容读取输入输出配置绑定的名称；名称不能区分。
    /// </summary>
    public bool TryGetPointIdByName(string pointName, out Guid pointId)
    {
        pointId = Guid.Empty;
        // A matching point whose Id is empty counts as not found.
        if (!TryGetPointByName(pointName, out var point) || point!.Id == Guid.Empty)
        {
            return false;
        }

        pointId = point.Id;
        return true;
    }

    public bool ContainsPointName(string pointName)
    {
        return TryGetPointByName(pointName, out _);
    }

    public void AddPoint(string pointName, PointItem point)
    {
        // A fresh Guid replaces an empty Id so the point gets a real key; a point whose Id is
        // already stored replaces the existing entry.
        if (point.Id == Guid.Empty)
        {
            point.Id = Guid.NewGuid();
        }

        point.Name = pointName?.Trim() ?? string.Empty;
        PointList[point.Id.ToString("D")] = point;
    }

    public bool RenamePoint(Guid pointId, string newPointName)
    {
        // Duplicate check is case-insensitive on the trimmed name, and renaming a point to its own
        // name also fails because it matches itself.
        if (!TryGetPoint(pointId, out var point) || ContainsPointName(newPointName.Trim()))
        {
            return false;
        }

        // Only the name changes; the dictionary key remains the Id.
        point!.Name = newPointName.Trim();
        return true;
    }

    /// <summary>
    /// 添加输入点位
    /// </summary>
    public void AddInput(IoItem io)
    {
        // Entries are appended without any duplicate check; order of addition is kept.
        InputList.Add(io);
    }

    /// <summary>
    /// 添加输出点位
    /// </summary>
    public void AddOutput(IoItem io)
    {
        OutputList.Add(io);
    }

    #endregion
}
