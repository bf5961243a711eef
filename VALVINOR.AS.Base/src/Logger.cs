using System.IO;
using System.Reflection;

namespace VALVINOR.AS.Base
{
    /// <summary>
    /// Class to access default logger and loggers for specified tool
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// Gets the default logger.
        /// </summary>
        /// <returns>
        /// A default logger instance.
        /// </returns>
        public static ILogger GetLogger()
        {
            // The logger name is the calling assembly's file name without extension, so each
            // assembly gets its own logger.
            var loggerProvider = GetLoggerProvider();
            // GetCallingAssembly must be called here directly; moving it into a helper would
            // report this assembly instead of the caller.
            return loggerProvider.GetLogger(GetLoggerNameFromCallingAssembly(Assembly.GetCallingAssembly()));
        }

        /// <summary>
        /// Gets the logger with the specified name.
        /// </summary>
        /// <param name="uniqueLoggerName">Name of the logger.</param>
        /// <returns>
        /// A Logger instance associated with the unique logger name.
        /// </returns>
        public static ILogger GetLogger(string uniqueLoggerName)
        {
            var loggerProvider = GetLoggerProvider();
            return loggerProvider.GetLogger(uniqueLoggerName);
        }

        /// <summary>
        /// Gets the diagnostics report logger.
        /// </summary>
        /// <returns>
        /// A diagnostics report logger instance.
        /// </returns>
        public static ILogger GetDiagnosticsReportLogger()
        {
            var loggerProvider = GetLoggerProvider();
            return loggerProvider.GetDiagnosticsReportLogger(GetLoggerNameFromCallingAssembly(Assembly.GetCallingAssembly()));
        }

        /// <summary>
        /// Gets the diagnostics report logger with the specified name.
        /// </summary>
        /// <param name="uniqueLoggerName">Name of the logger.</param>
        /// <returns>
        /// A diagnostics report logger instance associated with the unique logger name.
        /// </returns>
        public static ILogger GetDiagnosticsReportLogger(string uniqueLoggerName)
        {
            var loggerProvider = GetLoggerProvider();
            return loggerProvider.GetDiagnosticsReportLogger(uniqueLoggerName);
        }

        /// <summary>
        /// Registers the default provider on first use and reads it again; if registration never
        /// yields a service this recursion does not end.
        /// </summary>
        private static ILoggerProvider GetLoggerProvider()
        {
            var loggerProvider = ServiceContainer.Instance.GetService<ILoggerProvider>();
            if (loggerProvider != null) return loggerProvider;

            ServiceContainer.Instance.AddService<ILoggerProvider>("VALVINOR.AS.Base.Logging", "VALVINOR.AS.Base.Logging.LoggerProvider");
            return GetLoggerProvider();
        }

        /// <summary>
        /// Gets the name of the logger from calling assembly.
        /// </summary>
        /// <param name="callingAssembly">The calling assembly.</param>
        /// <returns>Calling executeable</returns>
        private static string GetLoggerNameFromCallingAssembly(Assembly callingAssembly)
        {
            var fileInfo = new FileInfo(callingAssembly.Location);
            // Replace removes every occurrence of the extension text, not only the trailing one.
            return fileInfo.Name.Replace(fileInfo.Extension, "");

        }
    }
}
