/*
 * Flattens two JSON texts into maps from slash-joined paths to scalar text, then reports each path
 * whose text changed, appeared or disappeared. Diff drives the comparison, Flatten parses through
 * the recursive FlattenElement, and Prefix builds every path, including the optional caller
 * prefix.
 */
using System.Text.Json;

namespace BRAVANIA.Core.Serialization;

/// <summary>
/// 参数对比工具：把任意 JSON 扁平成 (path → 标量文本)，输出两份之间的差异。
/// </summary>
public static class JsonParameterDiff
{
    private const char PathSeparator = '/';

    /// <summary>
    /// 比较两段 JSON 文本（任意形态）的扁平化结果。
    /// 对象字段以 <c>/</c> 分隔（例如 <c>ro/EquipmentMaterial/tolerance</c>），
    /// 数组元素以下标形式拼接（<c>tags/0</c>）。
    /// 返回的差异条目包含 Path、旧值（缺失时为 null）、新值（缺失时为 null）。
    /// </summary>
    public static IReadOnlyList<ParameterValueChange> Diff(string? oldJson, string? newJson, string pathPrefix = "")
    {
        Dictionary<string, string?> oldMap = Flatten(oldJson);
        Dictionary<string, string?> newMap = Flatten(newJson);

        List<ParameterValueChange> changes = [];
        // Changed and added paths come first, in new-document order, and removed paths follow. A
        // path added with a JSON null value is not reported, because the missing old value also
        // compares as null.
        foreach (KeyValuePair<string, string?> kv in newMap)
        {
            oldMap.TryGetValue(kv.Key, out string? oldValue);
            if (!string.Equals(oldValue, kv.Value, StringComparison.Ordinal))
            {
                string path = Prefix(pathPrefix, kv.Key);
                changes.Add(new ParameterValueChange(path, oldValue, kv.Value));
            }
        }

        foreach (KeyValuePair<string, string?> kv in oldMap)
        {
            // An old null value whose path disappears is reported with both values null.
            if (!newMap.ContainsKey(kv.Key))
            {
                string path = Prefix(pathPrefix, kv.Key);
                changes.Add(new ParameterValueChange(path, kv.Value, null));
            }
        }

        return changes;
    }

    /// <summary>
    /// 把任意 JSON 扁平化为 <c>路径 → 标量文本</c>。
    /// <list type="bullet">
    /// <item>对象：递归进入每个字段，路径段以 <c>/</c> 拼接；</item>
    /// <item>数组：递归进入每个元素，路径段为下标（<c>tags/0</c>）；</item>
    /// <item>null 写入 null；string/number/bool 写入文本（number 保持原文，不做浮点折叠，以便做精确比较）；</item>
    /// <item>JSON 解析失败：返回空字典。</item>
    /// </list>
    /// </summary>
    private static Dictionary<string, string?> Flatten(string? json)
    {
        Dictionary<string, string?> result = new(StringComparer.Ordinal);
        if (string.IsNullOrWhiteSpace(json))
        {
            return result;
        }

        // Invalid JSON on either side flattens to nothing, so a broken new document reports every
        // old path as removed.
        try
        {
            using JsonDocument doc = JsonDocument.Parse(json);
            FlattenElement(doc.RootElement, string.Empty, result);
        }
        catch (JsonException)
        {
            // JSON 解析失败时不强行填充 sink，保持与空输入等价的语义。
        }

        return result;
    }

    private static void FlattenElement(JsonElement element, string path, Dictionary<string, string?> sink)
    {
        switch (element.ValueKind)
        {
            // Empty objects and arrays add no entries, so {} and [] compare equal.
            case JsonValueKind.Object:
                foreach (JsonProperty property in element.EnumerateObject())
                {
                    FlattenElement(property.Value, Prefix(path, property.Name), sink);
                }
                break;
            case JsonValueKind.Array:
                int index = 0;
                foreach (JsonElement item in element.EnumerateArray())
                {
                    // Index segments use the same separator, so an element index and an object
                    // field named 0 give the same path.
                    FlattenElement(item, Prefix(path, index.ToString()), sink);
                    index++;
                }
                break;
            case JsonValueKind.Null:
                // Writing through the indexer means a repeated path keeps the last value written.
                sink[path] = null;
                break;
            default:
                // A JSON string and a number with the same text, such as "1" and 1, flatten to the
                // same value and are not reported.
                sink[path] = element.ToString();
                break;
        }
    }

    private static string Prefix(string prefix, string name)
    {
        return string.IsNullOrEmpty(prefix) ? name : prefix + PathSeparator + name;
    }
}

/// <summary>
/// 参数差异条目：旧值/新值允许为 null，用于表达「该项在某一边不存在」的语义。
/// </summary>
public sealed record ParameterValueChange(string Path, string? OldValue, string? NewValue);
