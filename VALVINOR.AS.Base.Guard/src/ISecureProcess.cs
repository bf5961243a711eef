using System.Diagnostics;

namespace VALVINOR.AS.Base.Guard
{
    /// <summary>
    /// Starts processes only from secure folders or when their file is trusted.
    /// </summary>
    public interface ISecureProcess
    {
        Process StartExecutableFromSecureFolder(ProcessStartInfo processStartInfo);
        Process StartTrustedExecutable(ProcessStartInfo processStartInfo, bool promptOnUnsignedFile = false);
        bool IsFileTrusted(string filePath, bool promptOnUnsignedFile = false);
        bool IsFileInSecureFolder(string filePath);
    }
}
