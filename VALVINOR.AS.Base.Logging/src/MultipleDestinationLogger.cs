/*
 * Forwards every logging call to two ILogger instances, primary first and then secondary, and
 * disposes both together. Settings exposes only the primary logger's settings. Each forwarding
 * step adds one to the stack-frame number, so the extra frames this wrapper adds are counted
 * before the inner logger uses the number.
 */
using System;
using System.Collections.Generic;

namespace VALVINOR.AS.Base.Logging
{
    public class MultipleDestinationLogger :
        ILogger
    {
        private readonly List<ILogger> _loggers = new List<ILogger>();

        public MultipleDestinationLogger(ILogger primaryLogger, ILogger secondaryLogger)
        {
            _loggers.Add(primaryLogger);
            _loggers.Add(secondaryLogger);
            Settings = primaryLogger.Settings;
        }

        public void Dispose()
        {
            foreach (var logger in _loggers)
            {
                logger.Dispose();
            }
        }

        public ILoggerSettings Settings { get; }

        public void Write(string text)
        {
            // Trace: Write(text) passes 3, and the inner logger receives 4. That is the same as a
            // caller passing 2 to the stackFrameNr overload, because that overload adds one more
            // step.
            Write(text, LoggingType.Information, 3);
        }

        public void Write(string text, int stackFrameNr)
        {
            Write(text, LoggingType.Information, stackFrameNr+1);
        }

        public void Write(string text, LoggingType currentType)
        {
            Write(text, currentType, 3);
        }

        public void Write(string text, LoggingType currentType, int stackFrameNr)
        {
            foreach (var logger in _loggers)
            {
                // The +1 counts this method's own frame on the way to the inner logger.
                logger.Write(text, currentType, stackFrameNr + 1);
            }
        }

        public void Write(Exception exception)
        {
            foreach (var logger in _loggers)
            {
                logger.Write(exception);
            }
        }

        public void Write(string caller, string text, LoggingType currentType)
        {
            foreach (var logger in _loggers)
            {
                logger.Write(caller, text, currentType);
            }
        }

        public void WriteMethodInfo()
        {
            foreach (var logger in _loggers)
            {
                // Passes 2 straight to each logger, which matches a caller using
                // WriteMethodInfo(1), because this overload adds no intermediate frame.
                logger.WriteMethodInfo(2);
            }
        }

        public void WriteMethodInfo(int stackFrameNr)
        {
            foreach (var logger in _loggers)
            {
                logger.WriteMethodInfo(stackFrameNr + 1);
            }
        }
    }
}
