/*
 * Builds a TransferSettingsWrapper for the CPU installer from a native SYMEDORNet_TransferSettings
 * record. When is_commissioning is set it overrides the record, forcing the permissive options on
 * and the consistent, PV-keeping and reboot options off. The pointer is dereferenced without a
 * check, so it must point to a valid record.
 */
using VALVINOR.AS.CPUInstaller;

/// <summary>
/// This class provides supporting functions for the SYMEDORNet_Settings class.
/// </summary>
internal class SYMEDORNet_SettingsHelper
{
    /// <summary>
    /// This functions creates the TransferSettingsWrapper.
    /// </summary>
    /// <param name="symedor_net_transfer_settings">the settings that wrap the transfer settings for SYMEDORNet</param>
	/// <param name="is_commissioning">flag indicating whether the transfer dialog is for commissioning 
	/// or service operation</param>
    public static unsafe TransferSettingsWrapper CreateTransferSettingsWrapper(
		SYMEDORNet_TransferSettings* symedor_net_transfer_settings,
		bool is_commissioning)
    {
        TransferSettingsWrapper transfer_settings = new TransferSettingsWrapper();

        // Commissioning forces each of these options true, whatever the record says. For example,
        // allow_downgrade false with is_commissioning true still gives AllowDowngrade true.
        transfer_settings.AllowDowngrade = symedor_net_transfer_settings->allow_downgrade || is_commissioning;
        transfer_settings.IgnoreVersion = symedor_net_transfer_settings->ignore_version || is_commissioning;
        // Every mode flag is compared against the one transfer_mode value, so at most one of
        // Consistent, CIR, Reboot and InitialTransfer is set. Commissioning clears Consistent and
        // Reboot, but CIR and InitialTransfer still follow the mode.
        transfer_settings.FlagConsistent =
            symedor_net_transfer_settings->transfer_mode == SYMEDORNet_TransferMode.Consistent && !is_commissioning;
        transfer_settings.FlagCIR = symedor_net_transfer_settings->transfer_mode == SYMEDORNet_TransferMode.ChangeInRun;
        // installation_restriction holds one value, so outside commissioning at most one of
        // AllowInitialTransfer and AllowPartitioning is true. Commissioning sets both.
        transfer_settings.AllowInitialTransfer =
            symedor_net_transfer_settings->installation_restriction == SYMEDORNet_InstallationRestriction.AllowInitialTransfer
            || is_commissioning;
        transfer_settings.CreateCompleteUpdateModule =
            symedor_net_transfer_settings->create_complete_update_module || is_commissioning;
        transfer_settings.AllowPartitioning =
            symedor_net_transfer_settings->installation_restriction == SYMEDORNet_InstallationRestriction.AllowPartitioning
            || is_commissioning;
        transfer_settings.FlagExitInit = symedor_net_transfer_settings->execute_exit_init || is_commissioning;
        // Process variable values are kept only outside commissioning.
        transfer_settings.FlagPV = symedor_net_transfer_settings->keep_pv_values && !is_commissioning;
        transfer_settings.TryToBootInRunMode = symedor_net_transfer_settings->try_to_boot_in_run_mode;
        transfer_settings.IgnoreVersion = symedor_net_transfer_settings->ignore_version || is_commissioning;
        transfer_settings.FlagReboot =
            symedor_net_transfer_settings->transfer_mode == SYMEDORNet_TransferMode.Reboot && !is_commissioning;
        transfer_settings.FlagInitialTransfer =
            symedor_net_transfer_settings->transfer_mode == SYMEDORNet_TransferMode.InitialTransfer;

        return transfer_settings;
    }
}
