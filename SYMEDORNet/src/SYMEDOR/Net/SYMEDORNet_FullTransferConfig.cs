/*
 * Builds the full transfer configuration with its own schema file and root element. Read reopens
 * the file and refills the action list.
 */
using System.IO;

namespace SYMEDOR.Net
{
    public class SYMEDORNet_FullTransferConfig : SYMEDORNet_TransferConfig
    {
        public SYMEDORNet_FullTransferConfig() : base()
        {
            this.XSDFileName = Path.Combine(SYMEDORNet_Globals.BinDirectory, "TransferConfig.xsd");
            _rootElement = "/TransferConfig";
        }

        public override void Read()
        {
            Open();

            _listOfActions.Clear();
            // Unlike the custom variant, this list starts with the AR install action and has no
            // uninstall or delete steps.
            AddInstallARActionToList();
            AddInstallModuleActionsToList();
            AddCreateDirectoryActionsToList(SYMEDORNet_ProjectDependentState.ReadFromFile);
            AddCopyFileActionsToList(SYMEDORNet_ProjectDependentState.ReadFromFile);
        }
    }
}
