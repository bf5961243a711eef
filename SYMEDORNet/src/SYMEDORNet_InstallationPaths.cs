using System;
using System.IO;

/// <summary>
/// This class finds out the paths for PVI installations relative to
/// the path of the SYMEDOR package.
/// </summary>
public class SYMEDORNet_InstallationPaths
{
    /// <summary>
    /// This method returns the path to the installation of PVI.
    /// </summary>
    /// <param name="baseSymedorPath">Path to the SYMEDOR package in which this class is defined.</param>
    public static string GetPviPath(string baseSymedorPath)
	{
		// Strips leading slashes and trailing backslashes so Path.Combine and the existence check
		// see a plain folder path.
		baseSymedorPath = baseSymedorPath.TrimStart('/');
		baseSymedorPath = baseSymedorPath.TrimEnd('\\');
        // Check if we are in the Bin folder or the application folder of the package
        if (File.Exists(Path.Combine(baseSymedorPath, "Pvi6Man.exe")))
        {
            return baseSymedorPath;
        }
        // Otherwise the installation is assumed three levels up, with the trailing separator
        // removed.
        return Path.GetFullPath(Path.Combine(baseSymedorPath, @"..\..\..\")).TrimEnd('\\');
    }

    /// <summary>
    /// This method returns the path to the Bin folder of a PVI installation.
    /// </summary>
    /// <param name="baseSymedorPath">The base folder of the SYMEDOR package.</param>
    public static string GetPviBinPath(string baseSymedorPath)
    {
		baseSymedorPath = baseSymedorPath.TrimStart('/');
		baseSymedorPath = baseSymedorPath.TrimEnd('\\');
        if (File.Exists(Path.Combine(baseSymedorPath, "Pvi6Man.exe")))
        {
            return baseSymedorPath;
        }
        string pviBasePath = GetPviPath(baseSymedorPath);
        // The tools runtime folder takes precedence over the plain Bin folder when it exists.
        string toolsBinPath = Path.Combine(pviBasePath, @"PVI\Tools\PVIRTBin");
        if (Directory.Exists(toolsBinPath))
        {
            return toolsBinPath.TrimEnd('\\');
        }
        return Path.Combine(pviBasePath, "Bin").TrimEnd('\\');
    }
}
