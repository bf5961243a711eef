using System;
using System.Linq;
using VALVINOR.AS.Base.Properties;

namespace VALVINOR.AS.Base
{
    [Serializable]
    public class BaseVersion : ICloneable, IComparable, IComparable<BaseVersion>, IEquatable<BaseVersion>
    {
        #region fields

        public static readonly BaseVersion Empty = new BaseVersion();
        /// <summary>
        /// ToString writes this for an undefined version, and the string constructor and TryParse
        /// accept it back, so undefined versions round-trip.
        /// </summary>
        internal const string VersionEmptyString = "n.d";

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseVersion"/> class.
        /// </summary>
        public BaseVersion(int major, int minor)
        {
            Version = new Version(major, minor);
            CorrectIncompleteEmptyVersionDefinition();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseVersion"/> class.
        /// </summary>
        public BaseVersion(int major, int minor, int patch)
        {
            Version = new Version(major, minor, patch);
            CorrectIncompleteEmptyVersionDefinition();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseVersion"/> class.
        /// </summary>
        public BaseVersion(int major, int minor, int patch, int build)
        {
            // No correction is needed here: all four parts are given, so 0,0,0,0 is already
            // undefined.
            Version = new Version(major, minor, patch, build);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseVersion"/> class.
        /// </summary>
        public BaseVersion(string version)
        {
            // The order matters: truncation runs first, so "8 (x)" becomes "8" before it is
            // extended to "8.0".
            TruncateVersionString(ref version);
            ExtendSingleNumberVersionString(ref version);

            // Blank input and "n.d" produce the undefined version instead of throwing.
            if (string.IsNullOrWhiteSpace(version) || string.Equals(version, VersionEmptyString))
                Version = new Version(0, 0, 0, 0);
            else
            {
                // Unlike TryParse, this throws for text System.Version rejects, with no fallback
                // parser.
                Version = new Version(version);
                CorrectIncompleteEmptyVersionDefinition();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseVersion"/> class.
        /// </summary>
        public BaseVersion(Version version)
        {
            Version = version;
            CorrectIncompleteEmptyVersionDefinition();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseVersion"/> class.
        /// </summary>
        protected BaseVersion()
        {
            Version = new Version(0, 0, 0, 0);
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets the value of major component of the version number for the current Version object.
        /// </summary>
        public int Major
        {
            get { return Version.Major; }
        }

        /// <summary>
        /// Gets the value of minor component of the version number for the current Version object.
        /// </summary>
        public int Minor
        {
            get { return Version.Minor; }
        }

        /// <summary>
        /// Gets the value of build (System.Version) component of the version number (Patch) for the current BaseVersion object.
        /// </summary>
        public int Patch
        {
            // This is -1 when only major and minor were given; Build is likewise -1 when the
            // revision is missing.
            get { return Version.Build; }
        }

        /// <summary>
        /// Gets the value of revision (System.Version) component of the version number (Build) for the current BaseVersion object.
        /// </summary>
        public int Build
        {
            get { return Version.Revision; }
        }

        /// <summary>
        /// Gets or sets the underlying System.Version of the current BaseVersion object.
        /// </summary>
        protected Version Version { get; set; }

        /// <summary>
        /// Gets the version to compare, depending on "undefined fields".
        /// </summary>
        /// <example>
        /// RuntimeVersion(10.10.-1.-1)  --> RuntimeVersion(10.10.0.0)
        /// RuntimeVersion(10.10.10.-1)  --> RuntimeVersion(10.10.10.0)
        /// RuntimeVersion(10.10.10.10)  --> RuntimeVersion(10.10.10.10)
        /// </example>
        protected Version VersionForCompare
        {
            get
            {
                // System.Version stores missing parts as -1, which would sort 1.2 before 1.2.0.0.
                // Filling in zeros makes them compare, equal and hash alike.
                if (Version.Revision >= 0)
                    return Version; //RuntimeVersion(10.10.10.10)  --> RuntimeVersion(10.10.10.10)

                if (Version.Build >= 0)
                    return new Version(Version.Major, Version.Minor, Version.Build, 0); //RuntimeVersion(10.10.10.-1)  --> RuntimeVersion(10.10.10.0)

                return new Version(Version.Major, Version.Minor, 0, 0); //RuntimeVersion(10.10.-1.-1)  --> RuntimeVersion(10.10.0.0)
            }
        }

        /// <summary>
        /// Gets a status that describes whether the BaseVersion instance not defined.
        /// </summary>
        protected virtual bool IsUndefined
        {
            get { return Major == 0 && Minor == 0 && Patch == 0 && Build == 0; }
        }


        #endregion

        #region methods: public
        /// <summary>
        /// Converts the value of the current BaseVersion object to its equivalent BaseVersion representation.
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            // The System.Version instance is shared with the clone; System.Version is immutable.
            return new BaseVersion(Version);
        }

        /// <summary>
        /// Compares this instance to a specified object and returns an indication of their relative values.
        /// </summary>
        /// <param name="obj">An object to compare, or null.</param>
        /// <returns>-1, 0, or 1</returns>
        public int CompareTo(object obj)
        {
            var version = obj as BaseVersion;
            var inputString = obj as string;

            // A string that fails to parse leaves version as Empty, because TryParse sets result
            // to Empty first. It then compares like an undefined version. Any object that is
            // neither a BaseVersion nor a string becomes null.
            if (inputString != null)
                TryParse(inputString, out version);

            return CompareTo(version);
        }

        /// <summary>
        /// Compares the current BaseVersion object to a specified BaseVersion object and returns an indication of their relative values.
        /// </summary>
        /// <param name="other">The BaseVersion object to compare to the current BaseVersion object, or null.</param>
        /// <returns>-1, 0, or 1</returns>
        public int CompareTo(BaseVersion other)
        {
            // Any defined version ranks above every undefined one, because == treats all undefined
            // versions as equal to Empty.
            if (this != Empty)
            {
                if (other == Empty)
                    return 1;
            }
            if (this == other)
            {
                return 0;
            }

            // A null other reaches System.Version.CompareTo(null), which returns 1.
            return VersionForCompare.CompareTo(other?.VersionForCompare);
        }

        /// <summary>
        /// Returns a value indicating whether the value of this instance is equal to the value of the specified Version
        /// object.
        /// </summary>
        /// <param name="other">An object to compare to this instance, or null.</param>
        /// <returns>True, if indicating whether the value of this instance is equal to the value of the specified Version.</returns>
        public bool Equals(BaseVersion other)
        {
            if ((object)other == null)
            {
                return false;
            }

            // If both are references to same object return true.
            if (ReferenceEquals(this, other))
                return true;

            // An undefined and a defined version are never equal, even when their compare forms
            // match.
            if (IsUndefined != other.IsUndefined)
            {
                return false;
            }

            return VersionForCompare.Equals(other.VersionForCompare);
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified object.
        /// </summary>
        /// <param name="obj">An object to compare to this instance.</param>
        /// <returns>True, if obj is a Version object that is equal to this instance; otherwise, False.</returns>
        public override bool Equals(object obj)
        {
            // If parameter is null, return false.
            if (obj == null)
                return false;

            // If both are references to same object return true.
            if (ReferenceEquals(this, obj))
                return true;

            //Checking same types
            if (obj.GetType() != GetType())
                return false;

            // Because of the exact type check above, a subclass instance never equals a plain
            // BaseVersion through this overload. == and Equals(BaseVersion) ignore the type.
            return Equals((BaseVersion)obj); // Return true if the fields match.
        }

        /// <summary>
        /// Converts the value of the current Version object to its equivalent string representation.
        /// </summary>
        /// <returns>String version based on RegEx "\d+\.\d+\.\d+.*\d+" - If the version undefined it retunes "n.d".</returns>
        public override string ToString()
        {
            // Defined versions print only their stored parts, so 1.2 stays "1.2".
            if(IsUndefined)
                return VersionEmptyString; 
            return Version.ToString();
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return VersionForCompare.GetHashCode();
        }

        /// <summary>
        /// Tries to converts the string or System.Version format to a new BaseVersion.
        ///
        /// If version or build is not defined it will be returned as undefined BaseVersion:
        /// 100.0.-1.-1
        ///
        /// Also single numbered version will be converted to a undefined BaseVersion:
        /// 1 - 1.0.-1.-1
        /// </summary>
        /// <param name="input">A version string to parse.</param>
        /// <param name="result">A reference of the BaseVersion.</param>
        /// <returns>True, if conversion possible.</returns>
        public static bool TryParse(string input, out BaseVersion result, out IOutputData errorInfo)
        {
            errorInfo = null;
            // result stays Empty whenever parsing fails.
            result = Empty;
            TruncateVersionString(ref input);
            ExtendSingleNumberVersionString(ref input);

            bool canParse = true;

            //Add version...
            if (!string.IsNullOrWhiteSpace(input))
            {
                if (string.Equals(input, VersionEmptyString))
                {
                    result = Empty;
                    return true;
                }

                Version version;
                canParse = Version.TryParse(input, out version);
                if (canParse)
                {
                    result = new BaseVersion(version);
                    return true;
                }
                else
                {
                    ARVersion versionMigrationTarget;
                    // When System.Version rejects the text, ARVersion.TryParse gets a second try,
                    // and its result is returned as the BaseVersion.
                    canParse = ARVersion.TryParse(input, out versionMigrationTarget, out errorInfo);
                    if (canParse)
                    {
                        result = versionMigrationTarget;
                        return true;
                    }
                    else
                    {
                        // This replaces any error info from the second parser with a generic
                        // format message.
                        errorInfo = new BaseOutputData(string.Format(Resources.InvalidBaseVersionFormatString, input), Severity.Error,0, null);
                        return false;
                    }
                }
            }

            // canParse is still true for null, empty or whitespace text, so such input succeeds
            // with the undefined version.
            return canParse;
        }

        /// <summary>
        /// Tries to converts the string or System.Version format to a new BaseVersion.
        ///
        /// If version or build is not defined it will be returned as undefined BaseVersion:
        /// 100.0.-1.-1
        ///
        /// Also single numbered version will be converted to a undefined BaseVersion:
        /// 1 - 1.0.-1.-1
        /// </summary>
        /// <param name="input">A version string to parse.</param>
        /// <param name="result">A reference of the BaseVersion.</param>
        /// <returns>True, if conversion possible.</returns>
        public static bool TryParse(string input, out BaseVersion result)
        {
            IOutputData dummy;
            return TryParse(input, out result, out dummy);
        }

        /// <summary>
        /// Determines whether this instance is within a version range.
        /// 1.-1.-1.-1 is not in range of 0.a.a.a-0.a.a.a.
        /// 1.-1.-1.-1 is in range of 1.-1.-1.-1-3.10.3.1.
        /// 1.0.0.0 is in range of 1.-1.-1.-1-3.10.3.1.
        /// 1.-1.-1.-1 is in range of 0.a.a.a-1.-1.-1.-1.
        /// 3.10.3.1 is in range of 1.-1.-1.-1-3.10.3.1.
        /// 1.0.0.0.0 is in range of 1.-1.-1.-1-3.10.3.1.
        /// This methode will be used for single ranges!
        /// </summary>
        /// <param name="range">The supported range.</param>
        /// <returns>bool</returns>
        public bool IsInRange(VersionRange range)
        {
           if (range == null)
                throw new ArgumentNullException(nameof(range));

            // A missing bound is treated as undefined, which leaves that end of the range open.
            var from = range.FromVersion ?? BaseVersion.Empty;
            var to = range.ToVersion ?? BaseVersion.Empty;

            // Undefined is in range (0 - 0)
            if (from.IsUndefined && to.IsUndefined)
                return true;

            // Undefined is in a range between undefined and nnn.nn.nn.nn
            if (IsUndefined)
                return to.IsUndefined || from.IsUndefined;

            if (!from.IsUndefined && this < from)
                return false;
            
            // Without this guard, this > to is true for an undefined bound, and every version
            // would fall out of range.
            if (!to.IsUndefined)
                if (this > to)
                    return false; 

            return true;
        }

        /// <summary>
        /// Migrate to ModuleVersion format (MajorVersion.MinorVersion.Patch.Release).
        /// </summary>
        public ModuleVersion ToModuleVersion()
        {
            if(IsUndefined)
                return ModuleVersion.Empty;
            else if (Build != -1)
                return new ModuleVersion(Major, Minor, Patch, Build);
            
            return new ModuleVersion(Major, Minor, Patch != -1 ? Patch : 0);
        }
        #endregion

        #region operator overloads
        /// <summary>
        /// Determines whether two specified BaseVersion objects represent the same name and values.
        /// </summary>
        /// <param name="v1">A BaseVersion object or null.</param>
        /// <param name="v2">A BaseVersion object or null.</param>
        /// <returns>True if v1 equals v2; otherwise False.</returns>
        public static bool operator ==(BaseVersion v1, BaseVersion v2)
        {
            // Two nulls are equal, and a null never equals a non-null version.
            if (IsNull(v1) && IsNull(v2))
                return true;

            if (IsNull(v1) || IsNull(v2))
                return false;

            if (v1.IsUndefined != v2.IsUndefined)
                return false;
            
            return v1.VersionForCompare == v2.VersionForCompare;
        }

        /// <summary>
        /// Determines whether two specified BaseVersion objects do not represent the same name and values.
        /// </summary>
        /// <param name="v1">A BaseVersion object or null.</param>
        /// <param name="v2">A BaseVersion object or null.</param>
        /// <returns>True if v1 equals v2 is not true; else false.</returns>
        public static bool operator !=(BaseVersion v1, BaseVersion v2)
        {
            return !(v1 == v2);
        }

        /// <summary>
        /// Determines whether a specified BaseVersion object follows the other specified Version object in the sort order.
        /// </summary>
        /// <param name="v1">A BaseVersion object or null.</param>
        /// <param name="v2">A BaseVersion object or null.</param>
        /// <returns></returns>
        public static bool operator >(BaseVersion v1, BaseVersion v2)
        {
            // As in CompareTo, a null ranks below any non-null version and an undefined one below
            // every defined one.
            if (IsNull(v1))
                return false;

            if (IsNull(v2))
                return true;

            if (v1.IsUndefined)
                return false;

            if (v2.IsUndefined)
                return true;

            return v1.VersionForCompare > v2.VersionForCompare;
        }

        /// <summary>
        /// Determines whether a specified BaseVersion object follow the other specified BaseVersion object in the sort order or is the same.
        /// </summary>
        /// <param name="v1">A BaseVersion object or null.</param>
        /// <param name="v2">A BaseVersion object or null.</param>
        /// <returns></returns>
        public static bool operator >=(BaseVersion v1, BaseVersion v2)
        {
            return v1 > v2 || v1 == v2;
        }

        /// <summary>
        /// Determines whether one specified Version object precedes another specified Version object in the sort order.
        /// </summary>
        /// <param name="v1">A BaseVersion object or null.</param>
        /// <param name="v2">A BaseVersion object or null.</param>
        /// <returns></returns>
        public static bool operator <(BaseVersion v1, BaseVersion v2)
        {
            // A null operand ranks below any non-null one, and an undefined one below every
            // defined one.
            if (IsNull(v1) && !IsNull(v2))
                return true;

            if (IsNull(v1) && IsNull(v2))
                return false;

            if (IsNull(v2))
                return false;

            if (v2.IsUndefined)
                return false;

            if (v1.IsUndefined)
                return true;

            return v1.VersionForCompare < v2.VersionForCompare;
        }

        /// <summary>
        /// Determines whether a specified Version object precedes or is the other specified Version object in the sort order.
        /// </summary>
        /// <param name="v1">A BaseVersion object or null.</param>
        /// <param name="v2">A BaseVersion object or null.</param>
        /// <returns></returns>
        public static bool operator <=(BaseVersion v1, BaseVersion v2)
        {
            return v1 < v2 || v1 == v2;
        }

        #endregion

        #region helpers
        /// <summary>
        /// Returns a value indicating whether the specified version is null.
        /// </summary>
        /// <param name="version">The version to check, or null.</param>
        /// <returns>True, if the specified version is null.</returns>
        private static bool IsNull(BaseVersion version)
        {
            // object.Equals(version, null) avoids the overloaded ==, which calls IsNull itself and
            // would recurse.
            return Equals(version, null);
        }

        /// <summary>
        /// Single versions will be converted to two part version:
        /// 8
        /// 8.0
        /// </summary>
        /// <param name="version"></param>
        protected static void ExtendSingleNumberVersionString(ref string version)
        {
            if (string.IsNullOrWhiteSpace(version))
                return;

            int major;
            // System.Version needs at least two parts, so "8" becomes "8.0", which is stored as
            // 8.0.-1.-1.
            if (int.TryParse(version, out major))
                version = version + ".0";
        }

        /// <summary>
        /// 8.0.0.20 (A5.0.2)
        /// </summary>
        /// <param name="version"></param>
        private static void TruncateVersionString(ref string version)
        {
            if (string.IsNullOrWhiteSpace(version))
                return;

            string[] versions = version.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            version = (versions.Length > 1) ? versions[0] : version;

            // A string made only of dots is left unchanged. Otherwise one trailing dot is dropped:
            // "8.0." becomes "8.0", but "8.." only becomes "8.".
            if (version.Count(c => c == '.') != version.Length)
            {
                if (version.EndsWith("."))
                    version = version.Remove(version.Length - 1);
            }
        }

        /// <summary>
        /// Overrides System.Version default settings...
        /// </summary>
        protected void CorrectIncompleteEmptyVersionDefinition()
        {
            if (Version == null || VersionForCompare == new Version(0, 0, 0, 0))
                Version = new Version(0, 0, 0, 0);
        }
        #endregion
    }
}
