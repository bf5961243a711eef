/*
 * Exposes three read-write restriction flags for installation and a method that takes one bool to
 * configure which buttons are visible.
 */
using System;

namespace SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces
{
    public interface IInstallationRestrictionSettings
    {
        bool AllowInitialInstallation { get; set; }
        bool AllowPartitioning { get; set; }
        bool OnlyUpdateWithoutDataloss { get; set; }
        void ConfigureButtonVisiblity(Boolean onlyAllowPartitioningCheckbox);
    }
}
