using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces;

namespace SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Controller
{
	/// <summary>
	/// Controller for settings dialog responsible for controller settings
	/// </summary>
	public class ArProjectSettingsController : SettingsController
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ArProjectSettingsController"/> class.
		/// </summary>
		/// <param name="settingsDialog">The settings dialog.</param>
		public ArProjectSettingsController(ISettingsDialog settingsDialog, bool isCommissioning)
			: base(settingsDialog, isCommissioning)
		{

		}

		protected override bool BasicInstallationSettingsVisible { get { return true; } }

		protected override bool AdvancedInstallationSettingsVisible { get { return true; } }

		/// <summary>
		/// The full restriction list is off and the partitioning-only flag below is on, so only the
		/// reduced restriction layout is enabled.
		/// </summary>
		protected override bool AllInstallationRestrictionsVisible { get { return false; } }

		protected override bool OnlyUpdatesWithPartitioningVisible { get { return true; } }

		/// <summary>
		/// Version handling and target identification stay hidden. UpdateSettings is not
		/// overridden, so only the base settings are written.
		/// </summary>
		protected override bool VersionHandlingSettingsVisible { get { return false; } }

		protected override bool TargetIdentificationSettingsVisible { get { return false; } }
	}
}
