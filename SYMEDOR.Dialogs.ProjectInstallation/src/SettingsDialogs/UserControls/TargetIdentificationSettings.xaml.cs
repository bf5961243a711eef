/*
 * Code-behind for the target identification control. A combo box holds
 * TargetIdentificationTypeItem entries shown by DisplayValue, and a text box holds the value. Each
 * selection change is forwarded as TargetIdentificationChanged, carrying the newly selected item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces;


namespace SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.UserControls;

public partial class TargetIdentificationSettings : ITargetIdentificationSettings
{
    public TargetIdentificationSettings()
    {
        InitializeComponent();
        // Selection changes made by code are forwarded as well as the user's, so assigning
        // IdentificationType also fires the event.
        cbIdentificationType.SelectionChanged += (sender, args) =>
        {
            TargetIdentificationChanged?.Invoke(sender, IdentificationType);
        };
    }

    public void InitializeTargetIdentificationTypes(IEnumerable<TargetIdentificationTypeItem> items)
    {
        cbIdentificationType.ItemsSource = items;
        cbIdentificationType.DisplayMemberPath = nameof(TargetIdentificationTypeItem.DisplayValue);
    }   
    public TargetIdentificationTypeItem IdentificationType { 
        // Returns null when nothing is selected.
        get => (TargetIdentificationTypeItem) cbIdentificationType.SelectedItem; 
        set => cbIdentificationType.SelectedItem = value; 
    }
    public string IdentificationValue { 
        get => tIdentificationValue.Text; 
        set => tIdentificationValue.Text = value;
    }
    public event EventHandler<TargetIdentificationTypeItem> TargetIdentificationChanged;
        
    public void SetIdentificationValueEditable(bool isEditable)
    {
        tIdentificationValue.IsEnabled = isEditable;
    }
}
