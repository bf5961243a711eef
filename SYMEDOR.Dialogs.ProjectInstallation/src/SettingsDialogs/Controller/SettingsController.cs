/*
 * Abstract base that connects a settings dialog to the installer transfer settings and the extra
 * parameters. The constructor wires OK and Cancel so that each closes the dialog with true or
 * false, and derived types supply only six visibility flags. ConfigureElementVisibility shows or
 * hides groups, InitializeValue copies both settings objects into the controls, and UpdateSettings
 * copies the control state back. Several options have no stored flag and are derived from
 * combinations of other flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALVINOR.AS.CPUInstaller;
using SYMEDOR.Dialogs.Extensions;
using SYMEDOR.Dialogs.ProjectInstallation.Helpers;
using SYMEDOR.Dialogs.ProjectInstallation.Parameter;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.UserControls;


namespace SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Controller;

public abstract class SettingsController
{
    /// <summary>
    /// These are the choices offered in the combo box, filled with InstallAlways first.
    /// SetTargetIdentification relies on that order for its fallback.
    /// </summary>
    private readonly IList<TargetIdentificationTypeItem> _targetIdentificationTypes = new List<TargetIdentificationTypeItem>();

    public SettingsController(ISettingsDialog settingsDialog, bool isCommissioning)
    {
        IsCommissioning = isCommissioning;
        SettingsDialog = settingsDialog;
        // Both handlers only close the dialog, OK with result true and Cancel with false. Values
        // are copied back separately by UpdateSettings.
        SettingsDialog.CancelClicked += OnCancel;
        SettingsDialog.OkayClicked += OkayClicked;
    }

    private void OkayClicked(object sender, EventArgs e)
    {
        SettingsDialog.SetResultAndClose(true);
    }

    private void OnCancel(object sender, EventArgs e)
    {
        SettingsDialog.SetResultAndClose(false);
    }

    /// <summary>
    /// Commissioning hides the basic, advanced and restriction groups whatever the flags say.
    /// Target identification follows its own flag only.
    /// </summary>
    public void ConfigureElementVisibility()
    {
        SettingsDialog.ConfigureTargetIdentificationVisibility(TargetIdentificationSettingsVisible);
        SettingsDialog.BasicInstallationSettings.ConfigureBasicSettingsVisible(BasicInstallationSettingsVisible && !IsCommissioning);
        SettingsDialog.AdvancedInstallationSettings.ConfigureAdvancedInstallationSettingsVisibility(AdvancedInstallationSettingsVisible && !IsCommissioning);
        // Any one of the three flags shows the group. For example, with only
        // VersionHandlingSettingsVisible true and no commissioning, the group appears and the
        // button visibility is set to false.
        var restrictionVisible = AllInstallationRestrictionsVisible || OnlyUpdatesWithPartitioningVisible || VersionHandlingSettingsVisible;
        SettingsDialog.ConfigureInstallationRestrictionsVisiblity(restrictionVisible && !IsCommissioning);

        if (restrictionVisible && !IsCommissioning)
        {
            SettingsDialog.InstallationRestrictionSettings.ConfigureButtonVisiblity(OnlyUpdatesWithPartitioningVisible);
        }
    }

    protected bool IsCommissioning { get; }
    protected ISettingsDialog SettingsDialog { get; }

    protected abstract bool BasicInstallationSettingsVisible { get; }
    protected abstract bool AdvancedInstallationSettingsVisible { get; }
    protected abstract bool AllInstallationRestrictionsVisible { get; }
    protected abstract bool OnlyUpdatesWithPartitioningVisible { get; }
    protected abstract bool VersionHandlingSettingsVisible { get; }
    protected abstract bool TargetIdentificationSettingsVisible { get; }

    /// <summary>
    /// Copies the stored settings into the dialog controls, then fills the identification list and
    /// selects the stored identifier.
    /// </summary>
    public void InitializeValue(TransferSettingsWrapper cpuInstallerSettings, SymedorSpecificParameters symedorSpecificSettings)
    {
        SettingsDialog.BasicInstallationSettings.ExecuteExitInit = cpuInstallerSettings.FlagExitInit;
        SettingsDialog.BasicInstallationSettings.KeepPvValues = cpuInstallerSettings.FlagPV;
                
        SettingsDialog.AdvancedInstallationSettings.ConsistentInstallation = cpuInstallerSettings.FlagConsistent;
        SettingsDialog.AdvancedInstallationSettings.ForceReboot = cpuInstallerSettings.FlagReboot;
        // No flag stores this choice; it is true only when neither consistent installation nor
        // reboot is set. For example, FlagConsistent false with FlagReboot true gives false.
        // UpdateSettings never reads it back.
        SettingsDialog.AdvancedInstallationSettings.InstallationDuringTaskOperation =
            !cpuInstallerSettings.FlagConsistent && !cpuInstallerSettings.FlagReboot;
                
        // A null or empty path loads as unchecked. This matches UpdateSettings, which writes null
        // when the box is cleared.
        SettingsDialog.UserDataSettings.CopyUserDirectory = !symedorSpecificSettings.PathToExtendedUserFiles.IsNullOrEmpty();
        SettingsDialog.UserDataSettings.UserDataDirectory = symedorSpecificSettings.PathToExtendedUserFiles;
        SettingsDialog.UserDataSettings.Overwrite = symedorSpecificSettings.OverwriteUserFiles;
                
        SettingsDialog.VersionHandlingSettings.IgnoreVersion = cpuInstallerSettings.IgnoreVersion;
        SettingsDialog.VersionHandlingSettings.OnlyInstallIfHasDifferentVersion = cpuInstallerSettings.AllowDowngrade;
        // This is derived too: IgnoreVersion false with AllowDowngrade false gives true.
        // AllowDowngrade maps to the different-version option.
        SettingsDialog.VersionHandlingSettings.OnlyInstallIfHasHigherVersion =
            !cpuInstallerSettings.IgnoreVersion && !cpuInstallerSettings.AllowDowngrade;
                
        SettingsDialog.InstallationRestrictionSettings.AllowInitialInstallation = cpuInstallerSettings.AllowInitialTransfer;
        // This is true only when neither initial transfer nor partitioning is allowed, and it is
        // not written back.
        SettingsDialog.InstallationRestrictionSettings.OnlyUpdateWithoutDataloss =
            !cpuInstallerSettings.AllowInitialTransfer && !cpuInstallerSettings.AllowPartitioning;
        SettingsDialog.InstallationRestrictionSettings.AllowPartitioning = cpuInstallerSettings.AllowPartitioning;

        InitializeTargetIdentificationValues();

        // Subscribing before selecting makes the initial selection run
        // OnTargetIdentificationChanged, which sets editability. The stored value is assigned
        // afterwards so that the handler's clearing does not wipe it.
        SettingsDialog.TargetIdentificationSettings.TargetIdentificationChanged += OnTargetIdentificationChanged;
        SetTargetIdentification(symedorSpecificSettings);
    }

    /// <summary>
    /// Any change of type discards the typed value. It disables the value box for InstallAlways and
    /// enables it for every other type.
    /// </summary>
    private void OnTargetIdentificationChanged(object sender, TargetIdentificationTypeItem e)
    {
        SettingsDialog.TargetIdentificationSettings.IdentificationValue = "";
        SettingsDialog.TargetIdentificationSettings.SetIdentificationValueEditable(e.InternalValue != InternalIdentifierNames.InstallAlways);
    }

    private void SetTargetIdentification(SymedorSpecificParameters symedorSpecificSettings)
    {
        // Matching ignores case. A null IdentifierName matches nothing, because Equals with null
        // returns false.
        var currentSelectedIdentification = _targetIdentificationTypes
            .FirstOrDefault(item => item.InternalValue.Equals(symedorSpecificSettings.IdentifierName, StringComparison.OrdinalIgnoreCase));

        // An unknown or missing name falls back to the first item, InstallAlways.
        currentSelectedIdentification ??= _targetIdentificationTypes.First();

        SettingsDialog.TargetIdentificationSettings.IdentificationType = currentSelectedIdentification;
        // An empty stored value leaves the box as the selection handler cleared it.
        if (!symedorSpecificSettings.IdentifierValue.IsNullOrEmpty())
        {
            SettingsDialog.TargetIdentificationSettings.IdentificationValue = symedorSpecificSettings.IdentifierValue;
        }
    }

    private void InitializeTargetIdentificationValues()
    {
        _targetIdentificationTypes.Add(new TargetIdentificationTypeItem(ProjectInstallationResources.InstallAlways, InternalIdentifierNames.InstallAlways));
        _targetIdentificationTypes.Add(new TargetIdentificationTypeItem(ProjectInstallationResources.ConfigID, InternalIdentifierNames.ConfigurationId));
        _targetIdentificationTypes.Add(new TargetIdentificationTypeItem(ProjectInstallationResources.HostName, InternalIdentifierNames.Hostname));
        _targetIdentificationTypes.Add(new TargetIdentificationTypeItem(ProjectInstallationResources.MacAddress, InternalIdentifierNames.MacAddress));
        _targetIdentificationTypes.Add(new TargetIdentificationTypeItem(ProjectInstallationResources.StationNumber, InternalIdentifierNames.StationNumber));
        SettingsDialog.TargetIdentificationSettings.InitializeTargetIdentificationTypes(_targetIdentificationTypes);
    }

    public virtual void UpdateSettings(TransferSettingsWrapper cpuInstallerSettings, SymedorSpecificParameters symedorSpecificSettings)
    {
        // When copying is off, OverwriteUserFiles keeps its old value and only the path is
        // cleared.
        if (SettingsDialog.UserDataSettings.CopyUserDirectory)
        {
            symedorSpecificSettings.OverwriteUserFiles = SettingsDialog.UserDataSettings.Overwrite;
            symedorSpecificSettings.PathToExtendedUserFiles = SettingsDialog.UserDataSettings.UserDataDirectory;
        }
        else
        {
            symedorSpecificSettings.PathToExtendedUserFiles = null;
        }

        cpuInstallerSettings.FlagReboot = SettingsDialog.AdvancedInstallationSettings.ForceReboot;
        cpuInstallerSettings.FlagConsistent = SettingsDialog.AdvancedInstallationSettings.ConsistentInstallation;
        
        cpuInstallerSettings.FlagExitInit = SettingsDialog.BasicInstallationSettings.ExecuteExitInit;
        cpuInstallerSettings.FlagPV = SettingsDialog.BasicInstallationSettings.KeepPvValues;
        
        cpuInstallerSettings.AllowPartitioning= SettingsDialog.InstallationRestrictionSettings.AllowPartitioning;
        cpuInstallerSettings.AllowInitialTransfer = SettingsDialog.InstallationRestrictionSettings.AllowInitialInstallation;
        
        cpuInstallerSettings.IgnoreVersion = SettingsDialog.VersionHandlingSettings.IgnoreVersion;
        // OnlyInstallIfHasHigherVersion is not stored; it is implied when both IgnoreVersion and
        // AllowDowngrade end up false.
        cpuInstallerSettings.AllowDowngrade =
            SettingsDialog.VersionHandlingSettings.OnlyInstallIfHasDifferentVersion;
        // This base implementation always clears the identifier pair, so the identification chosen
        // in the dialog is not saved here.
        symedorSpecificSettings.IdentifierName = null;
        symedorSpecificSettings.IdentifierValue = null;
    }
}
