/*
 * Deletes the file and swallows any exception the deletion throws, so callers never see a failure.
 */
using System.IO;

namespace VALVINOR.AS.Base.Logging.Extensions
{
    public static class FileInfoExtensions
    {
        public static void SafeDelete(this FileInfo logFile)
        {
            try
            {
                logFile.Delete();
            }
            catch
            {
            }
        }
    }
}
