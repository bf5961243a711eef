using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces;

namespace SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Controller
{
	/// <summary>
	/// Controller for settings dialog responsible for controller settings
	/// </summary>
	public class UsbSettingsController : SettingsController
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UsbSettingsController"/> class.
		/// </summary>
		/// <param name="settingsDialog">The settings dialog.</param>
		public UsbSettingsController(ISettingsDialog settingsDialog, bool isCommissioning)
			: base(settingsDialog, isCommissioning)
		{

		}
		protected override bool BasicInstallationSettingsVisible { get { return true; } }

		protected override bool AdvancedInstallationSettingsVisible { get { return true; } }

		/// <summary>
		/// Same restriction layout as ArProjectSettingsController, with the partitioning-only flag
		/// instead of the full list. Version handling is also enabled here, while target
		/// identification stays off.
		/// </summary>
		protected override bool AllInstallationRestrictionsVisible { get { return false; } }

		protected override bool OnlyUpdatesWithPartitioningVisible { get { return true; } }

		protected override bool VersionHandlingSettingsVisible { get { return true; } }

		protected override bool TargetIdentificationSettingsVisible { get { return false; } }
	}
}
