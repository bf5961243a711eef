using VALVINOR.AS.CPUInstaller;
using SYMEDOR.Dialogs.ProjectInstallation.Parameter;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces;

namespace SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Controller
{
	/// <summary>
	/// Controller for settings dialog responsible for controller settings
	/// </summary>
	public class NetworkSettingsController : SettingsController
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NetworkSettingsController"/> class.
		/// </summary>
		/// <param name="settingsDialog">The settings dialog.</param>
		public NetworkSettingsController(ISettingsDialog settingsDialog, bool isCommissioning)
			: base(settingsDialog, isCommissioning)
		{

		}

		protected override bool BasicInstallationSettingsVisible { get { return true; } }

		protected override bool AdvancedInstallationSettingsVisible { get { return true; } }

		/// <summary>
		/// Of the controllers here, only this one enables both the full restriction list and target
		/// identification. It is also the only one that reads the identification panel in
		/// UpdateSettings.
		/// </summary>
		protected override bool AllInstallationRestrictionsVisible { get { return true; } }

		protected override bool OnlyUpdatesWithPartitioningVisible { get { return false; } }

		protected override bool VersionHandlingSettingsVisible { get { return true; } }

		protected override bool TargetIdentificationSettingsVisible { get { return true; } }

		public override void UpdateSettings(TransferSettingsWrapper cpuInstallerSettings, SymedorSpecificParameters symedorSpecificSettings)
		{
			//Update general settings...
			base.UpdateSettings(cpuInstallerSettings, symedorSpecificSettings);

			//Update network specific settings...
			symedorSpecificSettings.IdentifierName = SettingsDialog.TargetIdentificationSettings.IdentificationType.InternalValue;
			// Runs after base.UpdateSettings, so these two values are written last and replace
			// anything the base sets on them. The identification type is stored as its internal
			// value, not as the selected object.
			symedorSpecificSettings.IdentifierValue = SettingsDialog.TargetIdentificationSettings.IdentificationValue;
		}
	}
}
