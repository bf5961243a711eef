using System.Collections.Generic;

// Stand-in for the maker's CPU installer library (not served by any registry): the installer
// records each transfer action it is handed, in order, for its caller to read back.
namespace VALVINOR.AS.CPUInstaller
{
    public class ProjectInformationWrapper
    {
        private readonly TransferActionsWrapper _transferActions = new TransferActionsWrapper();

        public TransferActionsWrapper GetTransferActions()
        {
            return _transferActions;
        }
    }

    public class TransferActionsWrapper
    {
        /// <summary>
        /// One line per call: the action's name and its arguments, separated by '|'.
        /// </summary>
        public List<string> RecordedActions { get; } = new List<string>();

        public void CopyFile(string sourcePath, string targetClass, string targetPath, bool projectDependent, bool overwrite)
        {
            Record("CopyFile", sourcePath, targetClass, targetPath, projectDependent, overwrite);
        }

        public void CreateDirectory(string targetClass, string targetPath, bool projectDependent, bool createParents)
        {
            Record("CreateDirectory", targetClass, targetPath, projectDependent, createParents);
        }

        public void DeleteDirectory(string targetClass, string targetPath)
        {
            Record("DeleteDirectory", targetClass, targetPath);
        }

        public void DeleteFile(string targetFileName, string targetClass, string targetPath)
        {
            Record("DeleteFile", targetFileName, targetClass, targetPath);
        }

        public void InstallModule(string sourcePath, string targetMemory, bool overwrite)
        {
            Record("InstallModule", sourcePath, targetMemory, overwrite);
        }

        public void UninstallModule(string moduleName, string applicationModuleName)
        {
            Record("UninstallModule", moduleName, applicationModuleName);
        }

        private void Record(string action, params object[] arguments)
        {
            RecordedActions.Add(action + "|" + string.Join("|", arguments));
        }
    }
}
