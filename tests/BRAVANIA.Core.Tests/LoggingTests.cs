/*
 * Tests LogEvent, which writes events as "EVT code | key=value" lines and reads them back,
 * together with WriteEvent on IOperationLogger and the visual tone resolver. Two recording fakes
 * capture what reaches the log service and the operation logger. Only the string Log overload of
 * RecordingOperationLogger records anything, and its entry overload throws, so routing through the
 * other overload fails a test.
 */
using BRAVANIA.Core.Abstractions;
using BRAVANIA.Plugin.SDK.Logging;

namespace BRAVANIA.Core.Tests;

public class LoggingTests
{
    /// <summary>
    /// Each line is tagged with its level letter, so a single list checks both level and order;
    /// Error also keeps the exception.
    /// </summary>
    private sealed class RecordingLog : ILogService
    {
        public List<string> Lines { get; } = new();
        public Exception? LastException { get; private set; }
        public void Info(string message) => Lines.Add("I " + message);
        public void Warn(string message) => Lines.Add("W " + message);
        public void Error(string message, Exception? exception = null)
        {
            Lines.Add("E " + message);
            LastException = exception;
        }
    }

    private sealed class RecordingOperationLogger : IOperationLogger
    {
        public List<(string Category, string Action, string? Detail, string? User)> Calls { get; } = new();
        public void Log(string category, string action, string? detail = null, string? user = null) =>
            Calls.Add((category, action, detail, user));
        public void Log(OperationLogEntry entry) => throw new NotSupportedException();
        public IReadOnlyList<OperationLogEntry> GetLogs(DateTime? from = null, DateTime? to = null, string? category = null) => [];
        public void Clear(DateTime? before = null) { }
        public Task ExportAsync(string filePath, DateTime? from = null, DateTime? to = null) => Task.CompletedTask;
        public void EnsureHistoryLoaded() { }
    }

    [Fact]
    public void Format_then_TryParse_gives_code_and_arguments_back()
    {
        var line = LogEvent.Format("Axis.Home", ("axis", "X"), ("pos", 12.5));

        // The code follows "EVT ", and each pair is appended after " | " as key=value.
        Assert.Equal("EVT Axis.Home | axis=X | pos=12.5", line);
        Assert.True(LogEvent.TryParse(line, out var code, out var args));
        Assert.Equal("Axis.Home", code);
        Assert.Equal("X", args["axis"]);
        Assert.Equal("12.5", args["pos"]);
    }

