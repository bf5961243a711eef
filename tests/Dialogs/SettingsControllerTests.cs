/*
 * Tests the per-type settings controllers against one FakeSettingsDialog that plays every section.
 * ConfigureElementVisibility decides which sections show. InitializeValue copies a
 * TransferSettingsWrapper and SymedorSpecificParameters into the dialog, and UpdateSettings copies
 * the dialog's values back. The round trip is checked by changing the fake's properties between
 * those two calls.
 */
using SYMEDOR.Dialogs.ProjectInstallation.Parameter;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Controller;
using VALVINOR.AS.CPUInstaller;
using Xunit;

public class SettingsControllerTests
{
    [Fact]
    public void SectionsFollowTheInstallationTypeAndCommissioningHidesTheUpdateOnes()
    {
        var commissioning = new FakeSettingsDialog();
        // The second constructor argument is the commissioning flag. In commissioning, only target
        // identification is expected to be visible.
        new NetworkSettingsController(commissioning, true).ConfigureElementVisibility();
        Assert.True(commissioning.TargetIdentificationVisible);
        Assert.False(commissioning.BasicVisible);
        Assert.False(commissioning.AdvancedVisible);
        Assert.False(commissioning.RestrictionsVisible);

        var network = new FakeSettingsDialog();
        new NetworkSettingsController(network, false).ConfigureElementVisibility();
        Assert.True(network.BasicVisible);
        Assert.True(network.RestrictionsVisible);
        // Network shows every restriction checkbox, while USB limits the section to the
        // partitioning one. CompactFlash never calls that method, so its field stays null.
        Assert.False(network.OnlyPartitioningCheckbox);

        var usb = new FakeSettingsDialog();
        new UsbSettingsController(usb, false).ConfigureElementVisibility();
        Assert.False(usb.TargetIdentificationVisible);
        Assert.True(usb.OnlyPartitioningCheckbox);

        var compactFlash = new FakeSettingsDialog();
        new CompactFlashSettingsController(compactFlash, false).ConfigureElementVisibility();
        Assert.False(compactFlash.RestrictionsVisible);
        Assert.Null(compactFlash.OnlyPartitioningCheckbox);
    }

    [Fact]
    public void ValuesGoIntoTheDialogAndComeBackIntoTheSettings()
    {
        var settings = new TransferSettingsWrapper
        {
            FlagExitInit = true, FlagConsistent = true, AllowDowngrade = true, AllowPartitioning = true
        };
        var parameters = new SymedorSpecificParameters
        {
            PathToExtendedUserFiles = "/data/user", OverwriteUserFiles = true, IdentifierName = "Host=", IdentifierValue = "plc1"
        };
        var dialog = new FakeSettingsDialog();
        var controller = new UsbSettingsController(dialog, false);

        controller.InitializeValue(settings, parameters);

        Assert.True(dialog.ExecuteExitInit);
        Assert.True(dialog.ConsistentInstallation);
        Assert.False(dialog.InstallationDuringTaskOperation);
        Assert.True(dialog.CopyUserDirectory);
        // AllowDowngrade set to true is expected to show as "only if different version", not "only
        // if higher".
        Assert.True(dialog.OnlyInstallIfHasDifferentVersion);
        Assert.False(dialog.OnlyInstallIfHasHigherVersion);
        Assert.False(dialog.OnlyUpdateWithoutDataloss);
        // Five identification types are offered, and the stored "Host=" is found by its internal
        // value.
        Assert.Equal(5, dialog.IdentificationTypes.Count);
        Assert.Equal("Host=", dialog.IdentificationType.InternalValue);
        Assert.Equal("plc1", dialog.IdentificationValue);

        dialog.KeepPvValues = true;
        dialog.ConsistentInstallation = false;
        dialog.ForceReboot = true;
        dialog.CopyUserDirectory = false;
        dialog.IgnoreVersion = true;
        dialog.AllowInitialInstallation = true;
        // OK is expected to close the dialog with true. UpdateSettings is then called on its own
        // to copy the values back.
        dialog.ClickOk();
        controller.UpdateSettings(settings, parameters);

        Assert.True(dialog.Result);
        Assert.True(settings.FlagPV);
        Assert.True(settings.FlagReboot);
        Assert.False(settings.FlagConsistent);
        Assert.True(settings.IgnoreVersion);
        Assert.True(settings.AllowInitialTransfer);
        // With CopyUserDirectory off, the user path is cleared to null while OverwriteUserFiles
        // keeps its earlier true. The USB controller also clears IdentifierName, unlike the
        // network controller tested below.
        Assert.Null(parameters.PathToExtendedUserFiles);
        Assert.True(parameters.OverwriteUserFiles);
        Assert.Null(parameters.IdentifierName);
    }

    [Fact]
    public void NetworkSettingsKeepTheTargetIdentification()
    {
        var parameters = new SymedorSpecificParameters { IdentifierName = "Mac=", IdentifierValue = "00-11-22-33-44-55" };
        var dialog = new FakeSettingsDialog();
        var controller = new NetworkSettingsController(dialog, false);
        controller.InitializeValue(new TransferSettingsWrapper(), parameters);

        controller.UpdateSettings(new TransferSettingsWrapper(), parameters);
        Assert.Equal("Mac=", parameters.IdentifierName);
        Assert.Equal("00-11-22-33-44-55", parameters.IdentifierValue);

        // Picking the first type raises TargetIdentificationChanged, and the controller is
        // expected to clear the value and lock its editing.
        dialog.IdentificationType = dialog.IdentificationTypes[0];
        Assert.Equal("", dialog.IdentificationValue);
        Assert.False(dialog.IdentificationValueEditable);
        controller.UpdateSettings(new TransferSettingsWrapper(), parameters);
        // That first type is stored under the name "Default".
        Assert.Equal("Default", parameters.IdentifierName);
    }
}
