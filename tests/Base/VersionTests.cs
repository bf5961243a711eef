/*
 * xUnit tests of the version types. They cover parsing, ordering and range checks of BaseVersion,
 * and both the letter and the numeric scheme of ARVersion. They also cover how ARVersion reads
 * version folders and Config.xml from a temporary system folder, ModuleVersion's three-part
 * parsing, and which BaseOutputData counts as an error.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VALVINOR.AS.Base;
using Xunit;

public class VersionTests
{
    [Fact]
    public void BaseVersionParsesComparesAndChecksRanges()
    {
        // Text after the version, such as the part in parentheses, is dropped.
        var version = new BaseVersion("8.0.0.20 (A5.0.2)");
        Assert.Equal("8.0.0.20", version.ToString());
        // Missing parts count as zero, so "8" equals 8.0.
        Assert.Equal(new BaseVersion(8, 0), new BaseVersion("8"));
        // Parts compare as numbers, so 10 ranks above 9.
        Assert.True(new BaseVersion("1.10") > new BaseVersion("1.9"));
        Assert.True(new BaseVersion("1.2") == new BaseVersion("1.2.0.0"));

        var sorted = new List<BaseVersion> { new BaseVersion("2.1"), new BaseVersion("1.5.3"), BaseVersion.Empty };
        sorted.Sort();
        // The empty version prints as "n.d" and sorts first.
        Assert.Equal(new[] { "n.d", "1.5.3", "2.1" }, sorted.Select(v => v.ToString()));

        var range = new VersionRange { FromVersion = new BaseVersion("1.0"), ToVersion = new BaseVersion("3.0") };
        Assert.True(new BaseVersion("2.0").IsInRange(range));
        // 3.0.1 lies above ToVersion 3.0, and 0.9 below FromVersion 1.0.
        Assert.False(new BaseVersion("3.0.1").IsInRange(range));
        Assert.False(new BaseVersion("0.9").IsInRange(range));
        // With no ToVersion, the upper end is open.
        Assert.True(new BaseVersion("9.0").IsInRange(new VersionRange { FromVersion = new BaseVersion("1.0") }));

        // The operators rank an undefined version lowest, as CompareTo does.
        Assert.True(new BaseVersion("1.0") > BaseVersion.Empty);
        Assert.False(BaseVersion.Empty > new BaseVersion("1.0"));
        Assert.True(BaseVersion.Empty < new BaseVersion("1.0"));
        Assert.False(new BaseVersion("1.0") < BaseVersion.Empty);
    }

    [Fact]
    public void BaseVersionTryParseFallsBackToRuntimeVersionsAndReportsBadInput()
    {
        BaseVersion result;
        IOutputData errorInfo;
        // "E3.10" is no plain numeric version, yet parsing succeeds in the runtime form and keeps
        // that text.
        Assert.True(BaseVersion.TryParse("E3.10", out result, out errorInfo));
        Assert.Equal("E3.10", result.ToString());

        Assert.False(BaseVersion.TryParse("x.y.z", out result, out errorInfo));
        // On failure the result is the shared Empty instance.
        Assert.Same(BaseVersion.Empty, result);
        Assert.Contains("x.y.z", errorInfo.Message);
        Assert.True(BaseOutputData.IsError(errorInfo));
    }

    [Fact]
    public void ARVersionReadsTheOldLetterSchemeAndTheNewNumericOne()
    {
        var old = new ARVersion("E3.10");
        Assert.Equal("E3.10", old.ToString());
        // The folder name is the letter followed by a two-digit major and a two-digit minor.
        Assert.Equal("E0310", old.DirectoryName);
        Assert.True(old.IsDiscontinued);
        // A leading zero in the major does not change equality.
        Assert.Equal(new ARVersion("E03.10"), old);
        // The letter counts from A as 0, so E gives patch 4, which matches "4.10.0" reading back
        // as A4.10 below.
        Assert.Equal(4, old.Patch);

        var numeric = new ARVersion("6.1.2");
        Assert.Equal("6.1.2", numeric.ToString());
        Assert.Equal("6.1.2", numeric.DirectoryName);
        Assert.False(numeric.IsDiscontinued);
        // Any new-scheme version ranks above an old one.
        Assert.True(numeric > old);
        Assert.False(ARVersion.Empty.IsDiscontinued);
    }

    [Fact]
    public void ARVersionTryParseNamesTheRejectedInput()
    {
        ARVersion result;
        IOutputData errorInfo;
        Assert.False(ARVersion.TryParse("E3.1x", out result, out errorInfo));
        Assert.Same(ARVersion.Empty, result);
        Assert.Equal("'E3.1x' is not a valid Automation Runtime version.", errorInfo.Message);
        Assert.Equal(Severity.Error, errorInfo.Severity);

        // A numeric version in the old range must name a patch letter.
        Assert.False(ARVersion.TryParse("4.10.26", out result));
        Assert.True(ARVersion.TryParse("4.10.0", out result));
        Assert.Equal("A4.10", result.ToString());
        // Two numeric parts above the old range read as a new-scheme version.
        Assert.True(ARVersion.TryParse("12.30", out result));
        Assert.Equal("12.30.0", result.ToString());
        // An old-scheme string with major 0 is no runtime version to TryParse.
        Assert.False(ARVersion.TryParse("B0.00", out result, out errorInfo));
        Assert.Contains("B0.00", errorInfo.Message);
        // A null input is accepted and leaves no error info.
        Assert.True(ARVersion.TryParse(null, out result, out errorInfo));
        Assert.Null(errorInfo);
    }

    [Fact]
    public void GetARVersionsReadsVersionFoldersSkipsOthersAndSorts()
    {
        using (var folder = new TempFolder())
        {
            // D0450 reads back as D4.50; Temp, ab and B0000 (major 0) are not runtime versions and
            // are skipped.
            foreach (var name in new[] { "6.1.2", "D0450", "E3.10", "Temp", "ab", "B0000" })
            {
                Directory.CreateDirectory(Path.Combine(folder.Path, name));
            }

            var versions = ARVersion.GetARVersions(new DirectoryInfo(folder.Path));

            Assert.Equal(new[] { "E3.10", "D4.50", "6.1.2" }, versions.Select(v => v.ToString()));
            // A missing directory yields an empty list, not an exception.
            Assert.Empty(ARVersion.GetARVersions(new DirectoryInfo(Path.Combine(folder.Path, "missing"))));
        }
    }

    [Fact]
    public void IsValidChecksTheStudioRangeAndTheRuntimeFile()
    {
        using (var folder = new TempFolder())
        {
            var system = new DirectoryInfo(folder.Path);
            var version = new ARVersion("E3.10");
            folder.Write("E0310/SG4/Config.xml",
                "<Configuration><AutomationStudio><Dependency FromVersion=\"4.0\" ToVersion=\"4.9\" /></AutomationStudio>" +
                "<Property ID=\"Prototype\" Value=\"true\" /></Configuration>");

            // The studio version is within the dependency range, but no file with the given prefix
            // exists in bin yet.
            Assert.False(version.IsValid(system, new BaseVersion("4.5"), "arsg4_"));
            folder.Write("E0310/SG4/bin/arsg4_E31.s1");
            Assert.True(version.IsValid(system, new BaseVersion("4.5"), "arsg4_"));
            // 5.0 lies above ToVersion 4.9 and 3.9 below FromVersion 4.0, while 4.0 itself is
            // accepted.
            Assert.False(version.IsValid(system, new BaseVersion("5.0"), "arsg4_"));
            Assert.False(version.IsValid(system, new BaseVersion("3.9"), null));
            Assert.True(version.IsValid(system, new BaseVersion("4.0"), null));

            // The Prototype property comes from the version's Config.xml, and D4.50 has no config,
            // so it is no prototype.
            Assert.True(version.IsPrototype(system));
            Assert.False(new ARVersion("D4.50").IsPrototype(system));
        }
    }

    [Fact]
    public void ModuleVersionParsesThreePartsAndRejectsFour()
    {
        // A trailing dot leaves the patch at 0, and "n.d" prints as an empty string.
        Assert.Equal("1.2.0", new ModuleVersion("1.2.").ToString());
        Assert.Equal(string.Empty, new ModuleVersion("n.d").ToString());

        ModuleVersion result;
        IOutputData errorInfo;
        Assert.True(ModuleVersion.TryParse("3", ModuleVersionFormat.MajorMinorPatchBuild, out result, out errorInfo));
        Assert.Equal(new ModuleVersion(3, 0, 0), result);
        Assert.Null(errorInfo);

        // Four parts are rejected even with the MajorMinorPatchBuild format.
        Assert.False(ModuleVersion.TryParse("1.2.3.4", ModuleVersionFormat.MajorMinorPatchBuild, out result, out errorInfo));
        Assert.Contains("'1.2.3.4' is not a valid module version", errorInfo.Message);
        Assert.False(ModuleVersion.TryParse("a.b"));
    }

    [Fact]
    public void OutputDataNeedsAMessageAndOnlyErrorsAreErrors()
    {
        // An empty message throws, and a null output counts as no error.
        Assert.Throws<System.ArgumentNullException>(() => new BaseOutputData("", Severity.Error));
        Assert.True(BaseOutputData.IsError(new BaseOutputData("broken", Severity.Fatal)));
        Assert.False(BaseOutputData.IsError(new BaseOutputData("look", Severity.Warning)));
        Assert.False(BaseOutputData.IsError(null));
    }
}
