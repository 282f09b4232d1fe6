using NLog;

namespace eWeldadexClient
{
    /// <summary>
    /// The program's one logger; NLog.config beside the exe says where it writes.
    /// </summary>
    static class AppLogger
    {
        public static Logger logger = LogManager.GetLogger("eWeldadexClient");
    }
}
