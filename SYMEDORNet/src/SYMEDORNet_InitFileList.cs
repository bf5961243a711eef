using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

/// <summary>
/// This class finds out the files which have to be copied during the copy files
/// operation. It determines the relevant installation files from the pvi installation
/// as well as the installation files from the package itself.
/// </summary>
public class SYMEDORNet_InitFileList
{
    /// <summary>
    /// Constructor of the class.
    /// </summary>
    /// <param name="symedorBaseFolder">Path to the base of the SYMEDOR package.</param>
    public SYMEDORNet_InitFileList(string symedorBaseFolder)
    {
        this.symedorBaseFolder = symedorBaseFolder;
        // Install folder below the PVI installation, which is the lowest priority file source.
        pviBaseFolder = Path.Combine(SYMEDORNet_InstallationPaths.GetPviPath(symedorBaseFolder), "Install");
        pviBinFolder = SYMEDORNet_InstallationPaths.GetPviBinPath(symedorBaseFolder);
        systemFolder = Environment.SystemDirectory;
        // Tracks file names already taken so each name is collected only once across all folders.
        processedFileNames = new List<string>();
    }

    /// <summary>
    /// Function fills the file entries list.
    /// </summary>
    public IList<SYMEDORNet_InstallationPackageEntry> Execute()
    {
        List<SYMEDORNet_InstallationPackageEntry> entries = new List<SYMEDORNet_InstallationPackageEntry>();
        // Cleared so repeated calls do not drop files because of earlier runs.
        processedFileNames.Clear();
        // Order sets priority: a name found in the bin folder hides the same name in the package
        // or install folders.
        entries.AddRange(GetFilesFromFolder(pviBinFolder));
        entries.AddRange(GetFilesFromFolder(symedorBaseFolder));
        entries.AddRange(GetFilesFromFolder(pviBaseFolder));
        // The two system DLLs are added without a duplicate check or an existence check.
        entries.Add(new SYMEDORNet_InstallationPackageEntry(systemFolder, Path.Combine(systemFolder, "Pvi6Com.dll")));
        entries.Add(new SYMEDORNet_InstallationPackageEntry(systemFolder, Path.Combine(systemFolder, "Pvi6Log.dll")));
        return entries;
    }

    private string symedorBaseFolder;
    private string pviBaseFolder;
    private string pviBinFolder;
    private string systemFolder;
    private List<string> processedFileNames;

    /// <summary>
    /// This function returns a list of the installation package entries of all files
    /// in a given folder.
    /// </summary>
    /// <param name="folder">The folder whose files are processed</param>
    private IEnumerable<SYMEDORNet_InstallationPackageEntry> GetFilesFromFolder(string folder)
    {
        List<SYMEDORNet_InstallationPackageEntry> entries = new List<SYMEDORNet_InstallationPackageEntry>();
        // Only top-level files are enumerated; subfolders are not included.
        foreach (string filePath in Directory.EnumerateFiles(folder))
        {
            string fileName = Path.GetFileName(filePath);
            // Comparison ignores case, as the file systems of the target do, so names differing
            // only in case are taken once.
            if (!processedFileNames.Contains(fileName, StringComparer.OrdinalIgnoreCase))
            {
                entries.Add(new SYMEDORNet_InstallationPackageEntry(folder, filePath));
                processedFileNames.Add(fileName);
            }
        }
        return entries;
    }
}
