/*
 * Holds a directory deletion for a target class and path and, when executed, forwards it unchanged
 * to the project's transfer actions. It has no project-dependent flag.
 */
using VALVINOR.AS.CPUInstaller;

namespace SYMEDOR.Net
{
    public class SYMEDORNet_TransferAction_DeleteDirectory : SYMEDORNet_ITransferAction
    {
        string _targetClass;
        string _targetPath;

        public SYMEDORNet_TransferAction_DeleteDirectory(string targetClass, string targetPath)
        {
            _targetClass = targetClass;
            _targetPath = targetPath;
        }

        public string TargetClass
        {
            get { return _targetClass; }
            set { _targetClass = value; }
        }

        public string TargetPath
        {
            get { return _targetPath; }
            set { _targetPath = value; }
        }


        public override void Execute(ProjectPropertiesWrapper projectProperties, ProjectInformationWrapper projectInformation, SYMEDORNet_AdditionalTransferActionData additionalData)
        {
            // Only the two strings are passed on; the project properties and the additional data
            // are not used.
            projectInformation.GetTransferActions().DeleteDirectory(_targetClass, _targetPath);
        }

        public override bool IsEqual(SYMEDORNet_ITransferAction action)
        {
            // The other action must be of this class or the cast throws. Both strings are compared
            // ignoring case, so "Usr/Data" equals "usr/data".
            var t = (SYMEDORNet_TransferAction_DeleteDirectory)action;
            return (string.Compare(t._targetClass, _targetClass, true) == 0 && 
                   string.Compare(t._targetPath, _targetPath, true) == 0);
        }

        public override string GetDebugMessage()
        {
            return string.Format("SYMEDORNet_TransferAction_DeleteDirectory:\nTargetClass=\"{0}\"\nTargetPath=\"{1}\"", _targetClass, _targetPath);
        }
    }
}
