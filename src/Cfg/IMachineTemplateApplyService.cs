using System.Threading;
using System.Threading.Tasks;

namespace BRAVANIA.Core.Cfg;

/// <summary>
/// 机台运行态模板应用服务。
/// </summary>
/// <remarks>
/// 模板应用面向已安装程序后的烧录或现场恢复：调用方显式比较目标机目录下的
/// Hardware.json、XxxTree.json 与机台模板基线，并允许部分回滚或全量回滚。
/// 该服务不参与构建、不替代监督机 IO Catalog 发布流程，也不默认随应用启动自动覆盖。
/// </remarks>
public interface IMachineTemplateApplyService
{
    /// <summary>
    /// 计算当前机台 Hardware.json / XxxTree.json 与模板基线的差异。
    /// </summary>
    MachineTemplateApplyPreview CreatePreview();

    /// <summary>
    /// 应用模板。未显式选择范围时默认执行全量回滚。
    /// </summary>
    /// <param name="scope">本次应用范围，可选择硬件、树结构或两者。</param>
    /// <param name="cancellationToken">外部取消令牌。</param>
    Task<MachineTemplateApplyResult> ApplyAsync(
        MachineTemplateApplyScope scope = MachineTemplateApplyScope.All,
        CancellationToken cancellationToken = default);
}
