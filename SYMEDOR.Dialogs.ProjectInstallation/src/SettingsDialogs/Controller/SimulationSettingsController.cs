using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces;

namespace SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Controller
{
	/// <summary>
	/// Controller for settings dialog responsible for controller settings
	/// </summary>
	public class SimulationSettingsController : SettingsController
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SimulationSettingsController"/> class.
		/// </summary>
		/// <param name="settingsDialog">The settings dialog.</param>
		public SimulationSettingsController(ISettingsDialog settingsDialog, bool isCommissioning)
			: base(settingsDialog, isCommissioning)
		{

		}
		/// <summary>
		/// Every flag is false, so none of these panels is enabled for simulation. UpdateSettings
		/// is not overridden, so only the base update runs. The flags are the same as in
		/// CompactFlashSettingsController.
		/// </summary>
		protected override bool BasicInstallationSettingsVisible { get { return false; } }

		protected override bool AdvancedInstallationSettingsVisible { get { return false; } }

		protected override bool AllInstallationRestrictionsVisible { get { return false; } }

		protected override bool OnlyUpdatesWithPartitioningVisible { get { return false; } }

		protected override bool VersionHandlingSettingsVisible { get { return false; } }

		protected override bool TargetIdentificationSettingsVisible { get { return false; } }
	}
}
