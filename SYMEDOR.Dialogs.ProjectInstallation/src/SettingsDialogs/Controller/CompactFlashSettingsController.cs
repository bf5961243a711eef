using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces;

namespace SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Controller
{
	/// <summary>
	/// Controller for settings dialog responsible for controller settings
	/// </summary>
	public class CompactFlashSettingsController : SettingsController
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CompactFlashSettingsController"/> class.
		/// </summary>
		/// <param name="settingsDialog">The settings dialog.</param>
		public CompactFlashSettingsController(ISettingsDialog settingsDialog, bool isCommissioning)
			: base(settingsDialog, isCommissioning)
		{

		}

		/// <summary>
		/// All six flags are false, so none of these panels is enabled for this target.
		/// UpdateSettings is not overridden, so only the base update applies. The flags are the
		/// same as in SimulationSettingsController.
		/// </summary>
		protected override bool BasicInstallationSettingsVisible { get { return false; } }

		protected override bool AdvancedInstallationSettingsVisible { get { return false; } }

		protected override bool AllInstallationRestrictionsVisible { get { return false; } }

		protected override bool OnlyUpdatesWithPartitioningVisible { get { return false; } }

		protected override bool VersionHandlingSettingsVisible { get { return false; } }

		protected override bool TargetIdentificationSettingsVisible { get { return false; } }
	}
}
