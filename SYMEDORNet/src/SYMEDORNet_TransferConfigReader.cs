/*
 * Turns elements directly under a config document's root into transfer action objects and collects
 * them in one shared list. Subclasses set _rootElement and choose which Add methods Read calls and
 * in what order. Each Add method runs an XPath query under _rootElement, reads named attributes
 * and appends one action per matching element. WorkingDirectory should be set before Read so the
 * install and copy actions receive it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using SYMEDOR.Net;

public abstract class SYMEDORNet_TransferConfigReader : SYMEDORNet_XMLReader
{
    #region Fields

    /// <summary>
    /// Passed to InstallAR, InstallModule and CopyFile actions as they are built, so changing it
    /// afterwards does not alter actions already in the list.
    /// </summary>
    private string    _workingDirectory;
    protected List<SYMEDORNet_ITransferAction> _listOfActions;

    #endregion

    #region Constructor

    public SYMEDORNet_TransferConfigReader()
    {
        try
        {
            // If creating the list throws, base cleanup runs before rethrowing, since no instance
            // reaches the caller.
            _listOfActions    = new List<SYMEDORNet_ITransferAction>();
        }
        catch
        {
            base.Dispose(true);
            throw;
        }
    }

    #endregion

    #region Properties

    public string WorkingDirectory
    {
        get
        {
            return _workingDirectory;
        }
        set
        {
            _workingDirectory = value;
        }
    }

    /// <summary>
    /// Returns the live list, not a copy; each Read clears and refills this same instance, so a
    /// held reference sees its contents replaced.
    /// </summary>
    public List<SYMEDORNet_ITransferAction> ListOfActions
    {
        get
        {
            return _listOfActions;
        }
    }

    #endregion

    #region Methods
    
    public abstract void Read();

    protected void AddInstallARActionToList()
    {
        // SelectSingleNode uses only the first InstallAR element; that element and its sourcePath
        // attribute must exist, as both are dereferenced without checks.
        XmlNode node = _xmlDocument.SelectSingleNode(_rootElement + "/InstallAR");
        _listOfActions.Add(new SYMEDORNet_TransferAction_InstallAR(node.Attributes["sourcePath"].Value, _workingDirectory));
    }

    protected void AddInstallModuleActionsToList()
    {
        foreach (XmlNode node in _xmlDocument.SelectNodes(_rootElement + "/InstallModule")){
            // Convert.ToBoolean accepts only true or false in any letter case, so overwrite="1"
            // throws FormatException, while a missing attribute fails earlier on Value.
            _listOfActions.Add(new SYMEDORNet_TransferAction_InstallModule(
                node.Attributes["sourcePath"].Value,
                node.Attributes["targetMemory"].Value,
                Convert.ToBoolean(node.Attributes["overwrite"].Value),
                _workingDirectory));
        }
    }
    
    protected void AddUninstallModuleActionsToList()
    {
        foreach (XmlNode node in _xmlDocument.SelectNodes(_rootElement + "/UninstallModule"))
            _listOfActions.Add(new SYMEDORNet_TransferAction_UninstallModule(node.Attributes["moduleName"].Value));
    }

    protected void AddCopyFileActionsToList(SYMEDORNet_ProjectDependentState projectDependentState)
    {
        foreach (XmlNode node in _xmlDocument.SelectNodes(_rootElement + "/CopyFile"))
        {
            bool projectDependent;
            // ReadFromFile takes the per-element attribute; any other state overrides the file,
            // giving false only for False and true otherwise.
            if (projectDependentState == SYMEDORNet_ProjectDependentState.ReadFromFile)
                projectDependent = Convert.ToBoolean(node.Attributes["projectDependent"].Value);
            else
                projectDependent = projectDependentState != SYMEDORNet_ProjectDependentState.False;

            _listOfActions.Add(new SYMEDORNet_TransferAction_CopyFile(
                node.Attributes["class"].Value,
                node.Attributes["sourcePath"].Value,
                node.Attributes["targetPath"].Value,
                projectDependent,
                Convert.ToBoolean(node.Attributes["overwrite"].Value),
                _workingDirectory));
        }
    }
    
    /// <summary>
    /// Unlike the install and copy actions, delete actions are built without the working directory.
    /// </summary>
    protected void AddDeleteFileActionsToList()
    {
        foreach (XmlNode node in _xmlDocument.SelectNodes(_rootElement + "/DeleteFile"))
            _listOfActions.Add(new SYMEDORNet_TransferAction_DeleteFile(
                node.Attributes["class"].Value,
                node.Attributes["targetFileName"].Value,
                node.Attributes["targetPath"].Value));
    }

    protected void AddCreateDirectoryActionsToList(SYMEDORNet_ProjectDependentState projectDependentState)
    {
        foreach (XmlNode node in _xmlDocument.SelectNodes(_rootElement + "/CreateDirectory"))
        {
            bool projectDependent;
            // Same projectDependent rule as for CopyFile; each element also needs class and
            // targetPath attributes.
            if (projectDependentState == SYMEDORNet_ProjectDependentState.ReadFromFile)
                projectDependent = Convert.ToBoolean(node.Attributes["projectDependent"].Value);
            else
                projectDependent = projectDependentState != SYMEDORNet_ProjectDependentState.False;
            
            _listOfActions.Add(new SYMEDORNet_TransferAction_CreateDirectory(node.Attributes["class"].Value, node.Attributes["targetPath"].Value, projectDependent));
        }
    }
    
    protected void AddDeleteDirectoryActionsToList()
    {
        foreach (XmlNode node in _xmlDocument.SelectNodes(_rootElement + "/DeleteDirectory"))
            _listOfActions.Add(new SYMEDORNet_TransferAction_DeleteDirectory(node.Attributes["class"].Value, node.Attributes["targetPath"].Value));
    }

    /// <summary>
    /// Either branch hands base.Dispose the same disposing flag this override received.
    /// </summary>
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
