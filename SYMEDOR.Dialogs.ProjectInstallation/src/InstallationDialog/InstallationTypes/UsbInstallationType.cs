/*
 * Installation type for a USB stick: a localized label, the internal key UsbStick, both storage
 * and folder installs allowed, and a new UsbSettingsController on each call, bound to the supplied
 * dialog.
 */
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Controller;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces;

namespace SYMEDOR.Dialogs.ProjectInstallation.InstallationDialog.InstallationTypes
{
    public class UsbInstallationType : IInstallationType
    {
        public string DisplayValue => ProjectInstallationResources.USBStick;

        public string InternalValue => "UsbStick";

        /// <summary>
        /// Unlike the simulation type, installing on storage is allowed here.
        /// </summary>
        public bool InstallationOnStorageAllowed => true;

        public bool InstallationInFolderAllowed => true;

        public SettingsController GetSettingsController(ISettingsDialog settingsDialog, bool isCommissioning)
        {
            return new UsbSettingsController(settingsDialog, isCommissioning);
        }
    }
}
