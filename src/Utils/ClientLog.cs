/*
 * A shared log4net logger; the static initializer runs BasicConfigurator once, which attaches a
 * console appender, before Log is first used.
 */
using log4net;
using log4net.Config;

namespace Utils
{
    /// <summary>
    /// 客户端日志,输出到控制台
    /// </summary>
    public static class ClientLog
    {
        public static readonly ILog Log = CreateLog();

        private static ILog CreateLog()
        {
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(ClientLog).Assembly));
            return LogManager.GetLogger(typeof(ClientLog));
        }
    }
}
