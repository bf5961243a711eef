using System.Xml;
using System.Collections.Generic;
using System;
using System.Linq;
using System.IO;
using System.Runtime.ExceptionServices;
using SYMEDOR.Net;

public abstract class SYMEDORNet_TransferConfig : SYMEDORNet_XMLReader
{


	private string _workingDirectory;
	protected List<SYMEDORNet_ITransferAction> _listOfActions;

	// methods
	/// <summary>
	/// Reads the transfer data from an xml file. This file must be stored in the current working directory and must
	/// match the application version.
	/// </summary>
	public abstract void Read();

	/// <summary>
	/// The constructor.
	/// </summary>
	public SYMEDORNet_TransferConfig()
	{
		bool success = false;
		try
		{
			_workingDirectory = "";
			_listOfActions = new List<SYMEDORNet_ITransferAction>();
			success = true;
		}
		finally
		{
			if (!success)
				base.Dispose(true);
		}
	}

	private void Terminate()
	{
	}

	/// <summary>
	/// Gets or sets the working directory.
	/// </summary>
	/// <value>
	/// A path of a directory.
	/// </value>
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
	/// Gets the list of actions.
	/// </summary>
	/// <value>
	/// A list, which contains references to the current objects that implement the interface SYMEDORNet_ITransferAction.
	/// </value>
	public List<SYMEDORNet_ITransferAction> ListOfActions
	{
		get
		{
			return _listOfActions;
		}
	}

	/// <summary>
	/// Adds the complete content of a given folder to the list "FilesToTransfer\User" and adds the
	/// appropriate entry to the tail of the list of transfer data's xml tags.
	/// </summary>
	/// <param name="userFolder">
	/// A string with the name of the user folder.
	/// </param>
	/// <param name="workingDirectory">
	/// A path of a directory, which is used as the working directory.
	/// </param>
	/// <param name="overwrite">
	/// If true and file already exists in target system, it will be overwritten.
	/// </param>
	public void AddUserFolder(string userFolder, string workingDirectory, bool overwrite)
	{
		// A null or empty folder name is not an error; nothing is added and no exception is
		// raised.
		if (string.IsNullOrEmpty(userFolder))
		{
			return;
		}

		string userFolderPath = Path.Combine(workingDirectory, userFolder);

		// The folder is checked before any step is added, so a missing folder leaves the action
		// list and the XML document unchanged.
		if (!Directory.Exists(userFolderPath))
			throw new SYMEDORNet_DirectoryNotFoundException(userFolderPath);

		// Files are added before empty folders, so all copy steps for this folder come ahead of
		// its directory steps in the action list.
		this.AddFiles(userFolderPath, overwrite);
		this.AddEmptyFolders(userFolderPath);
	}

	/// <summary>
	/// Adds a SYMEDORNet_TransferAction_InstallAR object to the end of the list of actions, whose content is
	/// defined by an tag "InstallAR", which is located in the xml document (the first one).
	/// </summary>
	protected void AddInstallARActionToList()
	{
		// Only the first InstallAR tag is used; if none exists, xmlNode is null and reading its
		// attributes throws.
		XmlNode xmlNode = this._xmlDocument.SelectSingleNode(this._rootElement + "/InstallAR");
		this._listOfActions.Add(new SYMEDORNet_TransferAction_InstallAR(xmlNode.Attributes["sourcePath"].Value, this._workingDirectory));
	}

	/// <summary>
	/// Adds several SYMEDORNet_TransferAction_InstallModule objects to the end of the list of actions, whose contents are
	/// defined by tags "InstallModule", which are located in the xml document.
	/// </summary>
	protected void AddInstallModuleActionsToList()
	{
		// Every attribute read here must be present; a missing one throws, and overwrite must
		// parse as a boolean string such as "true" or "False".
		foreach (XmlNode xmlNode in this._xmlDocument.SelectNodes(this._rootElement + "/InstallModule"))
			this._listOfActions.Add(new SYMEDORNet_TransferAction_InstallModule(xmlNode.Attributes["sourcePath"].Value, xmlNode.Attributes["targetMemory"].Value, Convert.ToBoolean(xmlNode.Attributes["overwrite"].Value), this._workingDirectory));
	}

