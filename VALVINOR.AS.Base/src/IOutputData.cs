using System.IO;

namespace VALVINOR.AS.Base
{
    /// <summary>
    /// Error, warning or message reported by a tool, with its location.
    /// </summary>
    public interface IOutputData
    {
        int Line { get; }
        int Column { get; }
        uint ExtPos { get; }
        uint ExtPos2 { get; }
        string Position { get; }
        int HelpId { get; }
        Severity Severity { get; }
        string Message { get; }
        FileInfo File { get; }
        EditFormat EditFormat { get; }
        string Scope { get; }
        int ErrorNumber { get; }
    }
}
