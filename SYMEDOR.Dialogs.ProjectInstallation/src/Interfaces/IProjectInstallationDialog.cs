/*
 * Defines the main project installation dialog as an interface, so other code can read and set its
 * fields, show or hide option groups and react to user actions. Button clicks arrive as plain
 * events, while InstallationTypeChanged passes the newly chosen IInstallationType. With that type,
 * the storage and folder options can be toggled through the two SetInstall…Visible methods. Errors
 * go to DisplayErrorMessage, and SetResultAndClose ends the dialog with the given outcome.
 */
using System;
using System.Collections.Generic;
using SYMEDOR.Dialogs.ProjectInstallation.InstallationDialog.InstallationTypes;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.UserControls;

namespace SYMEDOR.Dialogs.ProjectInstallation.Interfaces
{
    public interface IProjectInstallationDialog
    {
        String PathToSymedorPackage { get; set; }
        Boolean StartArSimAfterInstall { get; set; }
        IInstallationType InstallationType { get; set; }
        /// <summary>
        /// ConfigurationId and ArVersion have no getter, so callers can push values in but cannot
        /// read them back from the dialog.
        /// </summary>
        String ConfigurationId { set; }
        String ArVersion { set; }

        event EventHandler SettingsButtonClicked;
        event EventHandler BrowseSymedorPackageClicked;
        event EventHandler<IInstallationType> InstallationTypeChanged;
        void SetInstallOnStorageVisible(bool isVisible);
        void SetInstallInFolderVisible(bool isVisible);

        Boolean SetLocalDirectory { get; set; }
        Boolean SetFixDisk { get; set; }
        Boolean SetDisk { get; set; }
        Boolean SetDiskSelectDialog { get; set; }
        Boolean InstallOnStorage { get; set; }

        Boolean InstallInDirectory { get; set; }
        void SetTitle(String title);
        /// <summary>
        /// displayMemberName names the property of each IInstallationType to show in the list, such
        /// as DisplayValue.
        /// </summary>
        void InitializeInstallationTypes(IEnumerable<IInstallationType> values, String displayMemberName);
        void SetResultAndClose(Boolean result);

        event EventHandler OkClicked;
        event EventHandler CancelClicked;
        event EventHandler BrowseLocalDirectoryClicked;

        String LocalDirectory { get; set; }
        String DiskToInstall { get; set; }

        void SetOptionsVisibility(bool isVisible);
        void DisplayErrorMessage(String message);

        void SetVisibilitySymedorPackage(Boolean manualSelection);
    }
}
