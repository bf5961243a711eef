/*
 * Builds the custom transfer configuration. The constructor points the base class at its own
 * schema file beside the assembly and at its root element. Read opens the file and rebuilds the
 * action list from nothing.
 */
using System.IO;

namespace SYMEDOR.Net
{
    public class SYMEDORNet_CustomTransferConfig : SYMEDORNet_TransferConfig
    {
        public SYMEDORNet_CustomTransferConfig() : base()
        {
            this.XSDFileName = Path.Combine(SYMEDORNet_Globals.BinDirectory, "CustomTransferConfig.xsd");
            _rootElement = "/CustomTransferConfig";
        }

        public override void Read()
        {
            Open();

            // Clearing first makes a repeated Read replace the earlier actions instead of
            // appending to them. The calls below run in this fixed order, including the uninstall
            // and delete steps.
            _listOfActions.Clear();
            AddInstallModuleActionsToList();
            AddUninstallModuleActionsToList();
            AddCreateDirectoryActionsToList(SYMEDORNet_ProjectDependentState.ReadFromFile);
            AddDeleteDirectoryActionsToList();
            AddCopyFileActionsToList(SYMEDORNet_ProjectDependentState.ReadFromFile);
            AddDeleteFileActionsToList();
        }
    }
}
