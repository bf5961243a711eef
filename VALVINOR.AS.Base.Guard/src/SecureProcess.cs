using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Policy;

namespace VALVINOR.AS.Base.Guard
{
    /// <summary>
    /// Holds two checks: launch only from trusted folders, or launch only after a signature check.
    /// </summary>
    public class SecureProcess : ISecureProcess
    {
        private readonly List<string> _secureFolderPaths = new List<string>();

        public SecureProcess()
        {
            // The current assembly is installed in the AS bin folder
            var currentLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Without a location no install folder is added, and only the Windows folder can still
            // be trusted.
            if (string.IsNullOrEmpty(currentLocation))
            {
                return;
            }
            
            // Get the parent of the AS bin folder, whereby the starting version must be located
            var parentFullName = new DirectoryInfo(currentLocation).Parent?.FullName;
            // For an assembly in C:\Suite\bin this trusts C:\Suite\ and every folder beneath it.
            var fullPathToSecureFolder = parentFullName != null ? Path.GetFullPath(parentFullName) : null;
            if (!string.IsNullOrEmpty(fullPathToSecureFolder))
            {
                // The trailing separator stops C:\Suite from also matching siblings such as
                // C:\SuiteOther\.
                _secureFolderPaths.Add(WithTrailingSeparator(fullPathToSecureFolder));
            }

            // Windows folder can be used to run windows programs
            var windowsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
            if (!string.IsNullOrEmpty(windowsFolder))
            {
                _secureFolderPaths.Add(WithTrailingSeparator(Path.GetFullPath(windowsFolder)));
            }

        }

        private static string WithTrailingSeparator(string folderPath)
        {
            return folderPath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal)
                ? folderPath
                : folderPath + Path.DirectorySeparatorChar;
        }
        public Process StartExecutableFromSecureFolder(ProcessStartInfo processStartInfo)
        {
            // Throws before starting anything, so callers never receive a process for a path
            // outside the trusted folders.
            if (!IsFileInSecureFolder(processStartInfo.FileName))
            {
                throw new PolicyException($"Can't start process outside secure folders: {processStartInfo.FileName}");
            }

            return Process.Start(processStartInfo);
        }

        public Process StartTrustedExecutable(ProcessStartInfo processStartInfo, bool promptOnUnsignedFile = false)
        {
            if (IsFileTrusted(processStartInfo.FileName, promptOnUnsignedFile))
            {
                return Process.Start(processStartInfo);
            }

            throw new PolicyException($"Can't start untrustworthy process: {processStartInfo.FileName}");
        }


        /// <summary>
        /// Checks if the file is signed with a valid vendor certificate, shows windows dialogs in case of invalid signed files.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool IsFileTrusted(string filePath, bool promptOnUnsignedFile = false)
        {
            // Checked first so that a missing file raises FileNotFoundException instead of
            // reporting the file as untrusted.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException(filePath);
            }

            // Without prompting, only vendor-signed files pass; with prompting, the user may
            // approve other files.
            return promptOnUnsignedFile ? CheckSignature.IsFileTrustedByUser(filePath) : CheckSignature.IsFileSignedForBr(filePath);
        }

        /// <summary>
        /// Check if given file path is in the secure folder
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool IsFileInSecureFolder(string filePath)
        {
            // Resolves relative paths and ".." segments before the prefix test; a relative path is
            // resolved against the current directory.
            var normalizedFilePath = Path.GetFullPath(filePath);
            return _secureFolderPaths.Any(pathToSecureFolder => normalizedFilePath.StartsWith(pathToSecureFolder, StringComparison.OrdinalIgnoreCase));
        }
    }
}
