/*
 * Sends each finished line to a flat log file, to the trace listeners, to both or to neither, as
 * the output flags read from the settings at construction decide.
 */
using System.Diagnostics;
using System.IO;

namespace VALVINOR.AS.Base.Logging.LocalLogging
{
    /// <summary>
    /// A tool's own logger: writes each line to the outputs its LocalSettings choose.
    /// </summary>
    internal class LocalLogger : LoggerBase
    {
        private readonly FileInfo _logFile;
        private readonly LoggingOutputs _outputs;

        public LocalLogger(LocalSettings settings, FileInfo logFile)
            : base(settings)
        {
            _logFile = logFile;
            _outputs = settings.LoggingOutputs;
        }

        protected override void WriteLine(string line, LoggingType currentType)
        {
            if ((_outputs & LoggingOutputs.FlatFile) != 0)
            {
                // Locking on the type object serializes appends across every LocalLogger in the
                // process, so lines from loggers that share a file do not interleave.
                lock (typeof(LocalLogger))
                {
                    // The folder is created before every append, so the write still succeeds if
                    // the folder was removed in between.
                    Directory.CreateDirectory(_logFile.DirectoryName);
                    File.AppendAllText(_logFile.FullName, line + System.Environment.NewLine);
                }
            }

            if ((_outputs & LoggingOutputs.VisualStudioOutputWindow) != 0)
            {
                Trace.WriteLine(line);
            }
        }
    }
}
