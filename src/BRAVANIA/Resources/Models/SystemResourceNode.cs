/*
 * Plain data types for a server-side system resource tree. Each node holds a kind, a browse name,
 * its own variables and child nodes, so the whole tree is reached recursively through Children.
 */
namespace BRAVANIA.Resources.Models;

/// <summary>服务端系统资源树中的可读/可写变量定义。</summary>
public sealed class ResourceVariable
{
    public string Name { get; set; } = string.Empty;
    public string VariablePath { get; set; } = string.Empty;
    public string DataType { get; set; } = string.Empty;
    public bool IsReadOnly { get; set; }
    public string? DisplayName { get; set; }
    public string? Description { get; set; }
}

/// <summary>服务端系统资源树节点，包含变量和子节点。</summary>
public sealed class SystemResourceNode
{
    public ResourceNodeKind Kind { get; set; }
    public string BrowseName { get; set; } = string.Empty;
    public List<ResourceVariable> Variables { get; set; } = new();
    public List<SystemResourceNode> Children { get; set; } = new();
}
