/*
 * Colour tone for log display; Neutral is zero and the default.
 */
namespace BRAVANIA.Plugin.SDK.Logging
{
    public enum LogVisualTone
    {
        Neutral = 0,  // 中性（默认灰/黑/主题前景）
        Info = 1,     // 信息（蓝色系）
        Warning = 2,  // 警告（橙色/琥珀系）
        Danger = 3    // 危险（红色系）
    }
}
