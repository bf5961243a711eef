using System;
using System.IO;
using VALVINOR.AS.Base.Logging.Extensions;
using VALVINOR.AS.Base.Logging.LocalLogging;
using VALVINOR.AS.Base.Logging.ReportLogging;

namespace VALVINOR.AS.Base.Logging
{
    /// <summary>
    /// The provider that <see cref="Logger"/> loads by name. Settings and logs live in
    /// LogDirectory: LocalSettings.xml and ReportSettings.xml, one &lt;name&gt;.log per tool and
    /// the report logs below Reports.
    /// </summary>
    public class LoggerProvider : ILoggerProvider
    {
        /// <summary>
        /// Folder of the settings and log files; by default below the user's local application data.
        /// </summary>
        public static string LogDirectory { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VALVINOR", "Logging");

        public ILogger GetLogger(string uniqueLoggerName)
        {
            var localSettingsFile = new FileInfo(Path.Combine(LogDirectory, "LocalSettings.xml"));
            var localSettingsDao = new LocalSettingsDao(localSettingsFile);
            var localSettings = localSettingsDao.Load();
            if (!localSettingsFile.Exists)
            {
                localSettingsDao.Save(localSettings);
            }

            return new LocalLogger(localSettings, new FileInfo(Path.Combine(LogDirectory, uniqueLoggerName + ".log")));
        }

        /// <summary>
        /// The tool's logger alone unless the component is enabled in ReportSettings.xml; then
        /// every line goes to the tool's log and to the component's report log.
        /// </summary>
        public ILogger GetDiagnosticsReportLogger(string uniqueLoggerName)
        {
            var logger = GetLogger(uniqueLoggerName);
            var componentSettings = new ReportSettingsDao(new FileInfo(Path.Combine(LogDirectory, "ReportSettings.xml")))
                .Load()
                .GetComponentSettingsForName(uniqueLoggerName);
            if (!componentSettings.IsEnabled)
            {
                return logger;
            }

            var reportLogger = new ReportLogger(logger.Settings, componentSettings, new DirectoryInfo(Path.Combine(LogDirectory, "Reports")));
            return new MultipleDestinationLogger(logger, reportLogger);
        }
    }
}