    [Fact]
    public void Format_sanitizes_values_keys_and_code()
    {
        var culture = Thread.CurrentThread.CurrentCulture;
        // Under de-DE, 1.5 would print as "1,5", so the expected "ratio=1.5" shows numbers are
        // written culture-independently; the finally block restores the thread's culture for later
        // tests.
        Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            var line = LogEvent.Format(" Door Open ",
                ("a|b", "x|y\r\nz"), ("my key", "two words"), ("none", null), ("blank", "  "),
                ("flag", true), ("ratio", 1.5), ("  ", "skipped"));

            // Trace: the code is trimmed and its space becomes '_'; '|' in keys and values becomes
            // '/'; CR and LF each become a space, giving "x/y  z"; null and blank values become
            // "-"; true is written lower-case; the pair with a blank key is dropped, so seven
            // pairs give six.
            Assert.Equal("EVT Door_Open | a/b=x/y  z | my_key=two words | none=- | blank=- | flag=true | ratio=1.5", line);
            Assert.True(LogEvent.TryParse(line, out var code, out var args));
            Assert.Equal("Door_Open", code);
            Assert.Equal(6, args.Count);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    /// <summary>
    /// The prefix must be exactly upper-case "EVT" followed by a space; on failure the outputs are
    /// an empty code and an empty dictionary, not null.
    /// </summary>
    [Theory]
    [InlineData(null)]
    [InlineData("   ")]
    [InlineData("Axis.Home | a=1")]
    [InlineData("EVTX Axis")]
    [InlineData("evt Axis")]
    public void TryParse_refuses_lines_without_the_prefix(string? line)
    {
        Assert.False(LogEvent.TryParse(line, out var code, out var args));
        Assert.Equal(string.Empty, code);
        Assert.Empty(args);
    }

    [Fact]
    public void TryParse_skips_parts_without_a_key_and_keeps_equals_in_values()
    {
        // The line is trimmed, parts with no '=' or an empty key are skipped, values split at the
        // first '=' only, and a repeated key keeps its last value.
        Assert.True(LogEvent.TryParse("  EVT Code | noequals | =v | k=a=b | k2=1 | k2=2  ", out var code, out var args));

        Assert.Equal("Code", code);
        Assert.Equal(2, args.Count);
        Assert.Equal("a=b", args["k"]);
        Assert.Equal("2", args["k2"]);
    }

    [Fact]
    public void ParseDetail_and_RenderTemplate()
    {
        // FormatDetail drops the blank key, leaving two pairs; RenderTemplate fills known
        // placeholders and leaves {unit} as it is.
        var args = LogEvent.ParseDetail(LogEvent.FormatDetail(("axis", "X"), (" ", 1), ("speed", 20)));

        Assert.Equal(2, args.Count);
        Assert.Empty(LogEvent.ParseDetail("no pairs here"));
        Assert.Empty(LogEvent.ParseDetail(null));
        Assert.Equal("X moves at 20 {unit}", LogEvent.RenderTemplate("{axis} moves at {speed} {unit}", args));
        Assert.Equal("{axis}", LogEvent.RenderTemplate("{axis}", null));
        Assert.Equal(string.Empty, LogEvent.RenderTemplate(null, args));
    }

    [Theory]
    [InlineData("")]
    [InlineData("  ")]
    public void NormalizeCode_throws_on_a_blank_code(string code)
    {
        Assert.Throws<ArgumentException>(() => LogEvent.NormalizeCode(code));
        // WriteEvent normalises the code as well, so a blank code throws there too.
        Assert.Throws<ArgumentException>(() => new RecordingOperationLogger().WriteEvent(code));
    }

    [Fact]
    public void Info_Warn_and_Error_reach_the_log_service_and_a_null_logger_is_ignored()
    {
        var log = new RecordingLog();
        var ex = new InvalidOperationException();

        LogEvent.Info(log, "A.Start", ("n", 1));
        LogEvent.Warn(log, "A.Slow");
        LogEvent.Error(log, "A.Fail", ex, ("why", "jam"));
        // A null log service is ignored rather than throwing.
        LogEvent.Info(null, "A.Start");

        // The Error line holds only the message; the exception reaches the sink as a separate
        // argument.
        Assert.Equal(new[] { "I EVT A.Start | n=1", "W EVT A.Slow", "E EVT A.Fail | why=jam" }, log.Lines);
        Assert.Same(ex, log.LastException);
    }

    /// <summary>
    /// The category is the normalised code up to the first '.', or the whole code when it has no
    /// dot or starts with one: " Door Open.Now " becomes "Door_Open.Now", giving "Door_Open".
    /// </summary>
    [Theory]
    [InlineData("Axis.Home", "Axis")]
    [InlineData("Startup", "Startup")]
    [InlineData(".Hidden", ".Hidden")]
    [InlineData(" Door Open.Now ", "Door_Open")]
    public void WriteEvent_hands_category_code_and_detail_to_the_operation_logger(string code, string category)
    {
        var logger = new RecordingOperationLogger();

        logger.WriteEvent(code, "op1", ("axis", "X"), ("", "dropped"));

        var call = Assert.Single(logger.Calls);
        Assert.Equal(category, call.Category);
        Assert.Equal(LogEvent.NormalizeCode(code), call.Action);
        Assert.Equal("axis=X", call.Detail);
        Assert.Equal("op1", call.User);
        ((IOperationLogger?)null).WriteEvent(code);
    }

    /// <summary>
    /// Danger is checked first, so "Motion.Error" wins over an "ok" detail; the detail "急停" alone
    /// also gives Danger, and a null detail with no other match gives Neutral.
    /// </summary>
    [Theory]
    [InlineData("Motion.Error", "ok", LogVisualTone.Danger)]
    [InlineData("Door.Timeout", "info", LogVisualTone.Warning)]
    [InlineData("Axis.Home", "requested", LogVisualTone.Info)]
    [InlineData("Axis.Home", null, LogVisualTone.Neutral)]
    [InlineData("Axis.Home", "急停", LogVisualTone.Danger)]
    public void Visual_tone_checks_danger_then_warning_then_info(string action, string? detail, LogVisualTone tone)
    {
        Assert.Equal(tone, LogVisualToneResolver.Resolve(action, detail));
        // DisplayAction "error" does not change the tone, so the entry's tone follows Action and
        // Detail only.
        Assert.Equal(tone, new OperationLogEntry { Action = action, Detail = detail, DisplayAction = "error" }.VisualTone);
    }
}
