/*
 * Represents one file copy as a transfer action. Execute passes the source and target to the
 * project's transfer actions. When additional data is supplied, it first stages the file in a
 * destination directory. IsEqual compares every field, text ignoring case, and GetDebugMessage
 * lists every field.
 */
using VALVINOR.AS.CPUInstaller;
using System.Linq;
using System.IO;

namespace SYMEDOR.Net
{
    public class SYMEDORNet_TransferAction_CopyFile : SYMEDORNet_ITransferAction
    {
        string _targetClass;
        string _sourcePath;
        string _targetPath;
        bool _projectDependent;
        bool _overwrite;
        string _workingDirectory;

        public SYMEDORNet_TransferAction_CopyFile(string targetClass, string sourcePath, string targetPath, bool projectDependent, bool overwrite, string workingDirectory)
        {
            _targetClass = targetClass;
            _sourcePath = sourcePath;
            _targetPath = targetPath;
            _projectDependent = projectDependent;
            _overwrite = overwrite;
            _workingDirectory = workingDirectory;
        }

        public string TargetClass
        {
            get { return _targetClass; }
            set { _targetClass = value; }
        }

        public string SourcePath
        {
            get { return _sourcePath; }
            set { _sourcePath = value; }
        }
        
        public string TargetPath
        {
            get { return _targetPath; }
            set { _targetPath = value; }
        }

        public bool ProjectDependent
        {
            get { return _projectDependent; }
            set { _projectDependent = value; }
        }

        public bool Overwrite
        {
            get { return _overwrite; }
            set { _overwrite = value; }
        }

        public string WorkingDirectory
        {
            get { return _workingDirectory; }
            set { _workingDirectory = value; }
        }

        public override void Execute(ProjectPropertiesWrapper projectProperties, ProjectInformationWrapper projectInformation, SYMEDORNet_AdditionalTransferActionData additionalData)
        {
            string sourcePath;
            // With additional data, the file is copied from the working directory to the same
            // relative path under DestinationDirectory, and the relative path is passed on. For
            // example, working "C:\w", source "mapp\a.br" and destination "C:\t" copy to
            // "C:\t\mapp\a.br" and pass "mapp\a.br".
            if (additionalData != null)
            {
                // copy file from Temp\rel to a direcory to additionalData.DestinationDirectory
                var fi = new FileInfo(Path.Combine(additionalData.DestinationDirectory, _sourcePath));
                
                // write a subdrectory (mapp) to the temp
                Directory.CreateDirectory(fi.DirectoryName);
                // Overwrite is true, so an earlier staged copy is replaced. The directory must be
                // created first, or the copy fails for a new subfolder.
                File.Copy(Path.Combine(_workingDirectory, _sourcePath), fi.FullName, true);
                // sourcePath is inside the project already
                sourcePath = _sourcePath; 
            }
            else
            {
                // sourcePath will be also relative from Working dir
                sourcePath = Path.Combine(_workingDirectory, _sourcePath);
            }

            // Without additional data, the path is the working directory joined with the source,
            // for example "C:\w\mapp\a.br". A rooted source comes back unchanged from
            // Path.Combine. Note that the source path is passed before the target class.
            projectInformation.GetTransferActions().CopyFile(sourcePath, _targetClass, _targetPath, _projectDependent, _overwrite);
        }

        public override bool IsEqual(SYMEDORNet_ITransferAction action)
        {
            // The cast throws InvalidCastException for another action type, so only actions of
            // this class may be compared. Two null strings compare as equal.
            var t = (SYMEDORNet_TransferAction_CopyFile)action;
            return string.Compare(t._targetClass, _targetClass, true) == 0 &&
                   string.Compare(t._sourcePath, _sourcePath, true) == 0 &&
                   string.Compare(t._targetPath, _targetPath, true) == 0 &&
                   t._projectDependent == _projectDependent &&
                   t._overwrite == _overwrite &&
                   string.Compare(t._workingDirectory, _workingDirectory, true) == 0;
        }

        public override string GetDebugMessage()
        {
            return string.Format("SYMEDORNet_TransferAction_CopyFile:\nTargetClass=\"{0}\"\nSourcePath=\"{1}\"\nTargetPath=\"{2}\"\nProjectDependent=\"{3}\"\nOverwrite=\"{4}\"\nWorkingDirectory=\"{5}\"", _targetClass, _sourcePath, _targetPath, _projectDependent, _overwrite, _workingDirectory);
        }
    }
}
