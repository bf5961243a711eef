/*
 * Holds a directory creation for a target class and path. Execute passes it straight to the
 * project's transfer actions and uses neither the project properties nor the additional data.
 */
using VALVINOR.AS.CPUInstaller;

namespace SYMEDOR.Net
{
    public class SYMEDORNet_TransferAction_CreateDirectory : SYMEDORNet_ITransferAction
    {
        string _targetClass;
        string _targetPath;
        bool _projectDependent;

        public SYMEDORNet_TransferAction_CreateDirectory(string targetClass, string targetPath, bool projectDependent)
        {
            _targetClass = targetClass;
            _targetPath = targetPath;
            _projectDependent = projectDependent;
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

        public bool ProjectDependent
        {
            get { return _projectDependent; }
            set { _projectDependent = value; }
        }

        public override void Execute(ProjectPropertiesWrapper projectProperties, ProjectInformationWrapper projectInformation, SYMEDORNet_AdditionalTransferActionData additionalData)
        {
            // The last argument is always true here, and no field of this action can change it.
            projectInformation.GetTransferActions().CreateDirectory(_targetClass, _targetPath, _projectDependent, true);
        }

        public override bool IsEqual(SYMEDORNet_ITransferAction action)
        {
            // The cast throws for any other action type. Class and path are compared ignoring
            // case, but the project-dependent flag must match exactly.
            var t = (SYMEDORNet_TransferAction_CreateDirectory)action;
            return (string.Compare(t._targetClass, _targetClass, true) == 0 &&
                   string.Compare(t._targetPath, _targetPath, true) == 0 &&
                   t._projectDependent == _projectDependent);
        }

        public override string GetDebugMessage()
        {
            return string.Format("SYMEDORNet_TransferAction_CreateDirectory:\nTargetClass=\"{0}\"\nTargetPath=\"{1}\"\nProjectDependent=\"{2}\"", _targetClass, _targetPath, _projectDependent);
        }
    }
}
