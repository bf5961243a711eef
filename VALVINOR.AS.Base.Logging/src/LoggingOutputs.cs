/*
 * Bit flags for log destinations that can be combined, e.g. FlatFile | VisualStudioOutputWindow =
 * 5.
 */
using System;

namespace VALVINOR.AS.Base.Logging
{
    [Flags]
    public enum LoggingOutputs
    {
        FlatFile = 1,
        [Obsolete("Use FlatFile instead.")]
        EventLog = 2,
        VisualStudioOutputWindow = 4
    }
}
