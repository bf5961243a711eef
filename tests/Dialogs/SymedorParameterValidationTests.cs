/*
 * Tests SymedorParameterValidation, which checks a parameter set and returns a state with a pass
 * flag and an error message. Each case builds parameters that break one rule. Most cases set a
 * ConfigurationId so that the package rule does not apply.
 */
using SYMEDOR.Dialogs.ProjectInstallation.Parameter;
using SYMEDOR.Dialogs.ProjectInstallation.Validation;
using Xunit;

public class SymedorParameterValidationTests
{
    /// <summary>
    /// Besides returning the message, the helper asserts that a state passes exactly when it has no
    /// message, so every case checks that pairing too.
    /// </summary>
    private static string Validate(SymedorSpecificParameters parameters, bool targetIsLocalDirectory = false)
    {
        var state = new SymedorParameterValidation(parameters, targetIsLocalDirectory).Validate();
        Assert.Equal(state.ErrorMessage == null, state.Passed);
        return state.ErrorMessage;
    }

    [Fact]
    public void APackageIsNeededUnlessAConfigurationIsOpen()
    {
        Assert.Equal("No offline update package selected", Validate(new SymedorSpecificParameters()));
        Assert.Equal("Offline update package does not exist", Validate(new SymedorSpecificParameters { SymedorPackage = "missing/update.zip" }));
        // A ConfigurationId alone passes with no package at all.
        Assert.Null(Validate(new SymedorSpecificParameters { ConfigurationId = "C42" }));
    }

    [Fact]
    public void AUserFolderMustExist()
    {
        Assert.Equal("User data directory does not exist",
            Validate(new SymedorSpecificParameters { ConfigurationId = "C42", PathToExtendedUserFiles = "missing-user-folder" }));
        // A path starting with "./" is expected to pass without existing on this machine.
        Assert.Null(Validate(new SymedorSpecificParameters { ConfigurationId = "C42", PathToExtendedUserFiles = "./on-target" }));
    }

    [Fact]
    public void TargetIdentificationNeedsAValidValue()
    {
        var parameters = new SymedorSpecificParameters { ConfigurationId = "C42", IdentifierName = "Host=" };
        Assert.Equal("No target device specified", Validate(parameters));

        parameters.IdentifierName = "Mac=";
        parameters.IdentifierValue = "00:11:22:33:44:55";
        // Colon-separated pairs fail, while dash-separated pairs pass in either letter case.
        Assert.Equal("MAC address must have 6 hex pairs", Validate(parameters));
        parameters.IdentifierValue = "00-1a-2B-33-44-55";
        Assert.Null(Validate(parameters));

        parameters.IdentifierName = "Stationnumber=";
        parameters.IdentifierValue = "256";
        // The test expects 256 to fail and 255 to pass.
        Assert.Equal("Station number must be an integer between 1 and 99", Validate(parameters));
        parameters.IdentifierValue = "255";
        Assert.Null(Validate(parameters));

        Assert.Null(Validate(new SymedorSpecificParameters { ConfigurationId = "C42", IdentifierName = "Default" }));
    }

    [Fact]
    public void ALocalDirectoryTargetNeedsADirectory()
    {
        Assert.Equal("No path for copying directory content was specified",
            Validate(new SymedorSpecificParameters { ConfigurationId = "C42" }, true));
        Assert.Null(Validate(new SymedorSpecificParameters { ConfigurationId = "C42", LocalDirectoryTarget = "/media/target" }, true));
    }
}
