/*
 * Routes every ILogger overload into one private WriteLine, which prefixes the text with the local
 * time in milliseconds, the logging type and the caller as "Namespace.Type.Method". It then hands
 * the line to the subclass's abstract WriteLine. The caller is found by walking the stack, so each
 * overload passes a frame number that also counts its own frames.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace VALVINOR.AS.Base.Logging
{
    /// <summary>
    /// Formats every ILogger call into one line of time, type, caller and text. The stack frame
    /// numbers count like MultipleDestinationLogger's: 1 is the Write that takes the number.
    /// </summary>
    internal abstract class LoggerBase : ILogger
    {
        protected LoggerBase(ILoggerSettings settings)
        {
            Settings = settings;
        }

        public ILoggerSettings Settings { get; }

        public virtual void Dispose()
        {
        }

        public void Write(string text)
        {
            // Frame 3 names the caller: frame 0 is GetCaller, 1 is the four-argument Write and 2
            // is this overload.
            Write(text, LoggingType.Information, 3);
        }

        public void Write(string text, int stackFrameNr)
        {
            // The +1 covers this overload's extra frame, so a caller that passes 2 is named
            // itself, exactly as if it had called the four-argument Write.
            Write(text, LoggingType.Information, stackFrameNr + 1);
        }

        public void Write(string text, LoggingType currentType)
        {
            Write(text, currentType, 3);
        }

        public void Write(string text, LoggingType currentType, int stackFrameNr)
        {
            WriteLine(GetCallerName(GetCaller(stackFrameNr)), text, currentType);
        }

        public void Write(Exception exception)
        {
            // Frame 2 is the caller of this overload, and the whole ToString text of the
            // exception, stack trace included, is logged as Error.
            WriteLine(GetCallerName(GetCaller(2)), exception.ToString(), LoggingType.Error);
        }

        public void Write(string caller, string text, LoggingType currentType)
        {
            WriteLine(caller, text, currentType);
        }

        public void WriteMethodInfo()
        {
            WriteMethodInfo(2);
        }

        public void WriteMethodInfo(int stackFrameNr)
        {
            // When the frame number exceeds the stack depth, GetMethod returns null, and the line
            // then carries an empty caller and null text.
            var method = GetCaller(stackFrameNr + 1);
            WriteLine(GetCallerName(method), method?.ToString(), LoggingType.Information);
        }

        /// <summary>
        /// Writes one finished line of the given type.
        /// </summary>
        protected abstract void WriteLine(string line, LoggingType currentType);

        private void WriteLine(string caller, string text, LoggingType currentType)
        {
            // The invariant culture keeps the stamp's digits fixed; the type is printed by its
            // enum name, so caller "Ns.Job.Run" with text "go" ends in " Information Ns.Job.Run:
            // go".
            WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}: {3}",
                DateTime.Now, currentType, caller, text), currentType);
        }

        /// <summary>
        /// Frame 0 is this method itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static MethodBase GetCaller(int stackFrameNr)
        {
            // NoInlining keeps this method as frame 0, which is what all the frame counts above
            // rely on.
            return new StackFrame(stackFrameNr).GetMethod();
        }

        private static string GetCallerName(MethodBase method)
        {
            return method == null ? string.Empty : method.DeclaringType?.FullName + "." + method.Name;
        }
    }
}
