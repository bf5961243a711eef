/*
 * Exposes the KeepPvValues and ExecuteExitInit flags as read-write settings, with a visibility
 * toggle.
 */
namespace SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces
{
    public interface IBasicInstallationSettings
    {
        bool KeepPvValues { get; set; }
        bool ExecuteExitInit { get; set; }
        void ConfigureBasicSettingsVisible(bool isVisible);
    }
}
