/*
 * Holds three read-write flags that control how versions are compared during installation.
 */
namespace SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces
{
    public interface IVersionHandlingSettings
    {
        bool IgnoreVersion { get; set; }
        bool OnlyInstallIfHasHigherVersion { get; set; }
        bool OnlyInstallIfHasDifferentVersion { get; set; }
    }
}
