/*
 * Records where the AR install files lie. Execute queues no transfer step; instead it sets the
 * install directory on the project's transfer paths, built from the working directory and the
 * source path.
 */
using VALVINOR.AS.CPUInstaller;

namespace SYMEDOR.Net
{
    public class SYMEDORNet_TransferAction_InstallAR : SYMEDORNet_ITransferAction
    {
        string _sourcePath;
        string _workingDirectory;

        public SYMEDORNet_TransferAction_InstallAR(string sourcePath, string workingDirectory)
        {
            _sourcePath = sourcePath;
            _workingDirectory = workingDirectory;
        }

        public string SourcePath
        {
            get { return _sourcePath; }
            set { _sourcePath = value; }
        }

        public string WorkingDirectory
        {
            get { return _workingDirectory; }
            set { _workingDirectory = value; }
        }

        public override void Execute(ProjectPropertiesWrapper projectProperties, ProjectInformationWrapper projectInformation, SYMEDORNet_AdditionalTransferActionData additionalData)
        {
            // For example, working "C:\w" and source "AR\Setup" give "C:\w\AR\Setup". A rooted
            // source replaces the working directory entirely.
            string arInstallDir = System.IO.Path.Combine(_workingDirectory, _sourcePath);
            projectProperties.TransferPaths.ArInstallDirectory = arInstallDir;
        }

        public override bool IsEqual(SYMEDORNet_ITransferAction action)
        {
            // Both paths are compared ignoring case and must match for two install actions to be
            // equal.
            var t = (SYMEDORNet_TransferAction_InstallAR)action;
            return (string.Compare(t._sourcePath, _sourcePath, true) == 0 
                && string.Compare(t._workingDirectory, _workingDirectory, true) == 0);
        }

        public override string GetDebugMessage()
        {
            return string.Format("SYMEDORNet_TransferAction_InstallAR:\nSourcePath=\"{0}\"\nWorkingDirectory=\"{1}\"", _sourcePath, _workingDirectory);
        }
    }
}
