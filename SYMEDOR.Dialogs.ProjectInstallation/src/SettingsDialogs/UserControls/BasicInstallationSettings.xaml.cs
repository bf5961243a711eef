/*
 * Binds two controls declared in the XAML to the bool properties of IBasicInstallationSettings,
 * and lets a caller show or collapse their enclosing group. The controls hold the state: the
 * getters turn the nullable IsChecked into a bool through ReturnNullableValue, and the setters
 * write the value directly.
 */
using SYMEDOR.Dialogs.Extensions;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces;
using System.Windows;
using System.Windows.Controls;

namespace SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.UserControls
{
    /// <summary>
    /// Interaction logic for BasicInstallationSettings.xaml
    /// </summary>
    public partial class BasicInstallationSettings : UserControl, IBasicInstallationSettings
    {
        public BasicInstallationSettings()
        {
            InitializeComponent();
        }
        public bool KeepPvValues
        {
            get
            {
                return chKeepPvValues.IsChecked.ReturnNullableValue();
            }
            set
            {
                chKeepPvValues.IsChecked = value;
            }
        }

        public bool ExecuteExitInit
        {
            get
            {
                return chExecuteExitInit.IsChecked.ReturnNullableValue();
            }
            set
            {
                chExecuteExitInit.IsChecked = value;
            }
        }

        public void ConfigureBasicSettingsVisible(bool isVisible)
        {
            // False collapses the group, which removes it from layout, and true makes it visible
            // again; repeated calls just assign the same value again.
            if (isVisible == false)
            {
                gpBasicInstallationSettings.Visibility = Visibility.Collapsed;
            }
            else
            {
                gpBasicInstallationSettings.Visibility = Visibility.Visible;
            }
        }
    }
}
