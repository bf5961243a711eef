/*
 * Checks the Symedor-specific installation parameters before an installation starts. Validate runs
 * four checks in a fixed order: package, extended user folder, target identification and local
 * target directory. It stops at the first failure and returns that check's state, so only one
 * error message is reported at a time. For the package and user-folder paths, a value that starts
 * with ".", "\" or "/" is accepted without looking at the file system; any other value must exist
 * on disk. Station numbers and MAC addresses are checked for format only.
 */
using System.IO;
using System.Text.RegularExpressions;
using SYMEDOR.Dialogs.Extensions;
using SYMEDOR.Dialogs.ProjectInstallation.Helpers;
using SYMEDOR.Dialogs.ProjectInstallation.Parameter;

namespace SYMEDOR.Dialogs.ProjectInstallation.Validation
{
    public class SymedorParameterValidation
    {
        private SymedorSpecificParameters _symedorParameters;
        /// <summary>
        /// Only affects the last check: when false, an empty LocalDirectoryTarget is accepted.
        /// </summary>
        private readonly bool _targetIsLocalDirectory;

        public SymedorParameterValidation(SymedorSpecificParameters symedorParameters, bool targetIsLocalDirectory)
        {
            _symedorParameters = symedorParameters;
            _targetIsLocalDirectory = targetIsLocalDirectory;
        }
        
        /// <summary>
        /// Later checks only run if earlier ones passed; for example, a missing package hides an
        /// invalid MAC address.
        /// </summary>
        public ValidationState Validate()
        {
            var validationState = ValidateSymedorPackage();

            if (!validationState.Passed)
            {
                return validationState;
            }

            validationState = ValidateUserFolder();
            if (!validationState.Passed)
            {
                return validationState;
            }

            validationState = ValidateTargetIdentification();

            if (!validationState.Passed)
            {
                return validationState;
            }

            return ValidateLocalTargetDirectory();
        }

        private ValidationState ValidateLocalTargetDirectory()
        {
            if (!_targetIsLocalDirectory)
            {
                return new ValidationState(true);
            }

            if (!_symedorParameters.LocalDirectoryTarget.IsNullOrEmpty())
            {
                return new ValidationState(true);
            }

            return new ValidationState(false, ProjectInstallationResources.NoTargetDirectory);
        }

        private ValidationState ValidateTargetIdentification()
        {
            // No identifier chosen means no target restriction, so the value is not inspected.
            if (_symedorParameters.IdentifierName.IsNullOrEmpty())
            {
                return new ValidationState(true);
            }

            // Every identifier except InstallAlways needs a non-empty value.
            if (!_symedorParameters.IdentifierName.Equals(InternalIdentifierNames.InstallAlways) && _symedorParameters.IdentifierValue.IsNullOrEmpty())
            {
                return new ValidationState(false, ProjectInstallationResources.NoIdentifierSpecified);
            }

            // An empty value never reaches this point, because the check above has already failed
            // for it.
            if (_symedorParameters.IdentifierName.Equals(InternalIdentifierNames.MacAddress) && !IsValidMac(_symedorParameters.IdentifierValue))
            {
               return new ValidationState(false, ProjectInstallationResources.InvalidMac);
            }

            if (_symedorParameters.IdentifierName.Equals(InternalIdentifierNames.StationNumber) && !IsValidStationNumber(_symedorParameters.IdentifierValue))
            {
               return new ValidationState(false, string.Format(ProjectInstallationResources.InvalidStationNumber ,_symedorParameters.IdentifierValue));
            }

            return new ValidationState(true);
        }

        private bool IsValidMac(string val)
        {
                // Needs exactly six hex pairs joined by hyphens: "00-1A-2B-3C-4D-5E" passes, while
                // "00:1A:2B:3C:4D:5E" and five pairs fail.
                return Regex.Match(val, "^([0-9a-fA-F][0-9a-fA-F]-){5}[0-9a-fA-F][0-9a-fA-F]$", RegexOptions.Compiled).Success;
        }

        private bool IsValidStationNumber(string val)
        {
            // The accepted range is 0 to 255 inclusive: "255" passes, while "256", "-1" and "abc"
            // fail.
            if (!int.TryParse(val, out int res) || res < 0 || res > 255)
            {
                return false;
            }

            return true;
        }


        private ValidationState ValidateUserFolder()
        {
            if (_symedorParameters.PathToExtendedUserFiles.IsNullOrEmpty())
            {
                return new ValidationState(true);
            }

            // For example, "./data" or "\share" pass unchecked, while "C:\data" must be an
            // existing directory.
            if(!(_symedorParameters.PathToExtendedUserFiles.StartsWith(".") || _symedorParameters.PathToExtendedUserFiles.StartsWith("\\") || _symedorParameters.PathToExtendedUserFiles.StartsWith("/")) 
                && !Directory.Exists(_symedorParameters.PathToExtendedUserFiles))
            {
                return new ValidationState(false, string.Format(ProjectInstallationResources.UserFolderNotExists, _symedorParameters.PathToExtendedUserFiles));
            }

            return new ValidationState(true);
        }

        private ValidationState ValidateSymedorPackage()
        {
            if (!_symedorParameters.ConfigurationId.IsNullOrEmpty())
            {
                // if config id is set, the settings is not validated, since it will be used
                return new ValidationState(true);
            }

            if (_symedorParameters.SymedorPackage.IsNullOrEmpty())
            {
                return new ValidationState(false, ProjectInstallationResources.NoSymedorPackageSpecified);
            }


            // The same prefix rule as for the user folder, but File.Exists is used, so a directory
            // path here fails.
            if (!(_symedorParameters.SymedorPackage.StartsWith(".") || _symedorParameters.SymedorPackage.StartsWith("\\") || _symedorParameters.SymedorPackage.StartsWith("/"))
                && !File.Exists(_symedorParameters.SymedorPackage))
            {
                return new ValidationState(false, string.Format(ProjectInstallationResources.SymedorPackageNotExists, _symedorParameters.SymedorPackage));
            }

            return new ValidationState(true);
        }
    }
}
