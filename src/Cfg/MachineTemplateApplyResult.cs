namespace BRAVANIA.Core.Cfg;

/// <summary>
/// The outcome of applying a machine template, with the scope that was applied.
/// </summary>
public sealed record MachineTemplateApplyResult(bool Success, MachineTemplateApplyScope Scope, string Message);
