/*
 * Backs the installation settings window: each tab's user control is exposed through its own
 * settings interface, and the OK and Cancel buttons are forwarded as events. The window decides
 * nothing by itself; whoever listens to OkayClicked or CancelClicked ends it through
 * SetResultAndClose. Unlike the main installation dialog, these events pass the clicked button as
 * sender, not the window.
 */
using System;
using System.Windows;
using SYMEDOR.Dialogs.Extensions;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.UserControls;

namespace SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs
{
    /// <summary>
    ///     Dialog window to configure project installation related settings. This object will be created by the project installation dialog to avoid wrong usage.
    /// </summary>
    public partial class SettingsWindow : ISettingsDialog
    {
        public SettingsWindow()
        {
            InitializeComponent();

            btCancel.Click += (sender, args) =>
            {
                CancelClicked?.Invoke(sender, args);
            };
            btOk.Click += (sender, args) =>
            {
                OkayClicked?.Invoke(sender, args);
            };
        }

        /// <summary>
        /// These return the user controls themselves, so callers read and change values directly on
        /// the live controls.
        /// </summary>
        public IBasicInstallationSettings BasicInstallationSettings => ucBasicInstallationSettings;
        public IAdvancedInstallationSettings AdvancedInstallationSettings => ucAdvancedInstallationSettings;
        public IUserDataSettings UserDataSettings => ucUserDataSettings;
        public ITargetIdentificationSettings TargetIdentificationSettings => ucTargetIdentificationSettings;
        public IVersionHandlingSettings VersionHandlingSettings => ucVersionHandlingSettings;
        public IInstallationRestrictionSettings InstallationRestrictionSettings => ucInstallationRestrictionSettings;
        public void ConfigureTargetIdentificationVisibility(bool isVisible)
        {
            tabTargetIdentification.SetVisible(isVisible);
        }

        public void ConfigureInstallationRestrictionsVisiblity(bool isVisible)
        {
            tabInstallationRestrictions.SetVisible(isVisible);
        }
        /// <summary>
        /// Takes Height at the moment of the call, so the window can no longer be made smaller than
        /// whatever height it has then.
        /// </summary>
        public void SetMinimumHeight()
        {
            this.MinHeight = this.Height;
        }

        public event EventHandler CancelClicked;
        public event EventHandler OkayClicked;

        public void SetResultAndClose(bool result)
        {
            DialogResult = result;
            Close();
        }
    }
}
