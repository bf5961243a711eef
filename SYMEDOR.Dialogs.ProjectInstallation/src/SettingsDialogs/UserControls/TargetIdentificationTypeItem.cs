/*
 * Immutable pair of combo box text and the key stored as IdentifierName, which the controller
 * compares ignoring case.
 */
namespace SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.UserControls;

public class TargetIdentificationTypeItem
{
    public TargetIdentificationTypeItem(string displayValue, string internalValue)
    {
        DisplayValue = displayValue;
        InternalValue = internalValue;
    }

    public string DisplayValue { get; }

    public string InternalValue { get; }
}
