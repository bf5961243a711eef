/*
 * Exposes the checked state of three controls declared in the XAML as bool properties for
 * IAdvancedInstallationSettings, and lets a caller show or collapse the group that holds them. The
 * getters turn each control's nullable IsChecked into a bool through ReturnNullableValue, and the
 * setters write straight to IsChecked, so the controls themselves hold all state and no fields are
 * kept.
 */
using SYMEDOR.Dialogs.Extensions;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces;
using System.Windows.Controls;
using System.Windows;

namespace SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.UserControls
{
    /// <summary>
    /// Interaction logic for AdvancedInstallationSettings.xaml
    /// </summary>
    public partial class AdvancedInstallationSettings : UserControl, IAdvancedInstallationSettings
    {
        public AdvancedInstallationSettings()
        {
            // The named controls used below are assigned by InitializeComponent, so it must run
            // before any property or method is used.
            InitializeComponent();
        }

        public void ConfigureAdvancedInstallationSettingsVisibility(bool isVisible)
        {
            // Collapsed rather than Hidden, so the group also gives up its layout space while not
            // shown.
            if (isVisible == false)
                gpAdvancedInstallationSettings.Visibility = Visibility.Collapsed;
            else
                gpAdvancedInstallationSettings.Visibility = Visibility.Visible;
        }

        public bool ConsistentInstallation
        {
            get
            {
                // IsChecked is a bool?, so reads pass through ReturnNullableValue to get a plain
                // bool, while writes store true or false directly.
                return rbConsistentInstallation.IsChecked.ReturnNullableValue();
            }
            set
            {
                rbConsistentInstallation.IsChecked = value;
            }
        }

        public bool InstallationDuringTaskOperation
        {
            get
            {
                return rbInstallationDuringTaskOperation.IsChecked.ReturnNullableValue();
            }
            set
            {
                rbInstallationDuringTaskOperation.IsChecked = value;
            }
        }

        public bool ForceReboot
        {
            get
            {
                return rbForceReboot.IsChecked.ReturnNullableValue();
            }
            set
            {
                rbForceReboot.IsChecked = value;
            }
        }
    }
}
