namespace BRAVANIA.Core.Resources;

/// <summary>
/// 跨模块的资源指针——用结构化三元组代替 <c>"Variable:&lt;guid&gt;"</c> 那样的 typed string。
/// </summary>
/// <remarks>
/// <para>
/// 历史上跨模块引用靠 <see langword="object"/> + 字符串约定走通：发布方拿
/// <c>"Variable:abc-…"</c> 这种紧凑串传过去，订阅方 <c>Parse(':')</c> 切两段。问题有二：
/// 1) 拼错一个冒号再上 git 是灾难；2) <see cref="ResourceKind"/> 没有可枚举接口，
/// 任何"这个串引用的是什么"的问题都只能硬编码 <see langword="switch"/>。本类把三元组做成
/// 可反射 / 可枚举 / 可校验对象，<see cref="ToString"/> / <see cref="Parse"/> 维持老串格式
/// 让序列化笔记代码不破。
/// </para>
/// <para>
/// v7.0 引入恒等式 <c>GetGlobalIoRefs ∩ GetLocalIoRefs = ∅</c>、指针引用闭合性 —
/// 这两条都依赖本类的稳定 Equals / GetHashCode 语义（<see cref="ResourceKind"/> +
/// <see cref="System.Guid"/> 复合键）。
/// </para>
/// </remarks>
public readonly record struct ResourceRef(ResourceKind Kind, System.Guid Id)
{
    /// <summary>构造 <see cref="ResourceKind.Point"/> 指针。</summary>
    public static ResourceRef Point(System.Guid pointId) => new(ResourceKind.Point, pointId);

    /// <summary>构造 <see cref="ResourceKind.Axis"/> 指针。</summary>
    public static ResourceRef Axis(System.Guid id) => new(ResourceKind.Axis, id);

    /// <summary>构造数字 / 模拟 IO 指针（按 <paramref name="kind"/> 区分方向 / 类型）。</summary>
    public static ResourceRef Io(ResourceKind kind, System.Guid id) => new(kind, id);

    /// <summary>构造 <see cref="ResourceKind.Part"/> 指针。</summary>
    public static ResourceRef Part(System.Guid id) => new(ResourceKind.Part, id);

    /// <summary>构造 <see cref="ResourceKind.Variable"/> 指针（Parts 域变量）。</summary>
    public static ResourceRef Variable(System.Guid variableId) => new(ResourceKind.Variable, variableId);

    /// <summary>构造 <see cref="ResourceKind.FlowVariable"/> 指针（Flow 域变量）。</summary>
    public static ResourceRef FlowVariable(System.Guid variableId) => new(ResourceKind.FlowVariable, variableId);

    /// <summary>构造 <see cref="ResourceKind.VisionTemplate"/> 指针。</summary>
    public static ResourceRef VisionTemplate(System.Guid id) => new(ResourceKind.VisionTemplate, id);

    /// <summary>构造 <see cref="ResourceKind.Trajectory"/> 指针。</summary>
    public static ResourceRef Trajectory(System.Guid id) => new(ResourceKind.Trajectory, id);

    /// <summary>构造 <see cref="ResourceKind.Flow"/> 指针。</summary>
    public static ResourceRef Flow(System.Guid id) => new(ResourceKind.Flow, id);

    /// <summary>构造 <see cref="ResourceKind.SlotMap"/> 指针。</summary>
    public static ResourceRef SlotMap(System.Guid id) => new(ResourceKind.SlotMap, id);

    /// <summary>判断指针是不是空（<see cref="Id"/> 为 <see cref="System.Guid.Empty"/>）。</summary>
    public bool IsEmpty => Id == System.Guid.Empty;

    /// <summary>
    /// 序列化为 <c>"Kind:guid"</c> 紧凑串。
    /// </summary>
    /// <remarks>
    /// Guid 用 <c>"N"</c> 格式（无连字符 32 字符 hex）；<see cref="Kind"/> 用枚举名（非数值）
    /// 便于人工检视 git diff。
    /// </remarks>
    public override string ToString() => $"{Kind}:{Id:N}";

    /// <summary>
    /// 从 <c>"Kind:guid"</c> 串解析。串格式非法时抛 <see cref="System.FormatException"/>。
    /// </summary>
    /// <remarks>
    /// 容纳老数据里 <see cref="Id"/> 走带连字符 / 标准 <see cref="System.Guid.Parse"/> 格式的
    /// 写法（兼容性 fallback）。
    /// </remarks>
    public static ResourceRef Parse(string s)
    {
        // Parse and TryParse share one routine, so both accept exactly the same strings; only
        // Parse turns the failure message into a FormatException.
        if (!TryParse(s, out var result, out var error))
            throw new System.FormatException(error);
        return result;
    }

    /// <summary>
    /// 试图把 <c>"Kind:guid"</c> 串解析成 <see cref="ResourceRef"/>。
    /// </summary>
    public static bool TryParse(string? s, out ResourceRef result)
        => TryParse(s, out result, out _);

    /// <summary>
    /// The error text is only consumed by Parse; on success it is set to an empty string and result
    /// holds the parsed value.
    /// </summary>
    private static bool TryParse(string? s, out ResourceRef result, out string error)
    {
        // Assign the out value first so every failure path leaves result as default, with
        // Guid.Empty and a Kind of zero.
        result = default;

        if (string.IsNullOrWhiteSpace(s))
        {
            error = "ResourceRef 串为空。";
            return false;
        }

        // 必须恰好一个冒号；Kind 段必须可 parse 成枚举；Id 段必须可 parse 成 Guid。
        var colon = s.IndexOf(':');
        // Uses the first colon: a leading colon (empty Kind) or a trailing colon (empty Id) is
        // rejected here. Any later colons remain in the Id part and fail the Guid parse.
        if (colon <= 0 || colon >= s.Length - 1)
        {
            error = $"ResourceRef 串格式应为 \"Kind:guid\"，实际为 \"{s}\"。";
            return false;
        }

        // Spaces around either part are trimmed, so " Point : abc… " parses the same as the
        // compact form.
        var kindSpan = s.AsSpan(0, colon).Trim();
        var idSpan   = s.AsSpan(colon + 1).Trim();

        // Names are matched ignoring case, so "point" and "Point" both parse. Enum.TryParse also
        // accepts numeric text such as "26", even for numbers no member defines.
        if (!System.Enum.TryParse<ResourceKind>(kindSpan.ToString(), ignoreCase: true, out var kind))
        {
            error = $"ResourceRef 种类无效: \"{kindSpan}\"。";
            return false;
        }

        // 优先无连字符 "N" 格式（与 ToString 输出对称）；fallback 到 Guid.Parse 容纳
        // 老数据 / 手工编辑（中文环境 git 里的 substring 截断场景）。
        if (!System.Guid.TryParseExact(idSpan.ToString(), "N", out var id)
            && !System.Guid.TryParse(idSpan.ToString(), out id))
        {
            // An Id of all zeros still parses successfully; IsEmpty is what tells that value
            // apart.
            error = $"ResourceRef Guid 无效: \"{idSpan}\"。";
            return false;
        }

        // ToString writes the Kind by name and the Guid in "N" format, so any parsed value
        // serializes back to one canonical string.
        result = new ResourceRef(kind, id);
        error = string.Empty;
        return true;
    }
}