	/// <summary>
	/// Adds several SYMEDORNet_TransferAction_UnInstallModule objects to the end of the list of actions, whose contents are
	/// defined by tags "UninstallModule", which are located in the xml document.
	/// </summary>
	protected void AddUninstallModuleActionsToList()
	{
		foreach (XmlNode xmlNode in this._xmlDocument.SelectNodes(this._rootElement + "/UninstallModule"))
			this._listOfActions.Add(new SYMEDORNet_TransferAction_UninstallModule(xmlNode.Attributes["moduleName"].Value));
	}

	/// <summary>
	/// Adds several SYMEDORNet_TransferAction_CopyFile objects to the end of the list of actions, whose contents are
	/// defined by tags "CopyFile", which are located in the xml document.
	/// </summary>
	protected void AddCopyFileActionsToList(SYMEDORNet_ProjectDependentState projectDependentState)
	{
		foreach (XmlNode xmlNode in this._xmlDocument.SelectNodes(this._rootElement + "/CopyFile"))
		{
			bool projectDependent;
			// With ReadFromFile each tag must carry a projectDependent attribute; any other state
			// except False sets the flag to true for all tags.
			if (projectDependentState == SYMEDORNet_ProjectDependentState.ReadFromFile)
				projectDependent = Convert.ToBoolean(xmlNode.Attributes["projectDependent"].Value);
			else
				projectDependent = projectDependentState != SYMEDORNet_ProjectDependentState.False;
			this._listOfActions.Add(new SYMEDORNet_TransferAction_CopyFile(xmlNode.Attributes["class"].Value, xmlNode.Attributes["sourcePath"].Value, xmlNode.Attributes["targetPath"].Value, projectDependent, Convert.ToBoolean(xmlNode.Attributes["overwrite"].Value), this._workingDirectory));
		}
	}

	/// <summary>
	/// Adds several SYMEDORNet_TransferAction_DeleteFile objects to the end of the list of actions, whose contents are
	/// defined by tags "DeleteFile", which are located in the xml document.
	/// </summary>
	protected void AddDeleteFileActionsToList()
	{
		foreach (XmlNode xmlNode in this._xmlDocument.SelectNodes(this._rootElement + "/DeleteFile"))
			this._listOfActions.Add(new SYMEDORNet_TransferAction_DeleteFile(xmlNode.Attributes["class"].Value, xmlNode.Attributes["targetFileName"].Value, xmlNode.Attributes["targetPath"].Value));
	}

	/// <summary>
	/// Adds several SYMEDORNet_TransferAction_CreateDirectory objects to the end of the list of actions, whose contents are
	/// defined by tags "CreateDirectory", which are located in the xml document.
	/// </summary>
	protected void AddCreateDirectoryActionsToList(SYMEDORNet_ProjectDependentState projectDependentState)
	{
		foreach (XmlNode xmlNode in this._xmlDocument.SelectNodes(this._rootElement + "/CreateDirectory"))
		{
			bool projectDependent;
			// Same rule as for CopyFile: ReadFromFile needs the attribute on every tag, False
			// clears the flag, any other state sets it.
			if (projectDependentState == SYMEDORNet_ProjectDependentState.ReadFromFile)
				projectDependent = Convert.ToBoolean(xmlNode.Attributes["projectDependent"].Value);
			else
				projectDependent = projectDependentState != SYMEDORNet_ProjectDependentState.False;
			this._listOfActions.Add(new SYMEDORNet_TransferAction_CreateDirectory(xmlNode.Attributes["class"].Value, xmlNode.Attributes["targetPath"].Value, projectDependent));
		}
	}

	/// <summary>
	/// Adds several SYMEDORNet_TransferAction_DeleteDirectory objects to the end of the list of actions, whose contents are
	/// defined by tags "DeleteDirectory", which are located in the xml document.
	/// </summary>
	protected void AddDeleteDirectoryActionsToList()
	{
		foreach (XmlNode xmlNode in this._xmlDocument.SelectNodes(this._rootElement + "/DeleteDirectory"))
			this._listOfActions.Add(new SYMEDORNet_TransferAction_DeleteDirectory(xmlNode.Attributes["class"].Value, xmlNode.Attributes["targetPath"].Value));
	}

