/*
 * Mutable set of installation options that SettingsController reads to fill the dialog and then
 * writes back. A null or empty PathToExtendedUserFiles means no user directory is copied.
 */
namespace SYMEDOR.Dialogs.ProjectInstallation.Parameter;

public class SymedorSpecificParameters
{
    public string SymedorPackage { get; set; }
        
    public string ConfigurationId { get; set; }
        
    public string ArVersion { get; set; }
        
    public string PathToExtendedUserFiles { get; set; }
        
    public bool OverwriteUserFiles { get; set; }
        
    public bool StartArSimAfterInstall { get; set; }
        
    public string InstallationType  { get; set; }
        
    /// <summary>
    /// IdentifierName is matched against the target identification keys ignoring case.
    /// </summary>
    public string IdentifierName { get; set; }
        
    public string IdentifierValue { get; set; }
        
    public string LocalDirectoryTarget { get; set; }
    public int DiskToInstall { get; set; }
}
