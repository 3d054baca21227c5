/*
 * Holds one static log level, and DEBUG, the enum's only value, is also its default.
 */
namespace TFrame
{
    /// <summary>
    /// 日志级别设置。
    /// </summary>
    public class THLog
    {
        public enum LogLevel
        {
            DEBUG,
        }

        public static LogLevel EnabledLogLevel;
    }
}
