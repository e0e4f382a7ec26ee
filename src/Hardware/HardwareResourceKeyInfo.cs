/*
 * Identifies a hardware resource by kind, card id and a card-local index; as a record struct,
 * equality compares all three values.
 */
namespace BRAVANIA.Core.Hardware;

/// <summary>
/// 硬件资源键。
/// 多轴卡、输入卡、输出卡等不同类型的本地下标使用 LocalIndex 自行解释。
/// </summary>
public readonly record struct HardwareResourceKeyInfo(HardwareResourceKeyKind Kind, int CardId, int LocalIndex)
{
    public HardwareResourceKeyKind Kind { get; init; } = Kind;
    public int CardId { get; init; } = CardId;
    public int LocalIndex { get; init; } = LocalIndex;
}
