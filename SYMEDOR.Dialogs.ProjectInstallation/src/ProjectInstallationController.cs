/*
 * Drives an installation dialog through IProjectInstallationDialog and keeps its choices in a
 * SymedorSpecificParameters object shared with the caller. The constructor builds the list of
 * installation types, sets the title, wires the dialog's events, copies the stored settings into
 * the controls and shows or hides the package selector, in that order. On OK the control values
 * are written back into the shared object and validated, and the dialog closes only when
 * validation passes. The settings button opens a SettingsWindow whose controller comes from the
 * selected installation type and edits both settings objects.
 */
using VALVINOR.AS.CPUInstaller;
using Microsoft.Win32;
using SYMEDOR.Dialogs.Extensions;
using SYMEDOR.Dialogs.ProjectInstallation.InstallationDialog;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs;
using SYMEDOR.Dialogs.ProjectInstallation.Interfaces;
using SYMEDOR.Dialogs.ProjectInstallation.InstallationDialog.InstallationTypes;
using SYMEDOR.Dialogs.ProjectInstallation.Parameter;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Controller;
using SYMEDOR.Dialogs.ProjectInstallation.Validation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SYMEDOR.Dialogs.ProjectInstallation
{
    public class ProjectInstallationController
    {
        /// <summary>
        /// Only read and changed through the settings window in OnOpenSettings.
        /// </summary>
        private TransferSettingsWrapper _cpuInstallerSettings;
        /// <summary>
        /// Read once to fill the dialog and written again on each OK click, so the caller sees the
        /// last values entered.
        /// </summary>
        private SymedorSpecificParameters _symedorSpecificSettings;
        private IProjectInstallationDialog _projectInstallationDialog;
        private readonly bool _isCommissioning;

        /// <summary>
        /// Four types, plus simulation when commissioning. The list is filled before any value is
        /// set, so it is never empty when SetInstallationTypeItem calls First().
        /// </summary>
        private List<IInstallationType> _installationTypeItems;

        public ProjectInstallationController(TransferSettingsWrapper cpuInstallerSettings, SymedorSpecificParameters symedorSpecificSettings, IProjectInstallationDialog projectInstallationDialog, bool isCommissioning)
        {
            this._cpuInstallerSettings = cpuInstallerSettings;
            this._symedorSpecificSettings = symedorSpecificSettings;
            this._projectInstallationDialog = projectInstallationDialog;
            this._isCommissioning = isCommissioning;

            // Must run before InitializeSetValues, which searches _installationTypeItems; an
            // unfilled list would throw there.
            InitializeInstallationTypes();
            InitializeTitle();
            InitializeEventHandlers();
            InitializeSetValues();
            InitializeVisibleElements();
        }

        private void InitializeVisibleElements()
        {
            // With a ConfigurationId already known, the package picker is hidden and the
            // configuration id and AR version are shown instead.
            if (!string.IsNullOrEmpty(_symedorSpecificSettings.ConfigurationId))
            {
                _projectInstallationDialog.SetVisibilitySymedorPackage(false);
                _projectInstallationDialog.ConfigurationId = _symedorSpecificSettings.ConfigurationId;
                _projectInstallationDialog.ArVersion = _symedorSpecificSettings.ArVersion;
            }
            else
            {
                _projectInstallationDialog.SetVisibilitySymedorPackage(true);
            }
        }

        private void InitializeEventHandlers()
        {
            _projectInstallationDialog.BrowseSymedorPackageClicked += OnBrowseSymedorPackage;
            _projectInstallationDialog.SettingsButtonClicked += OnOpenSettings;
            _projectInstallationDialog.InstallationTypeChanged += OnInstallationTypeChanged;
            _projectInstallationDialog.CancelClicked += OnCancel;
            _projectInstallationDialog.OkClicked += OnOkay;
            _projectInstallationDialog.BrowseLocalDirectoryClicked += OnBrowseLocalDirectory;
        }

        private void OnBrowseLocalDirectory(object sender, EventArgs e)
        {
            string currentLocalDirectory = _projectInstallationDialog.LocalDirectory;
            using var dialog = new FolderBrowserDialog();
            // Starts the folder browser at the directory already typed, if any; the box changes
            // only when the user confirms with OK.
            if(!string.IsNullOrEmpty(currentLocalDirectory))
            {
                dialog.SelectedPath = currentLocalDirectory;
            }

            if(dialog.ShowDialog() == DialogResult.OK)
            {
                _projectInstallationDialog.LocalDirectory = dialog.SelectedPath;
            }
        }

        private void OnOkay(object sender, EventArgs e)
        {
            // The dialog values are written into _symedorSpecificSettings before validation, so they
            // stay in that shared object even when validation fails and the dialog stays open.
            UpdateParameters();

            if (ValidateParameters())
            {
                _projectInstallationDialog.SetResultAndClose(true);
            }
        }

        private void OnCancel(object sender, EventArgs e)
        {
            _projectInstallationDialog.SetResultAndClose(false);
        }

        /// <summary>
        /// Disk mode and directory mode are kept exclusive: choosing a disk clears
        /// LocalDirectoryTarget, and choosing a directory sets DiskToInstall to 0. If neither
        /// option is set, both stored values stay as they were.
        /// </summary>
        private void UpdateParameters()
        {
            _symedorSpecificSettings.SymedorPackage = _projectInstallationDialog.PathToSymedorPackage;

            if(_projectInstallationDialog.SetDisk)
            {
                if (_projectInstallationDialog.SetFixDisk)
                {
                    // A box without a number leaves 0 here; ValidateParameters reports it.
                    int.TryParse(_projectInstallationDialog.DiskToInstall, out int diskToInstall);
                    _symedorSpecificSettings.DiskToInstall = diskToInstall;
                }
                else
                {
                    // 0 stands for "ask with the disk dialog", which InitializeSetValues reads
                    // back as SetDiskSelectDialog.
                    _symedorSpecificSettings.DiskToInstall = 0;
                }
                _symedorSpecificSettings.LocalDirectoryTarget = "";
            }
            else if (_projectInstallationDialog.SetLocalDirectory)
            {
                _symedorSpecificSettings.LocalDirectoryTarget = _projectInstallationDialog.LocalDirectory;
                _symedorSpecificSettings.DiskToInstall = 0;
            }

            _symedorSpecificSettings.InstallationType = _projectInstallationDialog.InstallationType.InternalValue;
            _symedorSpecificSettings.StartArSimAfterInstall = _projectInstallationDialog.StartArSimAfterInstall;
        }

        private bool ValidateParameters()
        {
            // A fixed disk number below 1 (an empty box, no number, or the 0 that stands for the
            // disk dialog) is reported before the other settings.
            var result = _projectInstallationDialog.SetDisk && _projectInstallationDialog.SetFixDisk && _symedorSpecificSettings.DiskToInstall < 1
                ? new ValidationState(false, ProjectInstallationResources.InvalidDiskNumber)
                : new SymedorParameterValidation(_symedorSpecificSettings, _projectInstallationDialog.SetLocalDirectory).Validate();
            // On failure the message is shown and false is returned, so OnOkay leaves the dialog
            // open.
            if (!result.Passed)
            {
                _projectInstallationDialog.DisplayErrorMessage(result.ErrorMessage);
            }
            return result.Passed;
        }

        private void OnInstallationTypeChanged(object sender, IInstallationType e)
        {
            _projectInstallationDialog.SetInstallOnStorageVisible(e.InstallationOnStorageAllowed);
            _projectInstallationDialog.SetInstallInFolderVisible(e.InstallationInFolderAllowed);
            // Keeps the chosen target allowed for the new type. For example, storage is selected
            // and the new type forbids storage, so the choice moves to the directory option.
            // Otherwise a forbidden directory choice moves to storage.
            if (_projectInstallationDialog.InstallOnStorage && !e.InstallationOnStorageAllowed)
            {
                _projectInstallationDialog.InstallInDirectory = true;
            }
            else if (_projectInstallationDialog.InstallInDirectory && !e.InstallationInFolderAllowed)
            {
                _projectInstallationDialog.InstallOnStorage = true;
            }

            // The extra options, such as starting ARSim after install, are shown only for the
            // ARSim type.
            bool arSimSelected = e.DisplayValue.Equals(ProjectInstallationResources.ARSim);
            _projectInstallationDialog.SetOptionsVisibility(arSimSelected);
        }

        private void OnOpenSettings(object sender, EventArgs e)
        {
            var window = new SettingsWindow();
            // Each installation type supplies its own settings controller, so the window content
            // follows the type selected at the time of the click.
            var settingsController = _projectInstallationDialog.InstallationType.GetSettingsController(window, _isCommissioning);
            settingsController.InitializeValue(_cpuInstallerSettings, _symedorSpecificSettings);
            settingsController.ConfigureElementVisibility();
            // Changes are written back only when the window returns true; cancelling leaves both
            // settings objects as they were.
            if (window.ShowDialog() == true)
            {
                settingsController.UpdateSettings(_cpuInstallerSettings, _symedorSpecificSettings);
            }
        }

        private void OnBrowseSymedorPackage(object sender, EventArgs e)
        {
            string currentDirectory = _projectInstallationDialog.PathToSymedorPackage;
            // Paths starting with \\ or // are kept as typed; any other non-empty path goes
            // through Path.GetFullPath, which resolves a relative path against the current working
            // directory.
            if(!currentDirectory.IsNullOrEmpty() && !currentDirectory.StartsWith(@"\\") && !currentDirectory.StartsWith("//"))
            {
                currentDirectory = Path.GetFullPath(_projectInstallationDialog.PathToSymedorPackage);
            }

            string directoryName = string.Empty;
            if (!currentDirectory.IsNullOrEmpty())
            {
                // For example, "pkg\a.zip" with working directory C:\work becomes
                // C:\work\pkg\a.zip, so the picker opens in C:\work\pkg.
                directoryName = Path.GetDirectoryName(currentDirectory);
            }
            var dialog = new Microsoft.Win32.OpenFileDialog();
            if (!string.IsNullOrEmpty(directoryName))
            {
                dialog.InitialDirectory = directoryName;
            }
            dialog.Title = ProjectInstallationResources.OpenSymedorPackage;
            dialog.Multiselect = false;
            // Only one .zip file can be picked, and the path box changes only when the picker
            // returns true.
            dialog.Filter = "zip files (*.zip)|*.zip;";
            if (dialog.ShowDialog() == true)
            {
                _projectInstallationDialog.PathToSymedorPackage = dialog.FileName;
            }
        }

        #region private methods
        private void InitializeTitle()
        {
            // Commissioning and update use different resource titles; the same flag also decides
            // whether the simulation type exists.
            string title = _isCommissioning ? ProjectInstallationResources.OfflineCommissioning : ProjectInstallationResources.OfflineUpdate;
            _projectInstallationDialog.SetTitle(title);
        }

        private void InitializeSetValues()
        {
            _projectInstallationDialog.PathToSymedorPackage = _symedorSpecificSettings.SymedorPackage;

            // Runs before the target options are set, so the type is already selected when the
            // disk or directory values are filled in.
            SetInstallationTypeItem();

            _projectInstallationDialog.StartArSimAfterInstall = _symedorSpecificSettings.StartArSimAfterInstall;
            // A stored local directory wins over a disk number. Any DiskToInstall of 0 or more
            // selects storage mode; the 0 written when no fixed disk was chosen selects the disk
            // dialog again.
            if (!_symedorSpecificSettings.LocalDirectoryTarget.IsNullOrEmpty())
            {
                _projectInstallationDialog.InstallInDirectory = true;
                _projectInstallationDialog.SetLocalDirectory = true;
                _projectInstallationDialog.LocalDirectory = _symedorSpecificSettings.LocalDirectoryTarget;
            }
            else if (_symedorSpecificSettings.DiskToInstall >= 0)
            {
                _projectInstallationDialog.SetDisk = true;
                _projectInstallationDialog.InstallOnStorage = true;
                // A positive number is shown in the disk box, for example 2 becomes "2"; 0 selects
                // the disk dialog option instead.
                if (_symedorSpecificSettings.DiskToInstall > 0)
                {
                    _projectInstallationDialog.DiskToInstall = _symedorSpecificSettings.DiskToInstall.ToString();
                }
                else
                {
                    _projectInstallationDialog.SetDiskSelectDialog = true;
                }
            }
        }


        private void SetInstallationTypeItem()
        {
            IInstallationType installationTypeToSelect = null;
            // The stored InternalValue is matched case-insensitively, and the first match wins.
            if (_symedorSpecificSettings.InstallationType != null)
            {
                foreach (var installationTypeItem in _installationTypeItems)
                {
                    if (_symedorSpecificSettings.InstallationType.Equals(installationTypeItem.InternalValue, StringComparison.OrdinalIgnoreCase))
                    {
                        installationTypeToSelect = installationTypeItem;
                        break;
                    }
                }
            }

            // A null or unknown stored type falls back to the first item, the USB type. The same
            // happens to a stored simulation type when not commissioning, because that item is not
            // in the list then.
            if (installationTypeToSelect == null)
            {
                installationTypeToSelect = _installationTypeItems.First();
            }

            _projectInstallationDialog.InstallationType = installationTypeToSelect;
            // This check compares InternalValue with "ARSim" case-sensitively, while
            // OnInstallationTypeChanged compares DisplayValue with a resource string.
            _projectInstallationDialog.SetOptionsVisibility(installationTypeToSelect.InternalValue == "ARSim");
        }

        private void InitializeInstallationTypes()
        {
            _installationTypeItems = new List<IInstallationType>();
            _installationTypeItems.Add(new UsbInstallationType());
            _installationTypeItems.Add(new CompactFlashInstallationType());
            _installationTypeItems.Add(new ArProjectInstallationType());
            _installationTypeItems.Add(new NetworkInstallationType());
            // Simulation is offered only while commissioning.
            if (_isCommissioning)
            {
                _installationTypeItems.Add(new SimulationInstallationType());
            }
            // The dialog receives the list together with the name of the DisplayValue property as
            // the member to show.
            _projectInstallationDialog.InitializeInstallationTypes(_installationTypeItems, nameof(IInstallationType.DisplayValue));
        }
        #endregion
    }
}
