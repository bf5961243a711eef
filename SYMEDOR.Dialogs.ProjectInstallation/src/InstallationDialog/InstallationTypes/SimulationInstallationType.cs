/*
 * Installation type for the simulation target: it shows a localized label, uses ARSim as its
 * internal key, allows folder installs but not storage installs, and creates a
 * SimulationSettingsController.
 */
using VALVINOR.AS.CPUInstaller;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Controller;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces;

namespace SYMEDOR.Dialogs.ProjectInstallation.InstallationDialog.InstallationTypes
{
    public class SimulationInstallationType : IInstallationType
    {
        public string DisplayValue => ProjectInstallationResources.ARSim;

        public string InternalValue => "ARSim";

        public bool InstallationOnStorageAllowed => false;

        public bool InstallationInFolderAllowed => true;

        public SettingsController  GetSettingsController(ISettingsDialog settingsDialog, bool isCommissioning)
        {

            // Each call builds a new controller bound to the given dialog and commissioning flag,
            // so no controller state is shared between calls.
            return new SimulationSettingsController(settingsDialog, isCommissioning);
        }
    }
}
