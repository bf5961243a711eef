/*
 * Backs a WPF dialog for setting up a project installation: it exposes its controls as plain
 * properties and re-raises their clicks and selection changes as its own events, with the dialog
 * as sender. It makes no installation decisions itself; the constructor hands the dialog to a new
 * ProjectInstallationController together with the transfer and Symedor settings. The order of
 * setup matters: controls are built first, then the button handlers are wired, and only then is
 * the controller created, so that every control and forwarded event already exists when the
 * controller receives the dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using VALVINOR.AS.CPUInstaller;
using SYMEDOR.Dialogs.Extensions;
using SYMEDOR.Dialogs.ProjectInstallation.Interfaces;
using SYMEDOR.Dialogs.ProjectInstallation.InstallationDialog.InstallationTypes;
using SYMEDOR.Dialogs.ProjectInstallation.Parameter;

namespace SYMEDOR.Dialogs.ProjectInstallation
{
    /// <summary>
    ///     Creates a dialog window to configure the installation process of a project to a target.
    /// </summary>
    public partial class ProjectInstallationDialog : IProjectInstallationDialog
    {
        /// <summary>
        /// Set from the constructor argument before anything else and passed to the controller.
        /// </summary>
        private readonly bool _isCommissioning;
        private IEnumerable _installationTypeItems;
        private ProjectInstallationController _controller;

        public ProjectInstallationDialog(bool isCommissioning, TransferSettingsWrapper cpuInstallerSettings, SymedorSpecificParameters symedorSpecificSettings)
        {
            _isCommissioning = isCommissioning;
            this.InitializeComponent();
            InitializeButtonEventHandlers();

            // Created last, so InitializeComponent has already built every control the controller
            // can reach through the dialog's properties.
            _controller = new ProjectInstallationController(cpuInstallerSettings, symedorSpecificSettings, this, _isCommissioning);
        }

        private void InitializeButtonEventHandlers()
        {
            // Each handler swaps the button for the dialog as sender, so listeners see the
            // dialog's interface rather than a WPF control.
            btSettings.Click += (sender, args) => SettingsButtonClicked?.Invoke(this, args);
            btBrowseSymedorPackage.Click += (sender, args) => BrowseSymedorPackageClicked?.Invoke(this, args);
            // The "as" cast gives null when nothing is selected or the item is not an
            // IInstallationType, so handlers must accept a null argument.
            cbInstallationType.SelectionChanged += (sender, args) => InstallationTypeChanged?.Invoke(this, cbInstallationType.SelectedItem as IInstallationType);
            btOk.Click += (sender, args) => OkClicked?.Invoke(this, args);
            btCancel.Click += (sender, args) => CancelClicked?.Invoke(this, args);
            btBrowseLocalDirectory.Click += (sender, args) => BrowseLocalDirectoryClicked?.Invoke(this, args);
        }

        public string PathToSymedorPackage
        {
            get => tSymedorPackage.Text;
            set => tSymedorPackage.Text = value;
        }

        /// <summary>
        /// IsChecked is a nullable bool, and .Value throws InvalidOperationException if the check
        /// box is ever in the indeterminate (null) state; the same holds for the radio-button
        /// properties below.
        /// </summary>
        public bool StartArSimAfterInstall { get => cbStartArSimAfterInstall.IsChecked.Value; set => cbStartArSimAfterInstall.IsChecked = value; }

        public IInstallationType InstallationType
        {
            get => cbInstallationType.SelectedItem as IInstallationType;
            set => cbInstallationType.SelectedItem = value;
        }

        public event EventHandler SettingsButtonClicked;
        public event EventHandler BrowseSymedorPackageClicked;
        public event EventHandler<IInstallationType> InstallationTypeChanged;
        
        /// <summary>
        /// Only IsEnabled changes, so the radio button stays on screen but greyed out when false.
        /// </summary>
        public void SetInstallOnStorageVisible(bool isVisible)
        {
            rbInstallOnStorage.IsEnabled = isVisible;
        }

        public void SetInstallInFolderVisible(bool isVisible)
        {
            rbInstallInFolder.IsEnabled = isVisible;
        }
        /// <summary>
        /// SetLocalDirectory and InstallInDirectory both read and write rbInstallInFolder, and
        /// SetDisk and InstallOnStorage both use rbInstallOnStorage, so each pair acts on the same
        /// control.
        /// </summary>
        public bool SetLocalDirectory { get => rbInstallInFolder.IsChecked.Value; set => rbInstallInFolder.IsChecked = value; }
        public bool SetFixDisk { get => rbAlwaysUseFollowingDiskNumber.IsChecked.Value; set => rbAlwaysUseFollowingDiskNumber.IsChecked = value; }
        public bool SetDisk { get => rbInstallOnStorage.IsChecked.Value; set => rbInstallOnStorage.IsChecked = value; }
        public bool SetDiskSelectDialog { get => rbSelectFromDiskDialog.IsChecked.Value; set => rbSelectFromDiskDialog.IsChecked = value; }

        public bool InstallOnStorage { get => rbInstallOnStorage.IsChecked.Value; set => rbInstallOnStorage.IsChecked = value; }
        public bool InstallInDirectory { get => rbInstallInFolder.IsChecked.Value; set => rbInstallInFolder.IsChecked = value; }

        public void SetTitle(string title)
        {
            Title = title;
        }

        /// <summary>
        /// Setting SelectedIndex to 0 selects the first item and raises SelectionChanged, which
        /// fires InstallationTypeChanged; with an empty sequence nothing is selected and
        /// InstallationType stays null.
        /// </summary>
        public void InitializeInstallationTypes(IEnumerable<IInstallationType> values, string displayMemberName)
        {
            _installationTypeItems = values;
            cbInstallationType.ItemsSource = values;
            cbInstallationType.DisplayMemberPath = displayMemberName;
            cbInstallationType.SelectedIndex = 0;
        }

        public void SetResultAndClose(bool result)
        {
            // WPF only accepts DialogResult on a window opened with ShowDialog and throws
            // InvalidOperationException otherwise.
            DialogResult = result;
            Close();
        }

        public event EventHandler OkClicked;
        public event EventHandler CancelClicked;
        public event EventHandler BrowseLocalDirectoryClicked;

        public string LocalDirectory { get => tLocalDirectory.Text; set => tLocalDirectory.Text = value; }
        /// <summary>
        /// Assigning a disk number also checks the fixed-disk radio button, so setting a value
        /// switches to that mode.
        /// </summary>
        public string DiskToInstall { get => tDiskNumber.Text; set { rbAlwaysUseFollowingDiskNumber.IsChecked = true; tDiskNumber.Text = value; } }

        public void SetOptionsVisibility(bool isVisible)
        {
            gpOptions.SetVisible(isVisible);
        }

        public void DisplayErrorMessage(string message)
        {
            MessageBox.Show(message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// True shows the package picker and hides the opened-package display; false does the
        /// reverse, so exactly one of the two is visible.
        /// </summary>
        public void SetVisibilitySymedorPackage(bool manualSelection)
        {
            SymedorPackageSelection.SetVisible(manualSelection);
            OpenedSymedorPackage.SetVisible(!manualSelection);
        }

        /// <summary>
        /// Write-only: these only fill display labels and cannot be read back.
        /// </summary>
        public string ConfigurationId { set => lbConfigurationId.Content = value; }
        public string ArVersion { set => lbArVersion.Content = value; }

        /// <summary>
        /// The pattern matches any run of non-digit characters, and setting Handled drops that
        /// input; for example, typing "7" is kept and typing "a" is rejected.
        /// </summary>
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }

    }
}
