using System;

namespace VALVINOR.AS.Base.Logging.LocalLogging
{
    /// <summary>
    /// Settings of the tools' own loggers; a new instance writes to the log file only.
    /// </summary>
    [Serializable]
    public class LocalSettings : ILoggerSettings
    {
        public LocalSettings()
        {
            LoggingOutputs = LoggingOutputs.FlatFile;
        }

        public LoggingOutputs LoggingOutputs { get; set; }
    }
}
