/*
 * Describes the CompactFlash installation type: a resource display text and the internal key
 * "CompactFlash". Unlike the AR project and network types, it allows installation onto storage but
 * not into a folder.
 */
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Controller;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces;

namespace SYMEDOR.Dialogs.ProjectInstallation.InstallationDialog.InstallationTypes;

public class CompactFlashInstallationType : IInstallationType
{
    public string DisplayValue => ProjectInstallationResources.CompactFlash;
    public string InternalValue => "CompactFlash";
    public bool InstallationOnStorageAllowed => true;
    public bool InstallationInFolderAllowed => false;
    /// <summary>
    /// Returns a fresh CompactFlashSettingsController each time, bound to the given dialog and
    /// commissioning flag.
    /// </summary>
    public SettingsController GetSettingsController(ISettingsDialog settingsDialog, bool isCommissioning)
    {
        return new CompactFlashSettingsController(settingsDialog, isCommissioning);
    }
}
