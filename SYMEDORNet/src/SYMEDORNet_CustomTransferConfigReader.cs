/*
 * Builds an ordered list of transfer actions from an XML config whose root is
 * CustomTransferConfig, with the schema file name set to CustomTransferConfig.xsd in the bin
 * directory. Read opens the document and clears the inherited list. It then appends module
 * installs, module uninstalls, directory creates, directory deletes, file copies and file deletes,
 * in that order.
 */
using System.IO;
using SYMEDOR.Net;

public class SYMEDORNet_CustomTransferConfigReader : SYMEDORNet_TransferConfigReader
{
    #region Constructor

    public SYMEDORNet_CustomTransferConfigReader()
    {
        try
        {
            XSDFileName   = Path.Combine(SYMEDORNet_Globals.BinDirectory, "CustomTransferConfig.xsd");
            _rootElement    = "/CustomTransferConfig";
        }
        catch
        {
            base.Dispose(true);
            throw;
        }
    }

    #endregion

    #region Methods
    
    public override void Read()
    {
        Open();

        // Clearing first means a second Read replaces the actions instead of appending duplicates.
        _listOfActions.Clear();
        
        AddInstallModuleActionsToList();
        AddUninstallModuleActionsToList();
        AddCreateDirectoryActionsToList(SYMEDORNet_ProjectDependentState.ReadFromFile);
        AddDeleteDirectoryActionsToList();
        AddCopyFileActionsToList(SYMEDORNet_ProjectDependentState.ReadFromFile);
        AddDeleteFileActionsToList();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
            try
            {
            }
            finally
            {
                base.Dispose(true);
            }
        else
            base.Dispose(false);
    }
    #endregion
}
