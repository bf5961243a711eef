/*
 * Tests the logging classes by pointing the static LoggerProvider.LogDirectory at a temporary
 * folder and reading the files that appear. Each test sets it again because that value is shared.
 * Tool loggers write a .log file per name. Report loggers also write to Reports/<name>_<n>.log
 * when ReportSettings.xml enables their component, and those files roll over and are pruned. The
 * settings DAOs are expected to fall back to defaults when the file is missing or unreadable.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using VALVINOR.AS.Base;
using VALVINOR.AS.Base.Logging;
using VALVINOR.AS.Base.Logging.LocalLogging;
using VALVINOR.AS.Base.Logging.ReportLogging;
using Xunit;

public class LoggerTests
{
    /// <summary>
    /// Serializes the components as one ReportSettings object into ReportSettings.xml, the file
    /// that the report logger reads from the log directory.
    /// </summary>
    private static void WriteReportSettings(string folder, params ComponentSettings[] components)
    {
        var settings = new ReportSettings();
        settings.AddRange(components);
        using (var writer = new StreamWriter(Path.Combine(folder, "ReportSettings.xml")))
        {
            new XmlSerializer(typeof(ReportSettings)).Serialize(writer, settings);
        }
    }

    [Fact]
    public void ToolLoggerWritesItsLinesToTheToolsLogFile()
    {
        using (var folder = new TempFolder())
        {
            LoggerProvider.LogDirectory = folder.Path;

            Logger.GetLogger("Installer").Write("Installer", "package opened", LoggingType.Information);

            var line = File.ReadAllLines(Path.Combine(folder.Path, "Installer.log")).Single();
            // Only the end of the line is checked: type, logger name and message. Any prefix
            // before them is not compared.
            Assert.EndsWith(" Information Installer: package opened", line);
            // Writing a log also creates LocalSettings.xml in the log directory.
            Assert.True(File.Exists(Path.Combine(folder.Path, "LocalSettings.xml")));
        }
    }

    [Fact]
    public void ReportLoggerWritesToBothDestinationsOnlyWhenItsComponentIsEnabled()
    {
        using (var folder = new TempFolder())
        {
            LoggerProvider.LogDirectory = folder.Path;
            WriteReportSettings(folder.Path,
                new ComponentSettings { Name = "Transfer", IsEnabled = true, LoggingLevels = (int)LoggingType.Error },
                new ComponentSettings { Name = "Dialogs", IsEnabled = false });

            var reportLogger = Logger.GetDiagnosticsReportLogger("Transfer");
            reportLogger.Write("step done");
            reportLogger.Write(new System.InvalidOperationException("transfer failed"));
            Logger.GetDiagnosticsReportLogger("Dialogs").Write("dialog opened");

            // Transfer.log gets both writes although only Error is enabled, so the level filter
            // applies only to the report file. Only the exception line reaches Transfer_1.log.
            Assert.Equal(2, File.ReadAllLines(Path.Combine(folder.Path, "Transfer.log")).Length);
            var reportLines = File.ReadAllLines(Path.Combine(folder.Path, "Reports", "Transfer_1.log"));
            Assert.Contains("transfer failed", reportLines.Single());
            // The disabled Dialogs component still writes its own log file but creates no report
            // file.
            Assert.Single(File.ReadAllLines(Path.Combine(folder.Path, "Dialogs.log")));
            Assert.Single(Directory.GetFiles(Path.Combine(folder.Path, "Reports")));
        }
    }

    [Fact]
    public void ReportLogGoesOnInANewFileAndKeepsTheNewestFiles()
    {
        using (var folder = new TempFolder())
        {
            LoggerProvider.LogDirectory = folder.Path;
            WriteReportSettings(folder.Path,
                new ComponentSettings { Name = "Transfer", IsEnabled = true, MaxLogFileSize = 10, MaxNumberOfLogFiles = 2 });

            var reportLogger = Logger.GetDiagnosticsReportLogger("Transfer");
            for (var i = 1; i <= 4; i++)
            {
                reportLogger.Write("line " + i);
            }

            var reports = Path.Combine(folder.Path, "Reports");
            Assert.Equal(new[] { "Transfer_3.log", "Transfer_4.log" }, Directory.GetFiles(reports).Select(Path.GetFileName).OrderBy(n => n));
            Assert.EndsWith("line 4", File.ReadAllText(Path.Combine(reports, "Transfer_4.log")).Trim());
        }
    }

    [Fact]
    public void SettingsDaosGiveBackWhatWasSavedAndDefaultsOtherwise()
    {
        using (var folder = new TempFolder())
        {
            var localFile = new FileInfo(Path.Combine(folder.Path, "sub", "LocalSettings.xml"));
            var localDao = new LocalSettingsDao(localFile);
            // Before anything is saved, Load returns the FlatFile default.
            Assert.Equal(LoggingOutputs.FlatFile, localDao.Load().LoggingOutputs);
            localDao.Save(new LocalSettings { LoggingOutputs = LoggingOutputs.FlatFile | LoggingOutputs.VisualStudioOutputWindow });
            Assert.Equal(LoggingOutputs.FlatFile | LoggingOutputs.VisualStudioOutputWindow, localDao.Load().LoggingOutputs);
            // Unreadable XML makes Load return the defaults instead of throwing. The report DAO
            // below does the same with an empty list.
            File.WriteAllText(localFile.FullName, "<broken");
            Assert.Equal(LoggingOutputs.FlatFile, localDao.Load().LoggingOutputs);

            var reportFile = Path.Combine(folder.Path, "ReportSettings.xml");
            Assert.Empty(new ReportSettingsDao(new FileInfo(reportFile)).Load());
            WriteReportSettings(folder.Path, new ComponentSettings { Name = "Transfer", IsEnabled = true, MaxNumberOfLogFiles = 3 });
            var component = new ReportSettingsDao(new FileInfo(reportFile)).Load().Single();
            Assert.Equal("Transfer", component.Name);
            Assert.True(component.IsEnabled);
            Assert.Equal(3, component.MaxNumberOfLogFiles);
            File.WriteAllText(reportFile, "<broken");
            Assert.Empty(new ReportSettingsDao(new FileInfo(reportFile)).Load());
        }
    }
}
