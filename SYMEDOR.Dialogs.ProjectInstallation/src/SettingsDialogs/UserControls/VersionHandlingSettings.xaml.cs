using SYMEDOR.Dialogs.Extensions;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces;
using System.Windows;
using System.Windows.Controls;

namespace SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.UserControls
{
	/// <summary>
	/// Interaction logic for VersionHandlingSettings.xaml
	/// </summary>
	public partial class VersionHandlingSettings : UserControl, IVersionHandlingSettings
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="VersionHandlingSettings"/> class.
		/// </summary>
		public VersionHandlingSettings()
		{
			InitializeComponent();
		}

		#endregion Constructor


		#region Public Properties

		/// <summary>
		/// Gets or sets a value specifying if update shall be installed ignoring the version.
		/// </summary>
		/// <value>
		/// A <see cref="bool"/> value sepcifying whether the version shall be ignored.
		/// </value>
		public bool IgnoreVersion
		{
			// The three radio buttons share one parent and no group name, so WPF keeps at most one
			// of them checked. Setting one to true clears the other two.
			get { return rbIgnoreVersion.IsChecked.ReturnNullableValue(); }
			// Setting false selects nothing else, so all three properties can read false at once.
			// When several are set to true, the last write wins.
			set { rbIgnoreVersion.IsChecked = value; }
		}


		/// <summary>
		/// Gets or sets a value specifying whether update only shall be installed if version has been increased.
		/// </summary>
		/// <value>
		/// A <see cref="bool"/> value specifying whether a higher version is required.
		/// </value>
		public bool OnlyInstallIfHasHigherVersion
		{
			get { return rbOnlyHigherVersions.IsChecked.ReturnNullableValue(); }
			set { rbOnlyHigherVersions.IsChecked = value; }
		}


		/// <summary>
		/// Gets or sets a value specifying whether update only shall be performed if a different version has been found.
		/// </summary>
		/// <value>
		/// A <see cref="bool"/> value specifying whether a different version is required.
		/// </value>
		public bool OnlyInstallIfHasDifferentVersion
		{
			get { return rbDifferentVersion.IsChecked.ReturnNullableValue(); }
			set { rbDifferentVersion.IsChecked = value; }
		}
		#endregion Public Properties
	}
}
