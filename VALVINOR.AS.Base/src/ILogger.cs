using System;

namespace VALVINOR.AS.Base
{
    /// <summary>
    /// Writes log lines; the stack frame number selects the caller that a line names.
    /// </summary>
    public interface ILogger : IDisposable
    {
        ILoggerSettings Settings { get; }
        void Write(string text);
        void Write(string text, int stackFrameNr);
        void Write(string text, LoggingType currentType);
        void Write(string text, LoggingType currentType, int stackFrameNr);
        void Write(Exception exception);
        void Write(string caller, string text, LoggingType currentType);
        void WriteMethodInfo();
        void WriteMethodInfo(int stackFrameNr);
    }
}
