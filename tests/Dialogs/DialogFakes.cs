/*
 * Test doubles for the installation dialog and the settings window. Each one records in public
 * fields what a controller pushes into it, and lets a test fire the dialog's events. A controller
 * gets a fake through its interface, subscribes to its events and fills it. The test then reads
 * the recorded fields, changes properties as a user would, and calls ClickOk or ClickCancel to run
 * the controller's handlers. The settings fake returns itself for every section, so one object
 * records all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYMEDOR.Dialogs.ProjectInstallation.InstallationDialog.InstallationTypes;
using SYMEDOR.Dialogs.ProjectInstallation.Interfaces;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.UserControls;

/// <summary>
/// Stands in for ProjectInstallationDialog: the two destination radio buttons exclude each other
/// and choosing a type raises InstallationTypeChanged, as the WPF controls do.
/// </summary>
internal class FakeProjectInstallationDialog : IProjectInstallationDialog
{
    private IInstallationType _installationType;
    private bool _onStorage;
    private bool _inDirectory;

    /// <summary>
    /// Replaced by InitializeInstallationTypes; tests pick types from it by InternalValue.
    /// </summary>
    public List<IInstallationType> InstallationTypes = new List<IInstallationType>();
    public string Title;
    /// <summary>
    /// Stays null until SetResultAndClose runs, so a test can tell that nothing closed the dialog.
    /// </summary>
    public bool? Result;
    public string ErrorMessage;
    /// <summary>
    /// These nullable flags stay null until the controller sets them, which tells "never set" apart
    /// from "hidden".
    /// </summary>
    public bool? PackageSelectionVisible;
    public bool? OptionsVisible;
    public string ShownConfigurationId;

    public string PathToSymedorPackage { get; set; }
    public bool StartArSimAfterInstall { get; set; }
    public IInstallationType InstallationType
    {
        get => _installationType;
        // The equality check means that assigning the current type raises no event, so a handler
        // that sets the same type back causes no second notification. Each real change passes the
        // new type to subscribers.
        set { if (value == _installationType) return; _installationType = value; InstallationTypeChanged?.Invoke(this, value); }
    }
    /// <summary>
    /// The interface only writes this value, so the fake keeps it in ShownConfigurationId for tests
    /// to read.
    /// </summary>
    public string ConfigurationId { set => ShownConfigurationId = value; }
    public string ArVersion { set { } }
    public event EventHandler SettingsButtonClicked;
    public event EventHandler BrowseSymedorPackageClicked;
    public event EventHandler<IInstallationType> InstallationTypeChanged;
    public void SetInstallOnStorageVisible(bool isVisible) { }
    public void SetInstallInFolderVisible(bool isVisible) { }
    /// <summary>
    /// SetLocalDirectory and SetDisk are aliases of the two destination flags, so writes through
    /// either name go through the exclusive setters below.
    /// </summary>
    public bool SetLocalDirectory { get => InstallInDirectory; set => InstallInDirectory = value; }
    public bool SetFixDisk { get; set; }
    public bool SetDisk { get => InstallOnStorage; set => InstallOnStorage = value; }
    public bool SetDiskSelectDialog { get; set; }
    /// <summary>
    /// Setting one destination to true clears the other, as radio buttons do. Setting false leaves
    /// the other untouched, so both can end up false.
    /// </summary>
    public bool InstallOnStorage { get => _onStorage; set { _onStorage = value; if (value) _inDirectory = false; } }
    public bool InstallInDirectory { get => _inDirectory; set { _inDirectory = value; if (value) _onStorage = false; } }
    public void SetTitle(string title) => Title = title;
    public void InitializeInstallationTypes(IEnumerable<IInstallationType> values, string displayMemberName)
    {
        InstallationTypes = values.ToList();
        // Selecting the first item goes through the InstallationType setter and so raises
        // InstallationTypeChanged. An empty sequence makes First throw InvalidOperationException.
        InstallationType = InstallationTypes.First();
    }
    public void SetResultAndClose(bool result) => Result = result;
    public event EventHandler OkClicked;
    public event EventHandler CancelClicked;
    public event EventHandler BrowseLocalDirectoryClicked;
    public string LocalDirectory { get; set; }
    private string _diskToInstall;
    /// <summary>
    /// Any assignment marks the fixed-disk choice. The disk-0 test expects SetFixDisk to stay
    /// false, so it expects the controller not to assign a disk in that case.
    /// </summary>
    public string DiskToInstall { get => _diskToInstall; set { SetFixDisk = true; _diskToInstall = value; } }
    public void SetOptionsVisibility(bool isVisible) => OptionsVisible = isVisible;
    public void DisplayErrorMessage(string message) => ErrorMessage = message;
    public void SetVisibilitySymedorPackage(bool manualSelection) => PackageSelectionVisible = manualSelection;

    /// <summary>
    /// Raise the events the controller subscribed to, in place of button presses.
    /// </summary>
    public void ClickOk() => OkClicked?.Invoke(this, EventArgs.Empty);
    public void ClickCancel() => CancelClicked?.Invoke(this, EventArgs.Empty);
}

/// <summary>
/// Stands in for SettingsWindow and all of its sections; choosing an identification type raises
/// TargetIdentificationChanged, as the WPF combo box does.
/// </summary>
internal class FakeSettingsDialog : ISettingsDialog, IBasicInstallationSettings, IAdvancedInstallationSettings, IUserDataSettings,
    ITargetIdentificationSettings, IVersionHandlingSettings, IInstallationRestrictionSettings
{
    private TargetIdentificationTypeItem _identificationType;

    /// <summary>
    /// Each flag is null until its Configure method is called, so a test can assert that a section
    /// was never configured, as the CompactFlash case does for OnlyPartitioningCheckbox.
    /// </summary>
    public bool? BasicVisible, AdvancedVisible, TargetIdentificationVisible, RestrictionsVisible, OnlyPartitioningCheckbox;
    public List<TargetIdentificationTypeItem> IdentificationTypes;
    public bool? Result;

    /// <summary>
    /// Every section property returns this same object, so whatever a controller writes through any
    /// section lands on the one fake.
    /// </summary>
    public IBasicInstallationSettings BasicInstallationSettings => this;
    public IAdvancedInstallationSettings AdvancedInstallationSettings => this;
    public IUserDataSettings UserDataSettings => this;
    public ITargetIdentificationSettings TargetIdentificationSettings => this;
    public IVersionHandlingSettings VersionHandlingSettings => this;
    public IInstallationRestrictionSettings InstallationRestrictionSettings => this;
    public void ConfigureTargetIdentificationVisibility(bool isVisible) => TargetIdentificationVisible = isVisible;
    public void ConfigureInstallationRestrictionsVisiblity(bool isVisible) => RestrictionsVisible = isVisible;
    public void SetMinimumHeight() { }
    public event EventHandler CancelClicked;
    public event EventHandler OkayClicked;
    public void SetResultAndClose(bool result) => Result = result;
    /// <summary>
    /// Only OK can be simulated; nothing here raises CancelClicked.
    /// </summary>
    public void ClickOk() => OkayClicked?.Invoke(this, EventArgs.Empty);

    public bool KeepPvValues { get; set; }
    public bool ExecuteExitInit { get; set; }
    public void ConfigureBasicSettingsVisible(bool isVisible) => BasicVisible = isVisible;

    public void ConfigureAdvancedInstallationSettingsVisibility(bool isVisible) => AdvancedVisible = isVisible;
    public bool ConsistentInstallation { get; set; }
    public bool InstallationDuringTaskOperation { get; set; }
    public bool ForceReboot { get; set; }

    public bool CopyUserDirectory { get; set; }
    public bool Overwrite { get; set; }
    public string UserDataDirectory { get; set; }

    public void InitializeTargetIdentificationTypes(IEnumerable<TargetIdentificationTypeItem> items) => IdentificationTypes = items.ToList();
    public TargetIdentificationTypeItem IdentificationType
    {
        get => _identificationType;
        // There is no equality check here, unlike the installation fake: every assignment, even of
        // the current item, raises TargetIdentificationChanged.
        set { _identificationType = value; TargetIdentificationChanged?.Invoke(this, value); }
    }
    public string IdentificationValue { get; set; }
    public event EventHandler<TargetIdentificationTypeItem> TargetIdentificationChanged;
    public bool IdentificationValueEditable;
    public void SetIdentificationValueEditable(bool isEditable) => IdentificationValueEditable = isEditable;

    public bool IgnoreVersion { get; set; }
    public bool OnlyInstallIfHasHigherVersion { get; set; }
    public bool OnlyInstallIfHasDifferentVersion { get; set; }

    public bool AllowInitialInstallation { get; set; }
    public bool AllowPartitioning { get; set; }
    public bool OnlyUpdateWithoutDataloss { get; set; }
    public void ConfigureButtonVisiblity(bool onlyAllowPartitioningCheckbox) => OnlyPartitioningCheckbox = onlyAllowPartitioningCheckbox;
}
