/*
 * Holds the deletion of one file, whose name is kept apart from its target class and path. Execute
 * forwards all three to the project's transfer actions.
 */
using VALVINOR.AS.CPUInstaller;

namespace SYMEDOR.Net
{
    public class SYMEDORNet_TransferAction_DeleteFile : SYMEDORNet_ITransferAction
    {
        string _targetClass;
        string _targetFileName;
        string _targetPath;

        public SYMEDORNet_TransferAction_DeleteFile(string targetClass, string targetFileName, string targetPath)
        {
            _targetClass = targetClass;
            _targetFileName = targetFileName;
            _targetPath = targetPath;
        }

        public string TargetClass
        {
            get { return _targetClass; }
            set { _targetClass = value; }
        }

        public string TargetFileName
        {
            get { return _targetFileName; }
            set { _targetFileName = value; }
        }

        public string TargetPath
        {
            get { return _targetPath; }
            set { _targetPath = value; }
        }

        public override void Execute(ProjectPropertiesWrapper projectProperties, ProjectInformationWrapper projectInformation, SYMEDORNet_AdditionalTransferActionData additionalData)
        {
            // The file name goes first, before class and path, which differs from the
            // constructor's argument order. Swapping them would pass the class as the file name.
            projectInformation.GetTransferActions().DeleteFile(_targetFileName, _targetClass, _targetPath);
        }

        public override bool IsEqual(SYMEDORNet_ITransferAction action)
        {
            // All three strings must match, ignoring case. The cast throws if the action is of
            // another type.
            var t = (SYMEDORNet_TransferAction_DeleteFile)action;
            return (string.Compare(t._targetClass, _targetClass, true) == 0 &&
                   string.Compare(t._targetFileName, _targetFileName, true) == 0 &&
                   string.Compare(t._targetPath, _targetPath, true) == 0);
        }

        public override string GetDebugMessage()
        {
            return string.Format("SYMEDORNet_TransferAction_DeleteFile:\nTargetClass=\"{0}\"\nTargetFileName=\"{1}\"\nTargetPath=\"{2}\"", _targetClass, _targetFileName, _targetPath);
        }
    }
}
