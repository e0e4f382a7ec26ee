/*
 * Flags that select which template parts to apply; values combine bitwise.
 */
using System;

namespace BRAVANIA.Core.Cfg;

/// <summary>
/// 模板应用范围。文件结构参数不属于应用范围，避免目录/节点数量容量发生不可预测变化。
/// </summary>
[Flags]
public enum MachineTemplateApplyScope
{
    None = 0,
    Hardware = 1,
    EquipmentTree = 2,
    /// <summary>
    /// All is 1 | 2 = 3, which covers both hardware and tree.
    /// </summary>
    All = Hardware | EquipmentTree
}
