using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// This class implements the copy package creation. The standard files which are necessary
/// for the copy files operation are determined by the SYMEDORNet_InitFileList. These files together
/// with the contents of the SYMEDOR package are copied to the destination directory.
/// </summary>
public class SYMEDORNet_CopyPackageFiles
{
    /// <summary>
    /// Constructor of the class.
    /// </summary>
    /// <param name="entries">This list contains all relevant information to build the copy src package</param>
    public SYMEDORNet_CopyPackageFiles(IList<SYMEDORNet_InstallationPackageEntry> entries)
    {
        installationEntries = entries;
    }

    /// <summary>
    /// This function copies all files which are necessary for the copy files operation
    /// and copies them to the destination directory.
    /// </summary>
    /// <param name="destination">destination of copy files package</param>
    public bool Execute(string destination)
    {
        try
        {
            // Clears any previous copy package so files from an earlier run do not remain.
            if (Directory.Exists(destination))
            {
                Directory.Delete(destination, true);
            }
            foreach (SYMEDORNet_InstallationPackageEntry entry in installationEntries)
            {
                string fileName = Path.GetFileName(entry.SourcePath);
                // A file with the same name already at the destination root is not copied again.
                if (!File.Exists(Path.Combine(destination, fileName)))
                {
                    // Replaces every occurrence of the base directory in the path, not only the
                    // leading one.
                    string destinationPath = entry.SourcePath.Replace(entry.BaseDirectory, destination);
                    Directory.CreateDirectory(Path.GetDirectoryName(destinationPath));
                    // Overwrites because files under subfolders are not covered by the root-level
                    // existence check.
                    File.Copy(entry.SourcePath, destinationPath, true);
                }
            }
        }
        catch (Exception)
        {
            // Any I/O failure aborts the copy and leaves a partly filled destination behind.
            return false;
        }
        return true;
    }

    public IList<SYMEDORNet_InstallationPackageEntry> installationEntries;
}
