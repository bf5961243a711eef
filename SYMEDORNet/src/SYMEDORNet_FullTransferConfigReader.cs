/*
 * Fills the inherited action list from an XML config rooted at TransferConfig, with the schema
 * file name set to TransferConfig.xsd in the bin directory. Read opens the document, clears the
 * list and appends a single InstallAR action, then module installs, directory creates and file
 * copies, so the list keeps that order.
 */
using System.IO;
using SYMEDOR.Net;

public class SYMEDORNet_FullTransferConfigReader : SYMEDORNet_TransferConfigReader
{
    #region Constructor

    public SYMEDORNet_FullTransferConfigReader()
    {
        try
        {
            XSDFileName   = Path.Combine(SYMEDORNet_Globals.BinDirectory, "TransferConfig.xsd");
            _rootElement    = "/TransferConfig";
        }
        catch
        {
            // If setting the paths throws, the base is disposed before rethrowing, because the
            // caller never gets an instance it could dispose.
            base.Dispose(true);
            throw;
        }
    }

    #endregion

    #region Methods
    
    public override void Read()
    {
        Open();
        
        _listOfActions.Clear();
        
        AddInstallARActionToList();
        AddInstallModuleActionsToList();
        AddCreateDirectoryActionsToList(SYMEDORNet_ProjectDependentState.ReadFromFile);
        AddCopyFileActionsToList(SYMEDORNet_ProjectDependentState.ReadFromFile);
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
