/*
 * Describes one kind of installation target: a text shown to the user, an internal key, whether
 * storage and folder installs are allowed, and a factory for its matching settings controller.
 */
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Controller;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces;

namespace SYMEDOR.Dialogs.ProjectInstallation.InstallationDialog.InstallationTypes
{
    public interface IInstallationType
    {
        string DisplayValue { get; }
        string InternalValue { get; }
        bool InstallationOnStorageAllowed { get; }
        bool InstallationInFolderAllowed { get; }
        SettingsController  GetSettingsController(ISettingsDialog settingsDialog, bool isCommissioning);
    }
}
