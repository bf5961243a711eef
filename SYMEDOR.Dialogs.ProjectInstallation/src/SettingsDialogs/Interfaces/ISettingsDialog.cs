/*
 * Gathers the settings dialog's groups, each behind its own interface. It also offers visibility
 * switches for the target identification and restriction groups, a minimum-height adjustment, and
 * OK and Cancel events. SetResultAndClose ends the dialog with the given result.
 */
using System;

namespace SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces
{
    public interface ISettingsDialog
    {
        IBasicInstallationSettings BasicInstallationSettings { get; }
        IAdvancedInstallationSettings AdvancedInstallationSettings { get; }
        IUserDataSettings UserDataSettings { get; }
        ITargetIdentificationSettings TargetIdentificationSettings { get; }
        IVersionHandlingSettings VersionHandlingSettings { get; }
        IInstallationRestrictionSettings InstallationRestrictionSettings { get; }
        void ConfigureTargetIdentificationVisibility(bool isVisible);
        void ConfigureInstallationRestrictionsVisiblity(bool isVisible);
        void SetMinimumHeight();
        event EventHandler CancelClicked;
        event EventHandler OkayClicked;
        void SetResultAndClose(bool result);
    }
}
