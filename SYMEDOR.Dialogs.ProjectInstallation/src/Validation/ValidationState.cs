/*
 * Holds the immutable result of one check; ErrorMessage is null unless a message is passed in.
 */
namespace SYMEDOR.Dialogs.ProjectInstallation.Validation
{
    public class ValidationState
    {
        public ValidationState(bool passed, string errorMessage = null)
        {
            Passed = passed;
            ErrorMessage = errorMessage;
        }

        public bool Passed { get;}
        public string ErrorMessage { get;}
    }
}
