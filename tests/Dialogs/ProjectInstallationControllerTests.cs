/*
 * Tests ProjectInstallationController by building it around a fake dialog, then checking what it
 * writes into the dialog and back into SymedorSpecificParameters. The controller is never kept in
 * a variable. The tests reach it only through the handlers it attaches to the fake, which ClickOk,
 * ClickCancel and InstallationType assignments trigger. The cases cover filling the dialog on
 * open, validation on OK, and how a type change moves the chosen destination.
 */
using System.Linq;
using SYMEDOR.Dialogs.ProjectInstallation;
using SYMEDOR.Dialogs.ProjectInstallation.Parameter;
using VALVINOR.AS.CPUInstaller;
using Xunit;

public class ProjectInstallationControllerTests
{
    /// <summary>
    /// Constructing the controller is enough to fill the dialog. The boolean picks commissioning
    /// over update, which changes the title and the list of types.
    /// </summary>
    private static FakeProjectInstallationDialog Open(SymedorSpecificParameters parameters, bool isCommissioning)
    {
        var dialog = new FakeProjectInstallationDialog();
        new ProjectInstallationController(new TransferSettingsWrapper(), parameters, dialog, isCommissioning);
        return dialog;
    }

    private static void Select(FakeProjectInstallationDialog dialog, string internalValue)
    {
        // Single throws if the type is missing or listed twice. The assignment raises
        // InstallationTypeChanged through the fake.
        dialog.InstallationType = dialog.InstallationTypes.Single(t => t.InternalValue == internalValue);
    }

    [Fact]
    public void OpeningFillsTheDialogFromTheStoredValues()
    {
        var commissioning = Open(new SymedorSpecificParameters
        {
            SymedorPackage = "update.zip", InstallationType = "network", LocalDirectoryTarget = "/media/target", ConfigurationId = "C42"
        }, true);

        Assert.Equal("Offline Commissioning", commissioning.Title);
        // Commissioning offers these five types in this order. The test also expects the lowercase
        // stored "network" to select Network.
        Assert.Equal(new[] { "UsbStick", "CompactFlash", "ArProject", "Network", "ARSim" }, commissioning.InstallationTypes.Select(t => t.InternalValue));
        Assert.Equal("Network", commissioning.InstallationType.InternalValue);
        Assert.Equal("update.zip", commissioning.PathToSymedorPackage);
        Assert.True(commissioning.InstallInDirectory);
        Assert.Equal("/media/target", commissioning.LocalDirectory);
        Assert.False(commissioning.PackageSelectionVisible);
        Assert.Equal("C42", commissioning.ShownConfigurationId);
        Assert.False(commissioning.OptionsVisible);

        var update = Open(new SymedorSpecificParameters { InstallationType = "ARSim", DiskToInstall = 2 }, false);

        Assert.Equal("Offline Update", update.Title);
        Assert.Equal(4, update.InstallationTypes.Count);
        // The stored ARSim is not what opens: the test expects UsbStick, the first of the four
        // update types.
        Assert.Equal("UsbStick", update.InstallationType.InternalValue);
        Assert.True(update.InstallOnStorage);
        // The stored integer 2 comes back as the text "2" shown in the dialog.
        Assert.Equal("2", update.DiskToInstall);
        Assert.True(update.PackageSelectionVisible);

        // 0 is stored for the disk chosen from the dialog, and opens with that choice again.
        var fromDialog = Open(new SymedorSpecificParameters { DiskToInstall = 0 }, false);
        Assert.True(fromDialog.InstallOnStorage);
        Assert.True(fromDialog.SetDiskSelectDialog);
        Assert.False(fromDialog.SetFixDisk);
    }

    [Fact]
    public void OkStoresTheValuesAndClosesOnlyWhenValid()
    {
        using (var folder = new TempFolder())
        {
            var parameters = new SymedorSpecificParameters { LocalDirectoryTarget = "/media/old" };
            var dialog = Open(parameters, true);
            // An empty package path makes the first OK fail validation.
            dialog.PathToSymedorPackage = "";
            Select(dialog, "ARSim");
            dialog.StartArSimAfterInstall = true;
            dialog.SetDisk = true;
            dialog.DiskToInstall = "3";

            dialog.ClickOk();

            Assert.Equal("No offline update package selected", dialog.ErrorMessage);
            Assert.Null(dialog.Result);
            // The failed OK still wrote the type into the parameters, so the values are stored
            // before validation and kept when it fails.
            Assert.Equal("ARSim", parameters.InstallationType);

            dialog.PathToSymedorPackage = folder.Write("update.zip");
            // With the package now present, an empty disk number is rejected with the range
            // message.
            dialog.DiskToInstall = "";
            dialog.ClickOk();

            Assert.Equal("Disk number must be an integer between 1 and 99", dialog.ErrorMessage);
            Assert.Null(dialog.Result);

            dialog.DiskToInstall = "3";
            dialog.ClickOk();

            Assert.True(dialog.Result);
            Assert.Equal(3, parameters.DiskToInstall);
            // Choosing the storage destination clears the stored local directory to an empty
            // string.
            Assert.Equal("", parameters.LocalDirectoryTarget);
            Assert.True(parameters.StartArSimAfterInstall);

            dialog.ClickCancel();
            Assert.False(dialog.Result);
        }
    }

    [Fact]
    public void ChangingTheTypeMovesADestinationItDoesNotAllow()
    {
        var dialog = Open(new SymedorSpecificParameters { InstallationType = "UsbStick" }, true);
        Assert.True(dialog.InstallOnStorage);

        // ArProject moves the destination to the directory, and CompactFlash then moves it back to
        // storage.
        Select(dialog, "ArProject");
        Assert.True(dialog.InstallInDirectory);

        Select(dialog, "CompactFlash");
        Assert.True(dialog.InstallOnStorage);
        Assert.False(dialog.OptionsVisible);

        // ARSim also forces the directory destination and shows the options that CompactFlash hid.
        Select(dialog, "ARSim");
        Assert.True(dialog.InstallInDirectory);
        Assert.True(dialog.OptionsVisible);
    }
}
