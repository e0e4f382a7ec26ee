/*
 * Builds and parses event log lines of the form "EVT code | key=value | ...". WriteEvent
 * normalizes the code, uses the part before its first '.' as the category, and passes only the
 * key=value detail to an IOperationLogger. LogEvent.Info, Warn and Error send the full line to an
 * ILogService instead. TryParse and ParseDetail split such text back into a code and a dictionary,
 * which RenderTemplate can fill into "{key}" templates. LogVisualToneResolver picks a display tone
 * from keywords, and OperationLogEntry.VisualTone applies it to Action and Detail on each read.
 */
using System.Globalization;
using System.Linq;
using System.Text;
using BRAVANIA.Core.Abstractions;

namespace BRAVANIA.Plugin.SDK.Logging;

public class OperationLogEntry
{
    public DateTime Timestamp { get; set; } = DateTime.Now;
    public string Category { get; set; } = string.Empty;
    public string Action { get; set; } = string.Empty;
    public string? Detail { get; set; }
    public string? User { get; set; }
    public string? ControlName { get; set; }
    public string? ControlType { get; set; }
    public string? DisplayAction { get; set; }
    public string? DisplayDetail { get; set; }
    public LogVisualTone VisualTone => LogVisualToneResolver.Resolve(Action, Detail);
}

public static class OperationLoggerExtensions
{
    /// <summary>按 EVT_CONTRACT 写入结构化操作日志。</summary>
    public static void WriteEvent(
        this IOperationLogger? logger,
        string code,
        string? user = null,
        params (string key, object? value)[] args)
    {
        // A null logger returns before the code is checked, so a blank code only throws when a
        // logger is present.
        if (logger == null)
            return;

        var eventCode = LogEvent.NormalizeCode(code);
        var category = ExtractDomain(eventCode);
        var detail = LogEvent.FormatDetail(args);

        logger.Log(category, eventCode, detail, user);
    }

    /// <summary>
    /// Returns the text before the first '.', e.g. "Motion.Start" gives "Motion"; a code with no
    /// dot, or one starting with a dot (index 0), is used whole.
    /// </summary>
    private static string ExtractDomain(string code)
    {
        var dotIndex = code.IndexOf('.');
        return dotIndex > 0 ? code[..dotIndex] : code;
    }
}

/// <summary>结构化事件日志：格式为 "EVT 事件码 | 键=值 | ..."。</summary>
public static class LogEvent
{
    public const string Prefix = "EVT";

    /// <summary>
    /// Keys and values have '|' replaced by '/', so this separator never occurs inside them and
    /// splitting on it in TryParse and ParseDetail stays unambiguous.
    /// </summary>
    private const string Separator = " | ";

    private static readonly IReadOnlyDictionary<string, string> EmptyArgs =
        new Dictionary<string, string>(0, StringComparer.Ordinal);

    public static void Info(ILogService? logger, string code, params (string key, object? value)[] args)
    {
        if (logger != null)
            logger.Info(Format(code, args));
    }

    public static void Warn(ILogService? logger, string code, params (string key, object? value)[] args)
    {
        if (logger != null)
            logger.Warn(Format(code, args));
    }

    public static void Error(ILogService? logger, string code, Exception? ex = null, params (string key, object? value)[] args)
    {
        if (logger != null)
            logger.Error(Format(code, args), ex);
    }

    /// <summary>生成完整的事件日志行。</summary>
    public static string Format(string code, params (string key, object? value)[] args)
    {
        // The code is normalized first, so a blank code throws even when no arguments are given.
        var eventCode = NormalizeCode(code);
        if (args == null || args.Length == 0)
            return Prefix + " " + eventCode;

        var builder = new StringBuilder(Prefix.Length + 1 + eventCode.Length + args.Length * 16);
        builder.Append(Prefix).Append(' ').Append(eventCode);
        foreach (var (key, value) in args)
        {
            if (string.IsNullOrWhiteSpace(key))
                continue;

            // Keys are trimmed and their inner spaces become '_', e.g. " axis id " is written as
            // "axis_id"; arguments with a blank key are dropped.
            builder.Append(Separator)
                .Append(SanitizeToken(key.Trim()))
                .Append('=')
                .Append(FormatValue(value));
        }

        return builder.ToString();
    }

    /// <summary>仅生成参数部分（不含前缀和事件码）。</summary>
    public static string FormatDetail(params (string key, object? value)[] args)
    {
        if (args == null || args.Length == 0)
            return string.Empty;

        // Follows the same key and value rules as Format; if every key is blank the result is an
        // empty string.
        return string.Join(Separator, args
            .Where(arg => !string.IsNullOrWhiteSpace(arg.key))
            .Select(arg => SanitizeToken(arg.key.Trim()) + "=" + FormatValue(arg.value)));
    }

    /// <summary>解析事件日志行，得到事件码和参数。</summary>
    public static bool TryParse(string? message, out string code, out IReadOnlyDictionary<string, string> args)
    {
        code = string.Empty;
        args = EmptyArgs;
        if (string.IsNullOrWhiteSpace(message))
            return false;

        var trimmed = message.Trim();
        // The prefix must be followed by a space, so a bare "EVT" or "EVTX ..." is rejected.
        if (!trimmed.StartsWith(Prefix + " ", StringComparison.Ordinal))
            return false;

        var body = trimmed[Prefix.Length..].TrimStart();
        if (body.Length == 0)
            return false;

        // body has no leading whitespace and the separator starts with a space, so parts[0] is
        // never blank and NormalizeCode cannot throw here.
        var parts = body.Split(Separator, StringSplitOptions.None);
        code = NormalizeCode(parts[0]);
        if (parts.Length == 1)
        {
            args = EmptyArgs;
            return true;
        }

        var parsed = new Dictionary<string, string>(parts.Length - 1, StringComparer.Ordinal);
        for (var i = 1; i < parts.Length; i++)
        {
            var part = parts[i];
            var equalsIndex = part.IndexOf('=');
            // Segments without '=' or with an empty key are skipped. Only the key is trimmed and
            // the value keeps everything after the first '=', so "path=a=b" yields path → "a=b"; a
            // repeated key keeps its last value.
            if (equalsIndex <= 0)
                continue;

            var key = part[..equalsIndex].Trim();
            if (key.Length == 0)
                continue;

            parsed[key] = part[(equalsIndex + 1)..];
        }

        args = parsed;
        return true;
    }

