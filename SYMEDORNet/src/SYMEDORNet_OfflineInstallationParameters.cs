/// <summary>
/// This class wraps the parameters for the SYMEDORNet_OfflineInstallation class.
/// </summary>
internal class SYMEDORNet_OfflineInstallationParameters
{
    /// <summary>
    /// Package path and install options passed as one object to the offline installation.
    /// </summary>
    public string SymedorPackage { get; set; }
    public bool OverwriteUserFiles { get; set; }
    public string PathToExtendedUserFiles { get; set; }
    public bool StartArSimAfterInstall { get; set; }
}
