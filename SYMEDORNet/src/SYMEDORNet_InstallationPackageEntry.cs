/// <summary>
/// This class encapsulates an element of the installation package. It contains
/// the full source path of the installation package element and the base directory.
/// This makes it easier to identify which path is a relative path of a file in the
/// package.
/// </summary>
public class SYMEDORNet_InstallationPackageEntry
{
    /// <summary>
    /// Full path of the file; it must begin with BaseDirectory for the relative part to be derived.
    /// </summary>
    public string SourcePath;
    /// <summary>
    /// Folder prefix that gets replaced by the destination when the file is copied.
    /// </summary>
    public string BaseDirectory;

    /// <summary>
    /// Constructor of the class.
    /// </summary>
    /// <param name="baseDirectory">Base directory of the installation package element</param>
    /// <param name="sourceFilePath">Source path of the installation package element</param>
    public SYMEDORNet_InstallationPackageEntry(string baseDirectory, string sourceFilePath)
    {
        SourcePath = sourceFilePath;
        BaseDirectory = baseDirectory;
    }
}
