/*
 * Holds one named component's logging options, and new instances start disabled.
 */
using System;

namespace VALVINOR.AS.Base.Logging.ReportLogging
{
    [Serializable]
    public class ComponentSettings
    {
        public ComponentSettings()
        {
            // Int32.MaxValue sets every bit except the sign bit.
            LoggingLevels = Int32.MaxValue;
            // 10*1024*1024 = 10485760 bytes; the L suffix makes the last multiplication long.
            MaxLogFileSize = 10*1024*1024L;
            MaxNumberOfLogFiles = -1;
        }

        public string Name { get; set; }
        public bool IsEnabled { get; set; }
        public int LoggingLevels { get; set; }
        public long MaxLogFileSize { get; set; }
        public int MaxNumberOfLogFiles { get; set; }
    }
}
