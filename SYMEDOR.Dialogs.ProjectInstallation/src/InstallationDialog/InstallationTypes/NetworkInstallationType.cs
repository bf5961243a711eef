/*
 * Describes the network installation type: a resource display text, the internal key "Network",
 * installation into a folder allowed but not onto storage, and its own settings controller.
 */
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Controller;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces;


namespace SYMEDOR.Dialogs.ProjectInstallation.InstallationDialog.InstallationTypes;

public class NetworkInstallationType : IInstallationType
{
    public string DisplayValue => ProjectInstallationResources.Network;
    public string InternalValue => "Network";
    public bool InstallationOnStorageAllowed => false;
    public bool InstallationInFolderAllowed => true;
    /// <summary>
    /// Builds a new controller on every call, passing the dialog and commissioning flag straight
    /// through.
    /// </summary>
    public SettingsController GetSettingsController(ISettingsDialog settingsDialog, bool isCommissioning)
    {
        return new NetworkSettingsController(settingsDialog, isCommissioning);
    }
}
