using SYMEDOR.Dialogs.Extensions;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces;
using System.Windows;
using System.Windows.Controls;

namespace SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.UserControls
{
	/// <summary>
	/// Interaction logic for InstallationRestrictionSettings.xaml
	/// </summary>
	public partial class InstallationRestrictionSettings : UserControl, IInstallationRestrictionSettings
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="InstallationRestrictionSettings"/> class.
		/// </summary>
		public InstallationRestrictionSettings()
		{
			InitializeComponent();
		}

		#endregion Constructor


		#region Public Properties

		/// <summary>
		/// Gets or sets a value specifying, if initial installation shall be allowed.
		/// </summary>
		/// <value>
		/// A <see cref="bool"/> value sepcifying, if initial installation shall be allowed.
		/// </value>
		public bool AllowInitialInstallation
		{
			get { return rbAllowInitialInstallation.IsChecked.ReturnNullableValue(); }
			set
			{
				//Make sure that also updates are allowed
				AllowPartitioning = true;
				// Runs after AllowPartitioning: checking this radio button unchecks
				// rbAllowPartitioning, because all three radio buttons share one parent.
				// cbAllowPartitioning stays checked, though, so AllowPartitioning still reads
				// true. In the reverse order the partitioning radio button would end up checked
				// instead.
				rbAllowInitialInstallation.IsChecked = value;
			}
		}


		/// <summary>
		/// Gets or sets a value indicating whether update with partitioning is allowed.
		/// </summary>
		/// <value>
		/// <c>true</c> if update with partitioning is allowed; otherwise, <c>false</c>.
		/// </value>
		public bool AllowPartitioning
		{
			// True if either control is checked. The checkbox keeps the flag true after a sibling
			// radio button has unchecked rbAllowPartitioning.
			get { return cbAllowPartitioning.IsChecked.ReturnNullableValue() || rbAllowPartitioning.IsChecked.Value; }
			set
			{
				// Both controls are written so the value holds whichever layout
				// ConfigureButtonVisiblity shows.
				rbAllowPartitioning.IsChecked = value;
				cbAllowPartitioning.IsChecked = value;
			}
		}


		/// <summary>
		/// Gets or sets a value indiciating whether it is only allowed to update without dataloss.
		/// </summary>
		/// <value>
		/// A <see cref="bool"/> value specifying whether updates without dataloss are allowed.
		/// </value>
		public bool OnlyUpdateWithoutDataloss
		{
			get { return rbAllowUpdatesOnly.IsChecked.ReturnNullableValue(); }
			set
			{
				//Make sure that updates with partitioning are not allowed...
				AllowPartitioning = false;
				// Partitioning is cleared first. Passing false then leaves no restriction checked
				// unless initial installation already was.
				rbAllowUpdatesOnly.IsChecked = value;
			}
		}

		#endregion Public Properties


		#region Public Methods

		/// <summary>
		/// Configures the button visiblity.
		/// </summary>
		/// <param name="onlyAllowPartitioningCheckbox">if set to <c>true</c> [only allow partitioning checkbox].</param>
		public void ConfigureButtonVisiblity(bool onlyAllowPartitioningCheckbox)
		{
			//Configure controls...
			cbAllowPartitioning.Visibility = onlyAllowPartitioningCheckbox ? Visibility.Visible : Visibility.Collapsed;
			// The checkbox and the three radio buttons are never visible at the same time.
			rbAllowInitialInstallation.Visibility = onlyAllowPartitioningCheckbox ? Visibility.Collapsed : Visibility.Visible;
			rbAllowPartitioning.Visibility = onlyAllowPartitioningCheckbox ? Visibility.Collapsed : Visibility.Visible;
			rbAllowUpdatesOnly.Visibility = onlyAllowPartitioningCheckbox ? Visibility.Collapsed : Visibility.Visible;
		}

		#endregion Public Methods
	}
}
