using VALVINOR.AS.CPUInstaller;

namespace SYMEDOR.Net
{
    public class SYMEDORNet_TransferAction_UninstallModule : SYMEDORNet_ITransferAction
    {
        string _moduleName;

        public SYMEDORNet_TransferAction_UninstallModule(string moduleName)
        {
            _moduleName = moduleName;
        }

        /// <summary>
        /// Full name of the module, "Application::Module" or just "Module".
        /// </summary>
        public string ModuleName
        {
            get { return _moduleName; }
            set { _moduleName = value; }
        }

        /// <summary>
        /// Hands the installer the module name and its application name apart.
        /// </summary>
        public override void Execute(ProjectPropertiesWrapper projectProperties, ProjectInformationWrapper projectInformation, SYMEDORNet_AdditionalTransferActionData additionalData)
        {
            string brModuleName = "";
            string applicationModuleName = "";
            SYMEDORNet_StringHelpers.SplitBRModuleName(_moduleName, ref brModuleName, ref applicationModuleName);
            projectInformation.GetTransferActions().UninstallModule(brModuleName, applicationModuleName);
        }

        /// <summary>
        /// Throws InvalidCastException for other action types. Names are compared
        /// case-insensitively.
        /// </summary>
        public override bool IsEqual(SYMEDORNet_ITransferAction action)
        {
            var t = (SYMEDORNet_TransferAction_UninstallModule)action;
            return string.Compare(t._moduleName, _moduleName, true) == 0;
        }

        public override string GetDebugMessage()
        {
            return string.Format("SYMEDORNet_TransferAction_UninstallModule:\nModuleName=\"{0}\"", _moduleName);
        }
    }
}
