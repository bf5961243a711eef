/*
 * Loads a list of target identification types, reads or sets the selected type and its value, and
 * reports a change of selection through an event that carries the new item.
 */
using System;
using System.Collections.Generic;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.UserControls;

namespace SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces
{
    public interface ITargetIdentificationSettings
    {
        void InitializeTargetIdentificationTypes(IEnumerable<TargetIdentificationTypeItem> items);
        TargetIdentificationTypeItem IdentificationType { get; set; }
        string IdentificationValue { get; set; }
        event EventHandler<TargetIdentificationTypeItem> TargetIdentificationChanged;
        void SetIdentificationValueEditable(Boolean isEditable);
    }
}