	/// <summary>
	/// Inserts copies of all appended files in the source path.
	/// </summary>
	/// <param name="userFolder">
	/// The directory where to look for files.
	/// </param>
	/// <param name="overwrite">
	/// If true and file already exists in target system, it will be overwritten.
	/// </param>
	protected void AddFiles(string userFolder, bool overwrite)
	{
		// Files in all nested subfolders are returned, so the relative name below can contain
		// subfolders.
		var files = Directory.GetFiles(userFolder, "*.*", System.IO.SearchOption.AllDirectories);
		foreach (var file in files)
		{
			// The +1 skips the separator after the folder path, e.g. "C:\w\U\a\b.txt" with folder
			// "C:\w\U" gives "a/b.txt".
			var targetFileName = file.Substring(userFolder.Length + 1).Replace("\\", "/");

			string xmlFilePath = string.Format("./FilesToTransfer/User/{0}", targetFileName);
			// For a file directly in the folder the directory name is empty, so targetPath is "".
			string targetPath = Path.GetDirectoryName(targetFileName).Replace("\\", "/");

			string xpath = this._rootElement + "/CopyFile";
			// Files whose sourcePath already has a CopyFile tag are skipped, so repeated calls add
			// no duplicates.
			if (!_xmlDocument.SelectNodes(xpath).OfType<XmlElement>().Any(node => node.GetAttribute("sourcePath") == xmlFilePath))
			{
				var newElement = _xmlDocument.CreateElement("CopyFile");
				newElement.SetAttribute("class", "User");
				newElement.SetAttribute("sourcePath", xmlFilePath);
				newElement.SetAttribute("targetPath", targetPath);
				newElement.SetAttribute("projectDependent", "true");
				newElement.SetAttribute("overwrite", overwrite ? "true" : "false");
				_xmlDocument.DocumentElement.AppendChild(newElement);
				// The action carries the same flags as the tag written to the document.
				this._listOfActions.Add(new SYMEDORNet_TransferAction_CopyFile("User", xmlFilePath, targetPath, true, overwrite, this._workingDirectory));
			}

			// The file is copied under the working directory at the same relative path the new tag
			// names, e.g. "./FilesToTransfer/User/a/b.txt".
			string userSource = Path.Combine(this._workingDirectory, xmlFilePath.Replace("/", "\\"));
			Directory.CreateDirectory(Path.GetDirectoryName(userSource));
			// A failed copy is ignored only while a file stands at the target, as when overwrite is
			// false, so the tag and action never name a file that was not placed.
			try
			{
				File.Copy(file, userSource, overwrite);
			}
			catch (Exception) when (File.Exists(userSource))
			{
			}
		}
	}

	/// <summary>
	/// Inserts copies of all appended (empty) folders in the source path.
	/// </summary>
	/// <param name="userFolder">
	/// The directory where to look for files.
	/// </param>
	protected void AddEmptyFolders(string userFolder)
	{
		// All nested subfolders are listed, but only those with no files and no subfolders become
		// steps.
		var emptyFolders = Directory.GetDirectories(userFolder, "*.*", System.IO.SearchOption.AllDirectories);
		for (int i = 0; i < emptyFolders.Length; i++)
		{
			var emptyFolder = emptyFolders[i];
			if (!Directory.EnumerateFileSystemEntries(emptyFolder).Any())
			{
				// The leading separator is trimmed so "C:\w\U\e\f" with folder "C:\w\U" gives
				// "e/f".
				var targetPath = emptyFolder.Substring(userFolder.Length).TrimStart('\\', '/').Replace("\\", "/");

				var xpath = this._rootElement + "/CreateDirectory";
				// A folder is skipped when any CreateDirectory tag already has this targetPath, so
				// repeated calls add no duplicates.
				if (!_xmlDocument.SelectNodes(xpath).OfType<XmlElement>().Any(node => node.GetAttribute("targetPath") == targetPath))
				{
					var newElement = _xmlDocument.CreateElement("CreateDirectory");
					newElement.SetAttribute("class", "User");
					newElement.SetAttribute("targetPath", targetPath);
					newElement.SetAttribute("projectDependent", "true");
					_xmlDocument.DocumentElement.AppendChild(newElement);
					_listOfActions.Add(new SYMEDORNet_TransferAction_CreateDirectory("User", targetPath, true));
				}
			}
		}
	}

	// destructor
	/// <summary>
	/// Executed when the object is destroyed.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			try
			{
				Terminate();
			}
			finally
			{
				// The base class is always released, even if the cleanup above throws.
				base.Dispose(true);
			}
		}
		else
			base.Dispose(false);
	}
}
