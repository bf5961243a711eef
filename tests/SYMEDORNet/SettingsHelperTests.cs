/*
 * Checks how CreateTransferSettingsWrapper turns one settings struct, passed by address (hence
 * unsafe), into a wrapper of flags, depending on its boolean argument. With false, the struct's
 * mode and options carry through and the extra permissions stay off. With true, the consistent and
 * PV flags are off and the initial-transfer, downgrade, version, exit-init and complete-module
 * flags are on. The same struct is then changed in place to cover the other transfer modes.
 */
using Xunit;

public class SettingsHelperTests
{
    [Fact]
    public unsafe void ServiceTakesTheSettingsAndCommissioningForcesItsOwn()
    {
        var settings = new SYMEDORNet_TransferSettings
        {
            transfer_mode = SYMEDORNet_TransferMode.Consistent,
            installation_restriction = SYMEDORNet_InstallationRestriction.AllowPartitioning,
            keep_pv_values = true,
            try_to_boot_in_run_mode = true
        };

        var service = SYMEDORNet_SettingsHelper.CreateTransferSettingsWrapper(&settings, false);
        Assert.True(service.FlagConsistent);
        Assert.True(service.FlagPV);
        Assert.True(service.AllowPartitioning);
        Assert.True(service.TryToBootInRunMode);
        Assert.False(service.AllowInitialTransfer);
        Assert.False(service.AllowDowngrade);
        Assert.False(service.IgnoreVersion);
        Assert.False(service.FlagExitInit);
        Assert.False(service.CreateCompleteUpdateModule);

        // The struct still says Consistent with keep_pv_values set, yet with true both flags come
        // back false, so those inputs are overridden rather than carried through.
        var commissioning = SYMEDORNet_SettingsHelper.CreateTransferSettingsWrapper(&settings, true);
        Assert.False(commissioning.FlagConsistent);
        Assert.False(commissioning.FlagPV);
        Assert.True(commissioning.AllowInitialTransfer);
        Assert.True(commissioning.AllowDowngrade);
        Assert.True(commissioning.IgnoreVersion);
        Assert.True(commissioning.FlagExitInit);
        Assert.True(commissioning.CreateCompleteUpdateModule);

        // Reboot sets FlagReboot only with false. ChangeInRun and InitialTransfer are checked only
        // with true, mapping to FlagCIR and FlagInitialTransfer.
        settings.transfer_mode = SYMEDORNet_TransferMode.Reboot;
        Assert.True(SYMEDORNet_SettingsHelper.CreateTransferSettingsWrapper(&settings, false).FlagReboot);
        Assert.False(SYMEDORNet_SettingsHelper.CreateTransferSettingsWrapper(&settings, true).FlagReboot);
        settings.transfer_mode = SYMEDORNet_TransferMode.ChangeInRun;
        Assert.True(SYMEDORNet_SettingsHelper.CreateTransferSettingsWrapper(&settings, true).FlagCIR);
        settings.transfer_mode = SYMEDORNet_TransferMode.InitialTransfer;
        Assert.True(SYMEDORNet_SettingsHelper.CreateTransferSettingsWrapper(&settings, true).FlagInitialTransfer);
    }
}
