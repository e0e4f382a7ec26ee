/*
 * Declares a permission code on an executor method, with execution options set by initializer.
 * Unset options mean no state check, no justification, no confirmation and no second approval. The
 * audit policy starts at its default, and concurrent execution is disallowed.
 */
namespace BRAVANIA.Core.Security;

/// <summary>
/// 方法级权限声明：把权限码写在执行器方法上。
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class PermissionCommandAttribute : Attribute
{
    public PermissionCommandAttribute(string permissionCode)
    {
        PermissionCode = permissionCode;
    }

    /// <summary>
    /// Stored exactly as passed; the constructor does not check for a null or empty code.
    /// </summary>
    public string PermissionCode { get; }

    /// <summary>状态检查方法名；为空表示无状态约束。</summary>
    public string? CanExecute { get; init; }

    /// <summary>是否要求执行人填写操作原因。</summary>
    public bool RequireJustification { get; init; }

    /// <summary>是否要求二次确认。</summary>
    public bool ConfirmBeforeExecute { get; init; }

    /// <summary>二次确认文案。</summary>
    public string? ConfirmMessage { get; init; }

    /// <summary>前置状态码；为空表示无额外状态前置条件。</summary>
    public string? PrerequisiteState { get; init; }

    /// <summary>是否要求第二人复核/审批。</summary>
    public bool RequireSecondApproval { get; init; }

    /// <summary>审计策略。</summary>
    public AuditPolicy AuditPolicy { get; init; } = Security.AuditPolicy.Default;

    /// <summary>是否禁止并发执行。</summary>
    public bool DisallowConcurrent { get; init; } = true;
}
