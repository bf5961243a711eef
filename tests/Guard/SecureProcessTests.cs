/*
 * Tests SecureProcess, which starts programs only from below the install folder or when they are
 * trusted. Copies of /bin/true serve as a harmless executable that exits with 0. Files are placed
 * inside and outside that folder, and the test expects a PolicyException whenever a start is
 * refused.
 */
using System.Diagnostics;
using System.IO;
using System.Security.Policy;
using VALVINOR.AS.Base.Guard;
using Xunit;

public class SecureProcessTests
{
    /// <summary>
    /// Two directory levels up from the assembly's location; this is the folder that counts as
    /// secure.
    /// </summary>
    private static readonly string InstallFolder = Path.GetDirectoryName(Path.GetDirectoryName(typeof(SecureProcess).Assembly.Location));

    [Fact]
    public void OnlyFilesBelowTheInstallFolderStart()
    {
        ISecureProcess secureProcess = new SecureProcess();
        using (var inside = new TempFolder(InstallFolder))
        using (var outside = new TempFolder())
        {
            var insideFile = Path.Combine(inside.Path, "true");
            var outsideFile = Path.Combine(outside.Path, "true");
            File.Copy("/bin/true", insideFile);
            File.Copy("/bin/true", outsideFile);

            Assert.True(secureProcess.IsFileInSecureFolder(insideFile));
            Assert.False(secureProcess.IsFileInSecureFolder(outsideFile));
            // A sibling path that only shares the folder name as a text prefix is expected not to
            // count as inside.
            Assert.False(secureProcess.IsFileInSecureFolder(InstallFolder + "Other/true"));

            using (var process = secureProcess.StartExecutableFromSecureFolder(new ProcessStartInfo(insideFile) { UseShellExecute = false }))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }

            Assert.Throws<PolicyException>(() => secureProcess.StartExecutableFromSecureFolder(new ProcessStartInfo(outsideFile)));
        }
    }

    [Fact]
    public void UnsignedFilesAreNotTrustedAndDoNotStart()
    {
        ISecureProcess secureProcess = new SecureProcess();
        using (var folder = new TempFolder())
        {
            var file = Path.Combine(folder.Path, "true");
            File.Copy("/bin/true", file);

            Assert.False(secureProcess.IsFileTrusted(file));
            // Asking to prompt on unsigned files still gives false here.
            Assert.False(secureProcess.IsFileTrusted(file, promptOnUnsignedFile: true));
            Assert.Throws<PolicyException>(() => secureProcess.StartTrustedExecutable(new ProcessStartInfo(file)));
            Assert.Throws<PolicyException>(() => secureProcess.StartTrustedExecutable(new ProcessStartInfo(file), true));
            // A missing file is expected to throw FileNotFoundException rather than return false.
            Assert.Throws<FileNotFoundException>(() => secureProcess.IsFileTrusted(Path.Combine(folder.Path, "missing")));
        }
    }
}