    /// <summary>解析参数部分。</summary>
    public static IReadOnlyDictionary<string, string> ParseDetail(string? detail)
    {
        if (string.IsNullOrWhiteSpace(detail))
            return EmptyArgs;

        var parts = detail.Split(Separator, StringSplitOptions.None);
        var parsed = new Dictionary<string, string>(parts.Length, StringComparer.Ordinal);
        foreach (var part in parts)
        {
            var equalsIndex = part.IndexOf('=');
            if (equalsIndex <= 0)
                continue;

            var key = part[..equalsIndex].Trim();
            if (key.Length == 0)
                continue;

            parsed[key] = part[(equalsIndex + 1)..];
        }

        // Returns the shared empty instance when no segment parsed, e.g. for "a | b".
        return parsed.Count != 0 ? parsed : EmptyArgs;
    }

    /// <summary>把模板中的 {键} 替换为参数值。</summary>
    public static string RenderTemplate(string? template, IReadOnlyDictionary<string, string>? args)
    {
        // A null template gives an empty string; without arguments the template is returned
        // unchanged.
        if (string.IsNullOrEmpty(template) || args == null || args.Count == 0)
            return template ?? string.Empty;

        var result = template;
        foreach (var pair in args)
        {
            // Each key is replaced in turn with ordinal matching. Placeholders without an argument
            // stay as written, e.g. "Axis {id} {x}" with id=3 gives "Axis 3 {x}".
            result = result.Replace("{" + pair.Key + "}", pair.Value ?? string.Empty, StringComparison.Ordinal);
        }

        return result;
    }

    public static string NormalizeCode(string code)
    {
        if (string.IsNullOrWhiteSpace(code))
            throw new ArgumentException("事件码不能为空。", nameof(code));

        return SanitizeToken(code.Trim());
    }

    private static string FormatValue(object? value)
    {
        // Null and blank values both render as "-", so TryParse returns "-" for either.
        if (value == null)
            return "-";

        // bool is matched before IFormattable so it is written as lowercase "true"/"false". Other
        // formattable values use the invariant culture, so 1.5 is written "1.5" in any locale.
        var text = value switch
        {
            string s => s,
            bool b => b ? "true" : "false",
            IFormattable formattable => formattable.ToString(null, CultureInfo.InvariantCulture) ?? string.Empty,
            _ => Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty
        };

        return string.IsNullOrWhiteSpace(text) ? "-" : SanitizeValue(text);
    }

    /// <summary>
    /// Line breaks become spaces and then '_', e.g. "a b\nc" gives "a_b_c".
    /// </summary>
    private static string SanitizeToken(string text) =>
        text.Replace('|', '/').Replace('\r', ' ').Replace('\n', ' ').Replace(' ', '_');

    /// <summary>
    /// Unlike tokens, values keep their inner spaces and are trimmed at both ends.
    /// </summary>
    private static string SanitizeValue(string text) =>
        text.Replace('|', '/').Replace('\r', ' ').Replace('\n', ' ').Trim();
}

/// <summary>根据日志文本中的关键字判断显示色调。</summary>
public static class LogVisualToneResolver
{
    /// <summary>
    /// Tone priority is Danger, then Warning, then Info, then Neutral, checked across both texts.
    /// So "error" in either text outranks "warning" in the other; e.g. Action "Axis.Failed" yields
    /// Danger.
    /// </summary>
    public static LogVisualTone Resolve(string? primaryText, string? secondaryText = null)
    {
        var primary = primaryText ?? string.Empty;
        var secondary = secondaryText ?? string.Empty;

        if (ContainsDanger(primary) || ContainsDanger(secondary))
            return LogVisualTone.Danger;

        if (ContainsWarning(primary) || ContainsWarning(secondary))
            return LogVisualTone.Warning;

        if (ContainsInfo(primary) || ContainsInfo(secondary))
            return LogVisualTone.Info;

        return LogVisualTone.Neutral;
    }

    private static bool ContainsDanger(string text) =>
        ContainsAny(text,
            "fatal", "critical", "error", "exception", "failed", "failure", "emergencystop", "estop",
            "blocked", "abort", "fault", "danger",
            "致命", "严重", "错误", "异常", "失败", "急停", "报警", "故障", "阻止");

    private static bool ContainsWarning(string text) =>
        ContainsAny(text,
            "warn", "warning", "timeout", "denied", "cancelled", "empty",
            "警告", "警示", "超时", "拒绝", "取消");

    private static bool ContainsInfo(string text) =>
        ContainsAny(text,
            "info", "notice", "debug", "trace", "requested", "ok",
            "提示", "信息", "通知", "调试", "跟踪");

    private static bool ContainsAny(string text, params string[] markers)
    {
        if (string.IsNullOrWhiteSpace(text))
            return false;

        foreach (var marker in markers)
        {
            // Matching is a case-insensitive substring search, so a marker also matches inside
            // longer words.
            if (text.IndexOf(marker, StringComparison.OrdinalIgnoreCase) >= 0)
                return true;
        }

        return false;
    }
}
