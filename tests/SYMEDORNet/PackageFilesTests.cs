/*
 * Tests building a file list for a package and copying it. The installation tree is created under
 * the current directory, with the same file names in Bin, Install and the package folder, to check
 * which copy the list keeps.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public class PackageFilesTests
{
    [Fact]
    public void FileListPrefersTheBinFolderThenThePackageThenInstallAndCopiesThem()
    {
        using (var installation = new TempFolder(Environment.CurrentDirectory))
        using (var destination = new TempFolder())
        {
            installation.Write("Bin/common.dll", "bin");
            installation.Write("Bin/PviMan.dll");
            installation.Write("Install/install.txt");
            installation.Write("Install/readme.txt", "install");
            // The package path is relative: the temporary folder's name joined with
            // Packages/P1/Bin.
            var package = Path.Combine(Path.GetFileName(installation.Path), "Packages/P1/Bin");
            installation.Write("Packages/P1/Bin/common.dll", "package");
            installation.Write("Packages/P1/Bin/readme.txt", "package");
            installation.Write("Packages/P1/Bin/project.zip");

            var entries = new SYMEDORNet_InitFileList(package).Execute();

            var root = Path.GetFileName(installation.Path) + "/";
            // The last two entries are extra files added after the package's own. The rest are
            // trimmed to paths relative to the installation folder for comparison.
            var files = entries.Take(entries.Count - 2).Select(e => e.SourcePath.Substring(e.SourcePath.IndexOf(root) + root.Length));
            Assert.Equal(new[] { "Bin/PviMan.dll", "Bin/common.dll", "Install/install.txt", "Packages/P1/Bin/project.zip", "Packages/P1/Bin/readme.txt" },
                files.OrderBy(f => f, StringComparer.Ordinal));
            // common.dll exists in Bin and in the package, and the Bin copy wins. readme.txt
            // exists in Install and in the package, and the package copy wins.
            Assert.Equal(Path.Combine(installation.Path, "Bin/common.dll"), entries.Single(e => e.SourcePath.EndsWith("common.dll")).SourcePath);
            Assert.Equal(new[] { "Pvi6Com.dll", "Pvi6Log.dll" }, entries.Skip(entries.Count - 2).Select(e => Path.GetFileName(e.SourcePath)));

            // The system folder is empty under Mono, so only the package's own files can be copied here.
            var copy = new SYMEDORNet_CopyPackageFiles(entries.Take(entries.Count - 2).ToList());
            Assert.True(copy.Execute(destination.Path));
            Assert.Equal("bin", File.ReadAllText(Path.Combine(destination.Path, "common.dll")));
            Assert.Equal("package", File.ReadAllText(Path.Combine(destination.Path, "readme.txt")));
            // Files land flat in the destination under their own names, five in all.
            Assert.Equal(5, Directory.GetFiles(destination.Path).Length);
        }
    }
}
