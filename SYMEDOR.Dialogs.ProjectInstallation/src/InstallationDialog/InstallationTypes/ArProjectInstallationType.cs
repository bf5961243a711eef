/*
 * Describes the AR project installation type: a resource display text, the fixed internal key
 * "ArProject", installation into a folder allowed but not onto storage, and its own settings
 * controller.
 */
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Controller;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces;


namespace SYMEDOR.Dialogs.ProjectInstallation.InstallationDialog.InstallationTypes;

public class ArProjectInstallationType : IInstallationType
{
    public string DisplayValue => ProjectInstallationResources.ArProject;
    public string InternalValue => "ArProject";
    public bool InstallationOnStorageAllowed => false;
    public bool InstallationInFolderAllowed => true;
    /// <summary>
    /// Builds a new controller on every call, passing the dialog and commissioning flag straight
    /// through.
    /// </summary>
    public SettingsController GetSettingsController(ISettingsDialog settingsDialog, bool isCommissioning)
    {
        return new ArProjectSettingsController(settingsDialog, isCommissioning);
    }
}
