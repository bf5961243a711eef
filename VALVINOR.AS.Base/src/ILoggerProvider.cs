namespace VALVINOR.AS.Base
{
    /// <summary>
    /// Creates the loggers that <see cref="Logger"/> hands out.
    /// </summary>
    public interface ILoggerProvider
    {
        ILogger GetLogger(string uniqueLoggerName);
        ILogger GetDiagnosticsReportLogger(string uniqueLoggerName);
    }
}
