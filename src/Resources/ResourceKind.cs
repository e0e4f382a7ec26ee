namespace BRAVANIA.Core.Resources;

/// <summary>
/// 跨模块资源类别枚举 — 早期散落的 string 常量统一到此。
/// </summary>
/// <remarks>
/// v7.0 引入：跨模块引用改 <see cref="ResourceRef"/>(<c>Kind + Id</c>) 后，
/// 之前用的 <c>"Variable:..."</c> / <c>"Recipe:..."</c> 等 string 常量收敛到这里做为。
///
/// 此枚举只承载"模块之间可见的资源类别"。<c>ResourceHub.Domain.ResourceType</c> 是另一个
/// 类型 — 那个跟踪一个模块**内部**有哪几类资源，里面的 <c>Axis</c> / <c>DigitalIn</c> /
/// <c>AnalogIn</c> / <c>AnalogOut</c> 即使值相同，拿来当 ResourceRef 的 Kind 用也不合规。
/// 跨模块的 IO（DI/DO/AIn）要走对应的 ResourceKind 而不是 ResourceHub.Domain.ResourceType。
///
/// 跨模块引用往来都是 typed 字符串，不会落到 int 上 — 数值稳定性只是次要考量。
/// </remarks>
public enum ResourceKind
{
    /// <summary>点位（PointsModuleService）。</summary>
    Point             = 1,

    /// <summary>单轴（MotionControlModuleService）。</summary>
    Axis              = 2,

    /// <summary>DI 数字输入。Kind 决定 DI 而非 IO 的方向（IsInput=true）。</summary>
    DigitalIn         = 3,

    /// <summary>DO 数字输出。</summary>
    DigitalOut        = 4,

    /// <summary>模拟输入。</summary>
    AnalogIn          = 5,

    /// <summary>模拟输出。</summary>
    AnalogOut         = 6,

    /// <summary>
    /// 通讯句柄（<c>IDataExchangeBus.CreateAdapter</c> 等通讯实例引用）。
    /// v7.0：自由格式 <c>commKey</c> 类型化为此。
    /// </summary>
    Comm              = 7,

    /// <summary>Parts 域变量（<c>Variable</c>）。</summary>
    Variable          = 8,

    /// <summary>
    /// v8.4：Flow 域变量（<c>FlowVariable</c>，曾用名
    /// <c>FlowExecutionContext</c>）。与 <see cref="Variable"/> 仅域不同——
    /// 前者属于 Flow 执行上下文，生命周期与 Flow 跑一轮绑定。
    /// </summary>
    FlowVariable      = 9,

    /// <summary>视觉模板（<c>VisionTemplateService</c>）。</summary>
    VisionTemplate    = 10,

    /// <summary>手眼标定（<c>CalibrationService</c>）。</summary>
    Calibration       = 11,

    /// <summary>轨迹（<c>TrajectoryService</c>）。</summary>
    Trajectory        = 12,

    /// <summary>Flow 画布（<c>Flow</c>）。</summary>
    Flow              = 13,

    /// <summary>配方（<c>RecipeService</c>）。</summary>
    Recipe            = 14,

    /// <summary>规则（<c>RuleService</c>）。</summary>
    Rule              = 15,

    /// <summary>Part（<c>PartsVariableBridge.ReadPartAttribute</c> 第二段）。</summary>
    Part              = 16,

    /// <summary>
    /// v8.5：取放料站槽位位图（替代 eventData["params.slotMap"] 字符串槽键）。
    /// </summary>
    SlotMap           = 26,
}
