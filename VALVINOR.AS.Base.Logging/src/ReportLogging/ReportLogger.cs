/*
 * Writes one component's report lines to numbered files named "<Name>_<n>.log" in one directory. A
 * line passes only if its type's bit is set in the component's level mask. Then, under a lock
 * shared by the whole process, the logger finds the highest-numbered file and moves on to the next
 * number when that file is full. It appends the line and deletes the oldest files beyond the
 * limit. The directory is scanned again on every write, so no file state is kept between calls.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using VALVINOR.AS.Base.Logging.Extensions;

namespace VALVINOR.AS.Base.Logging.ReportLogging
{
    /// <summary>
    /// Diagnostics report log of one component: keeps to its logging levels, goes on in a new
    /// numbered file once the current one reaches MaxLogFileSize and keeps at most
    /// MaxNumberOfLogFiles files (a value below 1 keeps all).
    /// </summary>
    internal class ReportLogger : LoggerBase
    {
        private readonly DirectoryInfo _directory;
        private readonly ComponentSettings _componentSettings;

        public ReportLogger(ILoggerSettings settings, ComponentSettings componentSettings, DirectoryInfo directory)
            : base(settings)
        {
            _componentSettings = componentSettings;
            _directory = directory;
        }

        protected override void WriteLine(string line, LoggingType currentType)
        {
            // With levels 2, Error (2) passes and Information (1) is dropped; with levels 0, every
            // line is dropped.
            if (((int)currentType & _componentSettings.LoggingLevels) == 0)
            {
                return;
            }

            lock (typeof(ReportLogger))
            {
                _directory.Create();
                // Files are sorted by their parsed number, not by name, so "_10" follows "_9"; a
                // suffix that is not a number counts as 0 and sorts first.
                var logFiles = _directory.GetFiles(_componentSettings.Name + "_*.log").OrderBy(GetFileNumber).ToList();
                var logFile = logFiles.LastOrDefault();
                if (logFile == null || logFile.Length >= _componentSettings.MaxLogFileSize)
                {
                    var number = logFile == null ? 1 : GetFileNumber(logFile) + 1;
                    logFile = new FileInfo(Path.Combine(_directory.FullName,
                        string.Format(CultureInfo.InvariantCulture, "{0}_{1}.log", _componentSettings.Name, number)));
                    // The new file joins the list so that the trimming below counts it.
                    logFiles.Add(logFile);
                }

                File.AppendAllText(logFile.FullName, line + Environment.NewLine);

                if (_componentSettings.MaxNumberOfLogFiles > 0)
                {
                    // With four files and a maximum of three, only the lowest-numbered file is
                    // deleted; when the count is below the maximum, Take gets a negative count and
                    // deletes nothing.
                    foreach (var oldFile in logFiles.Take(logFiles.Count - _componentSettings.MaxNumberOfLogFiles))
                    {
                        oldFile.SafeDelete();
                    }
                }
            }
        }

        private int GetFileNumber(FileInfo logFile)
        {
            int number;
            var name = Path.GetFileNameWithoutExtension(logFile.Name);
            // The component name and the underscore are skipped, so "Comp_12" yields 12.
            return int.TryParse(name.Substring(_componentSettings.Name.Length + 1), out number) ? number : 0;
        }
    }
}
