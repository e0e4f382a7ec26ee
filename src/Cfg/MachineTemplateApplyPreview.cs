/*
 * Holds a template preview's changes as two lists, one per JSON source, both starting as empty
 * arrays.
 */
using BRAVANIA.Core.Serialization;

namespace BRAVANIA.Core.Cfg;

/// <summary>
/// 当前机台与模板基线的差异：Hardware.json 与设备树 JSON 各一组。
/// </summary>
public sealed class MachineTemplateApplyPreview
{
    public IReadOnlyList<ParameterValueChange> HardwareChanges { get; init; } = Array.Empty<ParameterValueChange>();
    public IReadOnlyList<ParameterValueChange> EquipmentTreeChanges { get; init; } = Array.Empty<ParameterValueChange>();
}
