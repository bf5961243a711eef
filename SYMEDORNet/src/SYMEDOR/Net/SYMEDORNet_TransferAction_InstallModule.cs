/*
 * Describes one step of a transfer configuration that installs a module: a source path relative to
 * a working directory, the target memory and an overwrite flag. Execute joins the working
 * directory and the source path and hands the result, with the other two values, to the
 * installer's transfer actions. IsEqual compares two such steps field by field, and
 * GetDebugMessage prints all four values. The properties can change any field after construction,
 * and Execute uses whatever values are current when it runs.
 */
using VALVINOR.AS.CPUInstaller;

namespace SYMEDOR.Net
{
    public class SYMEDORNet_TransferAction_InstallModule : SYMEDORNet_ITransferAction
    {
        string _sourcePath;
        string _targetMemory;
        bool _overwrite;
        string _workingDirectory;

        public SYMEDORNet_TransferAction_InstallModule(string sourcePath, string targetMemory, bool overwrite, string workingDirectory)
        {
            _sourcePath = sourcePath;
            _targetMemory = targetMemory;
            _overwrite = overwrite;
            _workingDirectory = workingDirectory;
        }

        public string SourcePath
        {
            get { return _sourcePath; }
            set { _sourcePath = value; }
        }

        public string TargetMemory
        {
            get { return _targetMemory; }
            set { _targetMemory = value; }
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

        /// <summary>
        /// Hands the installer the module path resolved against the working directory.
        /// </summary>
        public override void Execute(ProjectPropertiesWrapper projectProperties, ProjectInformationWrapper projectInformation, SYMEDORNet_AdditionalTransferActionData additionalData)
        {
            // Path.Combine returns the source path alone when it is rooted, so "C:\proj" with
            // "mod\a.br" gives "C:\proj\mod\a.br", but "D:\x.br" stays "D:\x.br"; a null working
            // directory or source path makes Combine throw ArgumentNullException.
            projectInformation.GetTransferActions().InstallModule(System.IO.Path.Combine(_workingDirectory, _sourcePath), _targetMemory, _overwrite);
        }

        /// <summary>
        /// Throws InvalidCastException for other action types. Strings are compared
        /// case-insensitively, the overwrite flag exactly.
        /// </summary>
        public override bool IsEqual(SYMEDORNet_ITransferAction action)
        {
            var t = (SYMEDORNet_TransferAction_InstallModule)action;
            // string.Compare with ignoreCase true uses the current culture and treats two nulls as
            // equal, so two actions built with the same null paths compare equal.
            return (string.Compare(t._sourcePath, _sourcePath, true) == 0 &&
                   string.Compare(t._targetMemory, _targetMemory, true) == 0 &&
                   t._overwrite == _overwrite &&
                   string.Compare(t._workingDirectory, _workingDirectory, true) == 0);
        }

        public override string GetDebugMessage()
        {
            // Each value goes on its own line under the type name, and the flag prints as True or
            // False.
            return string.Format("SYMEDORNet_TransferAction_InstallModule:\nSourcePath=\"{0}\"\nTargetMemory=\"{1}\"\nOverwrite=\"{2}\"\nWorkingDirectory=\"{3}\"", _sourcePath, _targetMemory, _overwrite, _workingDirectory);
        }
    }
}
