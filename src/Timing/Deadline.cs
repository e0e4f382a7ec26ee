namespace BRAVANIA.Core.Timing;

/// <summary>
/// 截止等待工具 —— 用 <see cref="DateTime.UtcNow"/> 作为时基，
/// 时长单位绑定到 <see cref="TimeSpan"/>。
/// </summary>
public static class Deadline
{
    /// <summary>
    /// 以 <paramref name="pollIntervalMs"/> 轮询 <paramref name="condition"/>，最多等 <paramref name="timeout"/>。
    /// 条件为真时立即返回 <c>true</c>；超时后返回最后一次检查的结果。
    /// 典型用法：替代 <c>while (!ready &amp;&amp; sw.ElapsedMilliseconds &lt; N) Thread.Sleep(50);</c>。
    /// </summary>
    public static bool WaitUntil(
        Func<bool> condition,
        TimeSpan timeout,
        int pollIntervalMs,
        CancellationToken ct = default)
    {
        // The clock is the wall clock, so a system clock change can lengthen or shorten the wait.
        var deadline = DateTime.UtcNow + timeout;
        // A zero or negative timeout skips the loop and checks the condition once.
        while (DateTime.UtcNow < deadline)
        {
            ct.ThrowIfCancellationRequested();
            if (condition())
                return true;

            // Sleeps are capped by the time left, e.g. a 50 ms poll with 20 ms left sleeps 20 ms.
            var remaining = (int)(deadline - DateTime.UtcNow).TotalMilliseconds;
            if (remaining <= 0)
                break;

            // A pollIntervalMs of zero or less gives Sleep(0) or an exception, so the interval
            // should be positive.
            Thread.Sleep(Math.Min(pollIntervalMs, remaining));
        }
        // One last check after the deadline, so a condition that turns true during the final sleep
        // still counts.
        return condition();
    }

    /// <summary>
    /// <see cref="WaitUntil"/> 的异步版本，等待中线程让出执行权。
    /// </summary>
    public static async Task<bool> WaitUntilAsync(
        Func<bool> condition,
        TimeSpan timeout,
        int pollIntervalMs,
        CancellationToken ct = default)
    {
        var deadline = DateTime.UtcNow + timeout;
        while (DateTime.UtcNow < deadline)
        {
            ct.ThrowIfCancellationRequested();
            if (condition())
                return true;

            var remaining = (int)(deadline - DateTime.UtcNow).TotalMilliseconds;
            if (remaining <= 0)
                break;

            // Cancellation also ends the delay early, with OperationCanceledException.
            await Task.Delay(Math.Min(pollIntervalMs, remaining), ct).ConfigureAwait(false);
        }
        return condition();
    }
}
