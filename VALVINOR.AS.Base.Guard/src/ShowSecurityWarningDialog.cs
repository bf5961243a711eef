/*
 * Each value is cast to uint and passed as the WinVerifyTrust UIChoice, so the numbers must not
 * change.
 */
namespace VALVINOR.AS.Base.Guard
{
    internal enum ShowSecurityWarningDialog : uint
    {
        Always = 1,
        Never = 2,
        ForInvalidCertificates = 4,
    }
}
