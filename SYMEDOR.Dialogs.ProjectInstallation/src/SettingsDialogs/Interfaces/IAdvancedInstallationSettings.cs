/*
 * Exposes three advanced installation switches as read-write flags, plus a call to show or hide
 * that group.
 */
namespace SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces
{
    public interface IAdvancedInstallationSettings
    {
        void ConfigureAdvancedInstallationSettingsVisibility(bool isVisible);
        bool ConsistentInstallation { get; set; }
        bool InstallationDuringTaskOperation { get; set; }
        bool ForceReboot { get; set; }
    }
}
