/*
 * Reads XML transfer configurations through two parallel pairs of types, the Full and Custom
 * variants of both TransferConfig and TransferConfigReader, and requires each pair to give the
 * same actions. Each test writes XML into a temporary folder that also serves as the working
 * directory. It sets FileName and WorkingDirectory, then calls Validate and then Read, and takes
 * ListOfActions. Each action then runs against a ProjectPropertiesWrapper and a fresh
 * ProjectInformationWrapper. The "|"-joined strings that the information wrapper records are
 * compared with the expected ones. Schema failures, missing files and folder staging through
 * AddUserFolder are checked as well.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SYMEDOR.Net;
using VALVINOR.AS.CPUInstaller;
using Xunit;

public class TransferConfigTests
{
    /// <summary>
    /// One element of each of the four kinds a full configuration accepts; relative source paths
    /// are expected to resolve against the working directory.
    /// </summary>
    private const string FullConfig =
        "<TransferConfig>" +
        "<CopyFile class=\"User\" sourcePath=\"Files/a.txt\" targetPath=\"data\" projectDependent=\"true\" overwrite=\"false\" />" +
        "<InstallModule sourcePath=\"Modules/app.br\" targetMemory=\"USERROM\" overwrite=\"true\" />" +
        "<CreateDirectory class=\"User\" targetPath=\"logs\" projectDependent=\"false\" />" +
        "<InstallAR sourcePath=\"AR/E3.10\" />" +
        "</TransferConfig>";

    /// <summary>
    /// Six elements under a different root element; the recorded order checked below is the exact
    /// reverse of this document order.
    /// </summary>
    private const string CustomConfig =
        "<CustomTransferConfig>" +
        "<DeleteFile class=\"User\" targetFileName=\"old.txt\" targetPath=\"data\" />" +
        "<CopyFile class=\"User\" sourcePath=\"Files/a.txt\" targetPath=\"data\" projectDependent=\"false\" overwrite=\"true\" />" +
        "<DeleteDirectory class=\"User\" targetPath=\"tmp\" />" +
        "<CreateDirectory class=\"System\" targetPath=\"logs\" projectDependent=\"true\" />" +
        "<UninstallModule moduleName=\"App::mod1\" />" +
        "<InstallModule sourcePath=\"Modules/app.br\" targetMemory=\"USERROM\" overwrite=\"false\" />" +
        "</CustomTransferConfig>";

    /// <summary>
    /// All actions share one information wrapper so their records come back in execution order;
    /// null is passed where the last test passes additional destination data.
    /// </summary>
    private static List<string> Execute(IEnumerable<SYMEDORNet_ITransferAction> actions, ProjectPropertiesWrapper properties)
    {
        var information = new ProjectInformationWrapper();
        foreach (var action in actions)
        {
            action.Execute(properties, information, null);
        }

        return information.GetTransferActions().RecordedActions;
    }

    /// <summary>
    /// Validate must run before Read, because Validate is what throws for a missing file or a
    /// schema mismatch; the two overloads cover the two unrelated configuration types.
    /// </summary>
    private static List<SYMEDORNet_ITransferAction> ValidateAndRead(SYMEDORNet_TransferConfig config, string fileName, string workingDirectory)
    {
        config.FileName = fileName;
        config.WorkingDirectory = workingDirectory;
        config.Validate();
        config.Read();
        return config.ListOfActions;
    }

    private static List<SYMEDORNet_ITransferAction> ValidateAndRead(SYMEDORNet_TransferConfigReader reader, string fileName, string workingDirectory)
    {
        reader.FileName = fileName;
        reader.WorkingDirectory = workingDirectory;
        reader.Validate();
        reader.Read();
        return reader.ListOfActions;
    }

    [Fact]
    public void BothVersionsReadAndExecuteAFullTransferConfig()
    {
        using (var folder = new TempFolder())
        {
            var file = folder.Write("TransferConfig.xml", FullConfig);
            foreach (var actions in new[]
            {
                ValidateAndRead(new SYMEDORNet_FullTransferConfigReader(), file, folder.Path),
                ValidateAndRead(new SYMEDORNet_FullTransferConfig(), file, folder.Path)
            })
            {
                // The list is not in document order, since InstallAR comes first although it is
                // last in the XML, and both versions must produce this same order.
                Assert.Equal(new[] { "InstallAR", "InstallModule", "CreateDirectory", "CopyFile" },
                    actions.Select(a => a.GetType().Name.Replace("SYMEDORNet_TransferAction_", "")));

                var properties = new ProjectPropertiesWrapper();
                // InstallAR records nothing. CreateDirectory records a trailing True that the XML
                // does not supply. Paths for InstallModule and CopyFile come back combined with
                // the working directory.
                Assert.Equal(new[]
                {
                    "InstallModule|" + Path.Combine(folder.Path, "Modules/app.br") + "|USERROM|True",
                    "CreateDirectory|User|logs|False|True",
                    "CopyFile|" + Path.Combine(folder.Path, "Files/a.txt") + "|User|data|True|False"
                }, Execute(actions, properties));
                // InstallAR's only effect is on the shared properties, which is why they are kept
                // in a variable here.
                Assert.Equal(Path.Combine(folder.Path, "AR/E3.10"), properties.TransferPaths.ArInstallDirectory);
            }
        }
    }

    [Fact]
    public void BothVersionsReadAndExecuteACustomTransferConfig()
    {
        using (var folder = new TempFolder())
        {
            var file = folder.Write("CustomTransferConfig.xml", CustomConfig);
            foreach (var actions in new[]
            {
                ValidateAndRead(new SYMEDORNet_CustomTransferConfigReader(), file, folder.Path),
                ValidateAndRead(new SYMEDORNet_CustomTransferConfig(), file, folder.Path)
            })
            {
                // "App::mod1" is recorded as "mod1|App", so the module name is split at "::" and
                // its parts are reversed.
                Assert.Equal(new[]
                {
                    "InstallModule|" + Path.Combine(folder.Path, "Modules/app.br") + "|USERROM|False",
                    "UninstallModule|mod1|App",
                    "CreateDirectory|System|logs|True|True",
                    "DeleteDirectory|User|tmp",
                    "CopyFile|" + Path.Combine(folder.Path, "Files/a.txt") + "|User|data|False|True",
                    "DeleteFile|old.txt|User|data"
                }, Execute(actions, new ProjectPropertiesWrapper()));
            }
        }
    }

    [Fact]
    public void AMissingFileOrOneTheSchemaRejectsIsReported()
    {
        using (var folder = new TempFolder())
        {
            var missing = Path.Combine(folder.Path, "TransferConfig.xml");
            // The missing-file case uses the config type and the schema case uses the reader type,
            // so the exception types and messages are shared by both.
            var notFound = Assert.Throws<SYMEDORNet_FileNotFoundException>(() => ValidateAndRead(new SYMEDORNet_FullTransferConfig(), missing, folder.Path));
            Assert.Equal("The file \"" + missing + "\" was not found.", notFound.Message);

            // An InstallAR element with no sourcePath fails schema validation, and the message
            // begins with the file path.
            var invalid = folder.Write("Invalid.xml", "<TransferConfig><InstallAR /></TransferConfig>");
            var rejected = Assert.Throws<SYMEDORNet_XMLValidationException>(() => ValidateAndRead(new SYMEDORNet_FullTransferConfigReader(), invalid, folder.Path));
            Assert.StartsWith("The file \"" + invalid + "\" does not match its schema: ", rejected.Message);

            var wrongRoot = folder.Write("Custom.xml", FullConfig);
            // A valid full configuration is rejected by the custom type, so each variant validates
            // against its own root element.
            Assert.Throws<SYMEDORNet_XMLValidationException>(() => ValidateAndRead(new SYMEDORNet_CustomTransferConfig(), wrongRoot, folder.Path));
        }
    }

    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]
    public void AddUserFolderStagesTheFilesAndEmptyFoldersOnce(bool custom, bool overwrite)
    {
        using (var folder = new TempFolder())
        {
            folder.Write("User/a.txt", "a");
            folder.Write("User/sub/b.txt", "b");
            Directory.CreateDirectory(Path.Combine(folder.Path, "User/empty"));
            var config = custom ? (SYMEDORNet_TransferConfig)new SYMEDORNet_CustomTransferConfig() : new SYMEDORNet_FullTransferConfig();
            var actions = ValidateAndRead(config, folder.Write("Config.xml", custom ? CustomConfig : FullConfig), folder.Path);
            // The actions read from the XML are counted so that Skip(read) later isolates those
            // that AddUserFolder appends.
            var read = actions.Count;

            config.AddUserFolder("User", folder.Path, overwrite);
            // A second call with the same folder adds no further actions, which is why exactly
            // three are expected.
            config.AddUserFolder("User", folder.Path, overwrite);

            Assert.Equal("b", File.ReadAllText(Path.Combine(folder.Path, "FilesToTransfer/User/sub/b.txt")));
            Assert.True(File.Exists(Path.Combine(folder.Path, "FilesToTransfer/User/a.txt")));
            var added = Execute(actions.Skip(read), new ProjectPropertiesWrapper());
            // For a file in the folder root, the target path is empty, and for sub/b.txt it is
            // "sub". The source keeps a "./" segment, projectDependent is True, and overwrite
            // follows the argument, as bool.ToString gives "True" or "False". The empty folder
            // becomes a CreateDirectory. The records are sorted because their order is not part of
            // the check.
            Assert.Equal(new[]
            {
                "CopyFile|" + Path.Combine(folder.Path, "./FilesToTransfer/User/a.txt") + "|User||True|" + overwrite,
                "CopyFile|" + Path.Combine(folder.Path, "./FilesToTransfer/User/sub/b.txt") + "|User|sub|True|" + overwrite,
                "CreateDirectory|User|empty|True|True"
            }, added.OrderBy(a => a));

            // A folder name that does not exist under the given directory throws rather than
            // adding nothing.
            Assert.Throws<SYMEDORNet_DirectoryNotFoundException>(() => config.AddUserFolder("Missing", folder.Path, true));
        }
    }

    [Fact]
    public void CopyFileStagesTheFileForAnAdditionalDestination()
    {
        using (var folder = new TempFolder())
        using (var destination = new TempFolder())
        {
            folder.Write("mapp/style.css", "body {}");
            var information = new ProjectInformationWrapper();
            // With a DestinationDirectory, the file is copied there under its relative path, and
            // the recorded source stays relative instead of being combined with the working
            // directory as in the tests above.
            new SYMEDORNet_TransferAction_CopyFile("User", "mapp/style.css", "web", true, true, folder.Path)
                .Execute(new ProjectPropertiesWrapper(), information, new SYMEDORNet_AdditionalTransferActionData { DestinationDirectory = destination.Path });

            Assert.Equal("body {}", File.ReadAllText(Path.Combine(destination.Path, "mapp/style.css")));
            Assert.Equal("CopyFile|mapp/style.css|User|web|True|True", information.GetTransferActions().RecordedActions.Single());
        }
    }
}
