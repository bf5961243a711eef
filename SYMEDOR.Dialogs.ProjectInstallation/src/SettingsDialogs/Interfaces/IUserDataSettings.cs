/*
 * Holds read-write options for copying a user data directory and for overwriting.
 */
namespace SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces
{
    public interface IUserDataSettings
    {
        bool CopyUserDirectory { get; set; }
        bool Overwrite { get; set; }
        string UserDataDirectory { get; set; }
    }
}
