using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using VALVINOR.AS.Base.Properties;

namespace VALVINOR.AS.Base
{
    /// <summary>
    /// Automation Runtime version.
    /// </summary>
    [Serializable]
    public class ARVersion : BaseVersion
    {
        #region Members

        /// <summary>
        /// Highest version still written in the old letter scheme: the build is the letter
        /// index, 0 to 25 for A to Z, so Parse accepts up to 5.99.25 for it. Anything at or below
        /// this is printed and stored as letter+major.minor, anything above as plain numbers.
        /// </summary>
        private static Version _oldFormatMaxVersion = new Version("5.99.26");

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ARVersion"/> class.
        /// </summary>
        /// <param name="version">The version string; older format ('Major.Minor' with Patch as letter, e.g.: E3.10) is supported as well.</param>
        /// <exception cref="System.FormatException">The string argument is undefined ('n.d.') or is invalid for the major, minor, or build component.</exception>
        public ARVersion(string version)
            : base(
            !string.IsNullOrEmpty(version) && version != VersionEmptyString
                ? Parse(version)
                : new Version(0, 0, 0, 0))
        {
            // Parse returns null for an unreadable string, which leaves Version null here; a
            // non-empty string that parses to all zeros is also rejected, so only null, empty or
            // the empty marker yield the empty version.
            if (Version == null || (!string.IsNullOrEmpty(version) && version != VersionEmptyString && IsUndefined))
            {
                throw new FormatException();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ARVersion"/> class.
        /// </summary>
        /// <param name="version">The version structure provides major and minor version information; older format ('Major.Minor' with Patch as letter, e.g.: E3.10) is supported as well.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// One of the following conditions has occurred:
        /// <list type="bullet">
        /// <item><description>The <paramref name="version"/> Major is less than 1 or greater than 9.</description></item>
        /// <item><description>The <paramref name="version"/> Minor is greater than 99.</description></item>
        /// <item><description>The <paramref name="version"/> Build is less than 0 or greater than 25.</description></item>
        /// </list>
        /// </exception>
        public ARVersion(Version version)
            : base(version != null ? new Version(version.Major, version.Minor, version.Build) : new Version(0, 0, 0, 0))
        {
            // Versions above the old-format limit are taken as they are; only old-scheme values
            // are range-checked, because their build must map to a single letter.
            if (version == null || version > _oldFormatMaxVersion)
            {
                return;
            }

            if (version.Major < 1 || version.Major > 9)
            {
                throw new ArgumentOutOfRangeException();
            }

            if (version.Minor > 99)
            {
                throw new ArgumentOutOfRangeException();
            }

            // Build becomes the patch letter via Patch + 'A', so 0..25 maps to A..Z; anything else
            // would print a non-letter.
            if (version.Build < 0 || version.Build > 25)
            {
                throw new ArgumentOutOfRangeException(); 
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ARVersion"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Required for EmptyValuePattern of BaseVersion")]
        private ARVersion()
            : base(new Version(0, 0, 0, 0))
        {
            // Set the version to empty
        }

        #endregion

        #region Public static fields

        /// <summary>
        /// Empty value.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1805:DoNotInitializeUnnecessarily", Justification = "The Pattern requires have a Empty value which is a reference type. The field will not be initialized with zeros because there is a explicit constructor.")]
        public static readonly ARVersion Empty = new ARVersion();

        /// <summary>
        /// The lowest possible value for Automation Runtime.
        /// </summary>
        public static readonly ARVersion MinValue = new ARVersion("B0.00");

        /// <summary>
        /// The highest possible value for Automation Runtime.
        /// </summary>
        public static readonly ARVersion MaxValue = new ARVersion(
            string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", int.MaxValue, int.MaxValue, int.MaxValue));

        #endregion

        #region Public properties

        /// <summary>
        /// Gets a value indicating whether this version is already discontinued.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is discontinued; otherwise, <c>false</c>.
        /// </value>
        public bool IsDiscontinued
        {
            // Every old letter-scheme version up to Z5.99 counts as discontinued; the empty
            // version is excluded so an unset value is not reported as discontinued.
            get { return this != Empty && this <= new ARVersion("Z5.99"); }
        }

        #endregion
        
        #region Internal and private properties

        /// <summary>
        /// Gets the Automation Runtime directory name matching this version.
        /// </summary>
        public string DirectoryName
        {
            // Directory names follow the shorter on-disk form for old versions only; numeric
            // versions use the plain string.
            get
            {
                string directoryName = ToString();
                // Example: E3.10 becomes E03.10 after the insert and E0310 after dropping the dot.
                if (Version <= _oldFormatMaxVersion)
                {
                    // old versions get a leading 0 and no separator
                    // E3.10 => E0310
                    directoryName = directoryName.Insert(1, "0").Replace(".", string.Empty);
                }

                return directoryName;
            }
        }

        /// <summary>
        /// Gets the target type of the Automation Runtime version.
        /// </summary>
        /// <remarks>This is always TargetType.SG4.</remarks>
        public TargetType TargetType
        {
            get { return TargetType.SG4; }
        }
        #endregion
        #region Overridden methods

        /// <summary>
        /// Converts the value of the current ARVersion object to its equivalent String representation.
        /// </summary>
        /// <returns>A string that should be used as a serialization format of the Automation Runtime version.</returns>
        public override string ToString()
        {
            // Empty is checked first because its zero version would otherwise fall under the
            // old-format branch and print as a letter version.
            if (this == Empty)
            {
                return VersionEmptyString;
            }

            // revert to conversion of the older versioning scheme
            if (Version <= _oldFormatMaxVersion)
            {
                // Patch 4, major 3, minor 10 prints as E3.10; minor always gets two digits so 3.5
                // prints as x3.05.
                return string.Format(CultureInfo.InvariantCulture, "{0}{1:d1}.{2:d2}", (char)(Patch + 'A'), Major, Minor);
            }

            return base.ToString();
        }

        #endregion

        #region Public static methods

        /// <summary>
        /// Parses a specified Automation Runtime version, both the new numeric scheme and the old alphabetical-numeric scheme is supported: '7.3.0' and 'F3.0' are supported by this method as input.
        /// </summary>
        /// <param name="input">Input version string to be parsed.</param>
        /// <param name="result">Output result in the new version format.</param>
        /// <param name="errorInfo">Error information for the failed parsing attempt (<c>null</c> in case of a successful parsing).</param>
        /// <returns><c>true</c> when parsing success; <c>false</c> otherwise.</returns>
        public static bool TryParse(string input, out ARVersion result, out IOutputData errorInfo)
        {
            // Null or empty input is not an error: it succeeds with result Empty and no error
            // info.
            errorInfo = null;
            result = Empty;
            bool hasSucceeded = true;
            if (!string.IsNullOrEmpty(input))
            {
                var version = Parse(input);
                hasSucceeded = version != null;
                if (hasSucceeded)
                {
                    // The Version overload is used so that old-scheme values are range-checked; a
                    // value out of its range, such as major 0, fails like an unreadable string.
                    try
                    {
                        result = new ARVersion(version);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        hasSucceeded = false;
                    }
                }

                if (!hasSucceeded)
                {
                    errorInfo = new BaseOutputData(string.Format(
                    CultureInfo.InvariantCulture,
                    Resources.InvalidArVersionFormatString,
                    input),
                    Severity.Error);
                }
            }

            return hasSucceeded;
        }

        /// <summary>
        /// Parses a specified Automation Runtime version, both the new numeric scheme and the old alphabetical-numeric scheme is supported: '7.3.0' and 'F3.0' are supported by this method as input.
        /// </summary>
        /// <param name="input">Input version string to be parsed.</param>
        /// <param name="result">Output result in the new version format.</param>
        /// <returns><c>true</c> when parsing success; <c>false</c> otherwise.</returns>
        public static bool TryParse(string input, out ARVersion result)
        {
            IOutputData errorInfo;
            return TryParse(input, out result, out errorInfo);
        }

        /// <summary>
        /// Gets the collection of versions setup in the specified directory.
        /// </summary>
        /// <param name="directoryInfo">The directory information to access the version folders.</param>
        /// <returns>A list of found versions; an empty list is returned if the directory does not contain any versions.</returns>
        /// <exception cref="ArgumentNullException">The value of 'directoryInfo' is null.</exception>
        public static List<ARVersion> GetARVersions(DirectoryInfo directoryInfo)
        {
            if (directoryInfo == null)
            {
                throw new ArgumentNullException("directoryInfo");
            }

            var versions = new List<ARVersion>();
            if (!directoryInfo.Exists)
            {
                return versions;
            }

            // Only subfolders whose names read as a version are kept; others are skipped silently.
            var directories = directoryInfo.EnumerateDirectories();
            foreach (var directory in directories)
            {
                ARVersion version;
                // Folder names like D0450 do not parse directly, so the second attempt drops the
                // second character and adds a dot: D0450 becomes D4.50. Names shorter than three
                // characters are skipped because Remove and Insert need that length.
                if (!TryParse(directory.Name, out version))
                {
                    // Support for 'D0450' by removing the 0 and inserting '.' - D4.50
                    if (directory.Name.Length < 3 || !TryParse(directory.Name.Remove(1, 1).Insert(2, "."), out version))
                    {
                        continue;
                    }
                }

                versions.Add(version);
            }

            // Sorted so callers get versions in ascending order regardless of folder enumeration
            // order.
            versions.Sort();
            return versions;
        }

        #endregion
        #region Public methods

        /// <summary>
        /// Determines whether the Automation Runtime version data is valid for the specified system, target and Automation Studio.
        /// </summary>
        /// <param name="systemDirectory">
        /// The system directory to check.
        /// </param>
        /// <param name="automationStudioVersion">
        /// The Automation Studio version to use.
        /// </param>
        /// <param name="automationRuntimeName">
        /// The automation runtime name.
        /// </param>
        /// <param name="targetType">
        /// The target type.
        /// </param>
        /// <returns>
        /// <c>true</c> if the Automation Runtime version data is valid for the specified system, target and Automation Studio.; otherwise, <c>false</c>.
        /// </returns>
        public bool IsValid(DirectoryInfo systemDirectory, BaseVersion automationStudioVersion, string automationRuntimeName, TargetType targetType = TargetType.SG4)
        {
            // Any other target type than SG4, or a missing system folder, is invalid without
            // reading anything.
            if (systemDirectory != null && systemDirectory.Exists && targetType == TargetType)
            {
                var versionDirectory = new DirectoryInfo(Path.Combine(systemDirectory.FullName, DirectoryName));
                FileInfo configFile = GetConfigFileInfo(systemDirectory);
                try
                {
                    // A missing Config.xml is not a failure; the Automation Studio range check is
                    // then simply skipped.
                    if (configFile.Exists)
                    {
                        XmlDocument document = new XmlDocument();
                        // No resolver, so external entities and DTDs in the config file are not
                        // fetched while loading.
                        document.XmlResolver = null;
                        document.Load(configFile.FullName);
                        XmlNode asDependency = document.SelectSingleNode("Configuration/AutomationStudio/Dependency");
                        if (asDependency != null)
                        {
                            if (asDependency.Attributes != null)
                            {
                                XmlAttribute fromVersion = asDependency.Attributes["FromVersion"];
                                // Empty or missing FromVersion and ToVersion mean no bound on that
                                // side; both bounds are inclusive.
                                if (fromVersion != null && !string.IsNullOrEmpty(fromVersion.Value) && new BaseVersion(fromVersion.Value) > automationStudioVersion)
                                {
                                    return false;
                                }

                                XmlAttribute toVersion = asDependency.Attributes["ToVersion"];
                                if (toVersion != null && !string.IsNullOrEmpty(toVersion.Value) && automationStudioVersion > new BaseVersion(toVersion.Value))
                                {
                                    return false;
                                }
                            }
                        }
                    }

                    // Without a runtime name only the config check applies and the version counts
                    // as valid.
                    if (!string.IsNullOrEmpty(automationRuntimeName))
                    {
                        // First tries the long name with this version's string form, e.g. name +
                        // E3.10 + .s1.
                        var fileName = string.Format("{0}{1}.s1", automationRuntimeName, this);
                        FileInfo binaryFile = versionDirectory.EnumerateFiles(fileName, SearchOption.AllDirectories).FirstOrDefault();
                        if (binaryFile == null)
                        {
                            // fall back to the short form without separator, e.g. D4.58 => D458
                            fileName = string.Format(
                                CultureInfo.InvariantCulture,
                                "{0}{1}{2}{3}.s1",
                                automationRuntimeName,
                                (char)(Patch + 'A'),
                                Major.ToString(CultureInfo.InvariantCulture),
                                (Minor / 10).ToString(CultureInfo.InvariantCulture));

                            // The trailing zero of the minor is dropped: minor 50 gives 5, minor
                            // 58 gives 58, so D4.50 searches for D45.
                            if (Minor % 10 != 0)
                            {
                                fileName += (Minor % 10).ToString();
                            }

                            binaryFile = versionDirectory.EnumerateFiles(fileName, SearchOption.AllDirectories).FirstOrDefault();
                        }

                        return binaryFile != null;
                    }

                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether this Automation Runtime version is placed in prototype mode in the specified system directory.
        /// </summary>
        /// <param name="systemDirectory">
        /// The system directory.
        /// </param>
        /// <returns>
        /// <c>true</c> if this Automation Runtime version is placed in prototype mode in the specified system directory; otherwise, <c>false</c>.
        /// </returns>
        public bool IsPrototype(DirectoryInfo systemDirectory)
        {
            // Prototype mode defaults to false when the folder, file, property or a parsable
            // boolean value is missing, and when reading fails.
            if (systemDirectory != null && systemDirectory.Exists)
            {
                try
                {
                    FileInfo configFile = GetConfigFileInfo(systemDirectory);
                    if (configFile.Exists)
                    {
                        XmlDocument document = new XmlDocument();
                        document.XmlResolver = null;
                        document.Load(configFile.FullName);
                        XmlNode prototypeNode = document.SelectNodes("Configuration/Property")
                            .OfType<XmlNode>()
                            .FirstOrDefault(n => n.Attributes != null && n.Attributes["ID"]?.Value == "Prototype");

                        if (prototypeNode?.Attributes != null)
                        {
                            XmlAttribute valueAttribute = prototypeNode.Attributes["Value"];
                            if (valueAttribute != null)
                            {
                                bool value;
                                if (bool.TryParse(valueAttribute.Value, out value))
                                {
                                    return value;
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            return false;
        }

        #endregion

        #region Private static methods
        /// <summary>
        /// Returns null when the string matches no accepted scheme. The letter is stored as build:
        /// E3.23 becomes 3.23.4.
        /// </summary>
        private static Version Parse(string input)
        {
            Version version = null;

            // old format like E3.23
            if (input.Length == 5
               && char.IsUpper(input[0])
               && char.IsDigit(input[1])
               && input[2] == '.'
               && char.IsDigit(input[3])
               && char.IsDigit(input[4]))
            {
                // Subtracting 'A' turns the upper-case letter into its index, so A is 0 and E is 4.
                var normalizedVersion = string.Format(CultureInfo.InvariantCulture, "{0}.{1}{2}.{3}", input[1], input[3], input[4], input[0] - 'A'); // represent A,B,C, ... Z as 0,1,2 ...
                version = new Version(normalizedVersion);
            }

            // old format like E03.23
            else if (input.Length == 6
                     && char.IsUpper(input[0])
                     && input[1] == '0'
                     && char.IsDigit(input[2])
                     && input[3] == '.'
                     && char.IsDigit(input[4])
                     && char.IsDigit(input[5]))
            {
                var normalizedVersion = string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}.{1}{2}.{3}", input[2], input[4], input[5], input[0] - 'A'); // represent A,B,C, ... Z as 0,1,2 ...
                version = new Version(normalizedVersion);
            }

            // new format like 5.10.18.5 || 3.10.23 || 12.3
            else if (input.Length >= 5)
            {
                var result = Version.TryParse(input, out version);
                // A numeric string at or below the old-format limit must fit the letter scheme,
                // with build 0..25; a missing build (-1) fails this check.
                if (result && version <= _oldFormatMaxVersion)
                {
                    if (version.Major < 1)
                    {
                        result = false;
                    }

                    if (version.Minor > 99)
                    {
                        result = false;
                    }

                    if (version.Build < 0 || version.Build > 25)
                    {
                        result = false;
                    }
                }

                // A missing build above the old range, as in 12.30, is taken as 0.
                version = result
                              ? new Version(version.Major, version.Minor, Math.Max(version.Build, 0))
                              : null;
            }

            return version;
        }

        private FileInfo GetConfigFileInfo(DirectoryInfo systemDirectoryInfo)
        {
            var versionDirectory = new DirectoryInfo(Path.Combine(systemDirectoryInfo.FullName, DirectoryName));
            // Config.xml lives under the version folder in a subfolder named after the target
            // type, e.g. E0310/SG4/Config.xml.
            var configFilePath = Path.Combine(versionDirectory.FullName, TargetType.ToString(), "Config.xml");
            return new FileInfo(configFilePath);
        }

        #endregion
    }
}
