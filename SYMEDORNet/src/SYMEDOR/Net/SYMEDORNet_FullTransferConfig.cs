using VALVINOR.AS.Base;
using VALVINOR.AS.CPUInstaller;
using SYMEDOR.Dialogs;
using System.IO;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.XPath;

namespace SYMEDOR.Net
{
    public class SYMEDORNet_FullTransferConfig : SYMEDORNet_TransferConfig
    {
        /// <summary>
        /// The schema file is looked up next to this assembly, and queries start from the
        /// /TransferConfig root element.
        /// </summary>
        public SYMEDORNet_FullTransferConfig() : base()
        {
            this.XSDFileName = Path.Combine(SYMEDORNet_Globals.BinDirectory, "TransferConfig.xsd");
            _rootElement = "/TransferConfig";
        }

        /// <summary>
        /// Rebuilds the list from scratch on every call. The order here is the order the steps are
        /// added: runtime, modules, directories, files.
        /// </summary>
        public override void Read()
        {
            Open();

            _listOfActions.Clear();
            AddInstallARActionToList();
            AddInstallModuleActionsToList();
            AddCreateDirectoryActionsToList(SYMEDORNet_ProjectDependentState.ReadFromFile);
            AddCopyFileActionsToList(SYMEDORNet_ProjectDependentState.ReadFromFile);
        }
    }
}
