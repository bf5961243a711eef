using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace VALVINOR.AS.Base
{
    /// <summary>
    /// Represents a module version, where module versions may be used for conditional parts in AS projects e.g. mappView without version (base), with version (module-)
    /// </summary> 
    [Serializable]
    [SuppressMessage(
        "StyleCop.CSharp.ReadabilityRules",
        "SA1201:ElementsMustAppearInTheCorrectOrder",
        Justification = "Properties should stick together.")]
    public class ModuleVersion : BaseVersion
    {
        #region Members

        /// <summary>
        /// The empty version.
        /// </summary>
        public static readonly ModuleVersion Empty = new ModuleVersion(string.Empty);

        /// <summary>
        /// Marks versions built from null, blank or the empty marker; these are stored as 0.0.0.0.
        /// </summary>
        private bool _isUndefined;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleVersion" /> class.
        /// </summary>
        /// <param name="version">The version structure provides major, minor, and build version information.</param>
        public ModuleVersion(string version)
        {
            if (string.IsNullOrWhiteSpace(version) || string.Equals(version, VersionEmptyString))
            {
                SetToUndefined();
            }
            else
            {
                // allow to remove last '.' (example: "1.1." instead of "1.1" is allowed)
                if (version.Count(c => c == '.') != version.Length && version.EndsWith("."))
                {
                    version = version.Remove(version.Length - 1);
                }

                int count = version.Count(f => f == '.');

                // Missing parts are filled with zeros, so "3" becomes 3.0.0 and "3.1" becomes
                // 3.1.0; Version.Parse throws on invalid input.
                if (count == 0)
                {
                    version += ".0.0";
                }
                else
                {
                    if (count == 1)
                    {
                        version += ".0";
                    }
                }

                Version = Version.Parse(version);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleVersion" /> class.
        /// </summary>
        /// <param name="version">The version structure provides major, minor, and build version information.</param>
        public ModuleVersion(Version version)
        {
            if (version == null)
            {
                SetToUndefined();
            }
            else if (version.Revision != -1)
            {
                Version = new Version(version.Major, version.Minor, version.Build, version.Revision);
            }
            else if (version.Build != -1)
            {
                Version = new Version(version.Major, version.Minor, version.Build);
            }
            else
            {
                Version = new Version(version.Major, version.Minor, 0);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleVersion"/> class.
        /// </summary>
        /// <param name="major">The major.</param>
        /// <param name="minor">The minor.</param>
        /// <param name="patch">The patch.</param>
        public ModuleVersion(int major, int minor, int patch)
        {
            Version = new Version(major, minor, patch);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleVersion"/> class.
        /// </summary>
        /// <param name="major">The major.</param>
        /// <param name="minor">The minor.</param>
        /// <param name="patch">The patch.</param>
        /// <param name="build">The build.</param>
        public ModuleVersion(int major, int minor, int patch, int build)
        {
            Version = new Version(major, minor, patch, build);
        }

        #endregion

        #region Overridden properties

        /// <summary>
        /// Gets a value indicating whether this version is undefined.
        /// </summary>
        protected override bool IsUndefined
        {
            get { return _isUndefined; }
        }

        #endregion
        #region Overridden methods

        /// <summary>
        /// Converts the ModuleVersions value to its equivalent String representation.
        /// </summary>
        /// <returns>A string that represents the value of this instance. If UnDefined, string.Empty is returned.</returns>
        public override string ToString()
        {
            // The empty version prints as an empty string rather than the base representation.
            return this == Empty ? string.Empty : base.ToString();
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Converts the specified Automation Runtime version string to its <see cref="ModuleVersion" /> equivalent and returns a value that indicates whether the conversion succeeded (<c>true</c>) or failed (<c>false</c>) including error information.
        /// </summary>
        /// <param name="input">A version Automation Runtime string to be parsed.</param>
        /// <param name="format">The version format to be used for the parsing.</param>
        /// <param name="result">A result in <see cref="ModuleVersion" /> format.</param>
        /// <param name="errorInfo">Error information for the failed parsing attempt (<c>null</c> in case of a successful parsing).</param>
        /// <returns>
        /// <c>true</c> when parsing success; <c>false</c> otherwise.
        /// </returns>
        public static bool TryParse(string input, ModuleVersionFormat format, out ModuleVersion result, out IOutputData errorInfo)
        {
            errorInfo = null;

            // Set the default value of the parsed version to empty
            result = Empty;

            // Blank input succeeds with result Empty and no error.
            if (string.IsNullOrWhiteSpace(input))
            {
                input = string.Empty;
            }
            else
            {
                // allow to remove last '.' (example: "1.1." instead of "1.1" is allowed)
                if (input.Count(c => c == '.') != input.Length && input.EndsWith("."))
                {
                    input = input.Remove(input.Length - 1);
                }
            }

            BaseVersion.ExtendSingleNumberVersionString(ref input);

            // Parse the version if do not represent it as empty
            if (!string.IsNullOrEmpty(input))
            {
                Version versionInfo;
                if (!Version.TryParse(input, out versionInfo))
                {
                    errorInfo = format == ModuleVersionFormat.MajorMinorPatchBuild
                                    ? new BaseOutputData(string.Format(Properties.Resources.InvalidModuleVersionFormatString, input), Severity.Error)
                                    : new BaseOutputData(string.Format(Properties.Resources.InvalidBaseVersionFormatString, input), Severity.Error);
                    return false;
                }

                if (format == ModuleVersionFormat.MajorMinorPatchBuild && versionInfo.Revision != -1)
                {
                    errorInfo = new BaseOutputData(string.Format(Properties.Resources.InvalidModuleVersionFormatString, input), Severity.Error);
                    return false;
                }

                result = format == ModuleVersionFormat.MajorMinorPatchBuild
                             ? new ModuleVersion(versionInfo.Major, versionInfo.Minor, versionInfo.Build != -1 ? versionInfo.Build : 0)
                             : new ModuleVersion(versionInfo.Major, versionInfo.Minor, versionInfo.Build != -1 ? versionInfo.Build : 0, versionInfo.Revision != -1 ? versionInfo.Revision : 0);
            }

            return true;
        }

        /// <summary>
        /// Converts the specified Automation Runtime version string to its <see cref="ModuleVersion" /> equivalent and returns a value that indicates whether the conversion succeeded (<c>true</c>) or failed (<c>false</c>) including error information.
        /// </summary>
        /// <param name="input">A version Automation Runtime string to be parsed.</param>
        /// <param name="format">The version format to be used for the parsing.</param>
        /// <param name="result">A result in <see cref="ModuleVersion" /> format.</param>
        /// <returns>
        /// <c>true</c> when parsing success; <c>false</c> otherwise.
        /// </returns>
        public static bool TryParse(string input, ModuleVersionFormat format, out ModuleVersion result)
        {
            IOutputData errorInfo;
            return TryParse(input, format, out result, out errorInfo);
        }

        /// <summary>
        /// Converts the Automation Runtime version string to its <see cref="ModuleVersion" /> equivalent and returns a value indicating whether the conversion succeeded or failed.
        /// </summary>
        /// <param name="version">A module version string to be parsed.</param>
        /// <param name="format">The version format.</param>
        /// <returns>
        /// <c>true</c> when parsing success; <c>false</c> otherwise.
        /// </returns>
        public static bool TryParse(string version, ModuleVersionFormat format = ModuleVersionFormat.MajorMinorPatchBuild)
        {
            ModuleVersion dummy;
            return TryParse(version, format, out dummy);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Sets the current version to undefined.
        /// </summary>
        private void SetToUndefined()
        {
            Version = new Version(0, 0, 0, 0);
            _isUndefined = true;
        }

        #endregion
    }
}
