using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace VALVINOR.AS.Base.Guard
{
    /// <summary>
    /// Decides trust from the signer certificate's subject plus a WinVerifyTrust check; any
    /// exception while reading a signature counts as "not signed".
    /// </summary>
    internal static class CheckSignature
    {
        #region Public and Private Methods

        /// <summary>
        /// Checks if the file is trusted, only files signed by the vendor are accepted
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool IsFileSignedForBr(string filePath)
        {
            // Both conditions are required: a matching subject alone does not prove the signature
            // is intact, and a valid chain alone may belong to any publisher.
            return ContainsBrSignature(filePath) &&
                   WinTrustVerification.VerifySignature(filePath, ShowSecurityWarningDialog.Never);
        }

        /// <summary>
        /// Checks if the file is trusted by the user. Shows the windows message box for unsigned file and files signed by third party.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool IsFileTrustedByUser(string filePath)
        {
            // check if file is signed, if not, user need to decide to run the file or not
            if (!IsFileSigned(filePath))
            {
                // An unsigned file still goes through WinVerifyTrust so that Windows shows its
                // warning and the user's answer becomes the result.
                return WinTrustVerification.VerifySignature(filePath, ShowSecurityWarningDialog.Always);
            }

            // if file is signed and contains the vendor certificate, no user dialog needs to be shown
            if (ContainsBrSignature(filePath))
            {
                return WinTrustVerification.VerifySignature(filePath, ShowSecurityWarningDialog.Never);
            }

            // if file is trustworthy, but not from the vendor, the user need to decide to run the file or not
            return WinTrustVerification.VerifySignature(filePath, ShowSecurityWarningDialog.Always);
        }

        /// <summary>
        /// Checks if the file is signed
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private static bool IsFileSigned(string filePath)
        {
            try
            {
                // Throws for files without an Authenticode signature; only the exception matters
                // here, the certificate is discarded.
                X509Certificate.CreateFromSignedFile(filePath);
                return true;
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Checks if the file is signed with the vendor certificate
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private static bool ContainsBrSignature(string filePath)

        {
            try
            {
                // Each attribute of the subject stands on a line of its own and must equal the
                // organization in full, so "O=Contoso Machine Works Ltd" does not match.
                X509Certificate2 certificate = new X509Certificate2(X509Certificate.CreateFromSignedFile(filePath).Handle);
                var attributes = certificate.SubjectName.Decode(X500DistinguishedNameFlags.UseNewLines).Split('\r', '\n');
                return attributes.Any(attribute => attribute.EqualsCaseInsensitive(OrganizationName1)) ||
                       attributes.Any(attribute => attribute.EqualsCaseInsensitive(OrganizationName2));
            }
            catch { }

            return false;
        }

        private static bool EqualsCaseInsensitive(this string source, string toCheck)
        {
            // OrdinalIgnoreCase avoids culture-dependent casing when comparing certificate
            // subjects.
            return source.Trim().Equals(toCheck, System.StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region Constants and Statics

        /// <summary>
        /// The "O=" prefix restricts the match to the organization attribute of the subject rather
        /// than any field.
        /// </summary>
        private const string OrganizationName1 = "O=Contoso Machine Works";
        private const string OrganizationName2 = "O=Fabrikam Engineering";

        #endregion
    }
}
