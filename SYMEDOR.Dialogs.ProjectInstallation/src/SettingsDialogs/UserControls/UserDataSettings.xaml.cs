/*
 * Code-behind for the user data group: a copy checkbox, an overwrite checkbox and a directory text
 * box. A browse button opens a Windows Forms folder picker.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using SYMEDOR.Dialogs.Extensions;
using SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.Interfaces;


namespace SYMEDOR.Dialogs.ProjectInstallation.SettingsDialogs.UserControls;

public partial class UserDataSettings : IUserDataSettings
{
    public UserDataSettings()
    {
        InitializeComponent();
        btBrowse.Click += BrowseLocalFolder;
    }

    private void BrowseLocalFolder(object sender, RoutedEventArgs e)
    {
        // The picker starts at the typed directory when one is set. Cancelling leaves the text
        // unchanged.
        var startFolder = UserDataDirectory;
        // The using declaration disposes the dialog when the method returns.
        using var dialog = new FolderBrowserDialog();
        if (!string.IsNullOrEmpty(startFolder))
        {
            dialog.SelectedPath = startFolder;
        }

        if (dialog.ShowDialog() == DialogResult.OK)
        {
            UserDataDirectory = dialog.SelectedPath;
        }
    }

    public bool CopyUserDirectory
    {
        get => chCopyDirectoryUserFiles.IsChecked.ReturnNullableValue();
        set => chCopyDirectoryUserFiles.IsChecked = value;
    }
    public bool Overwrite
    {
        get => chOverwriteUserFiles.IsChecked.ReturnNullableValue();
        set => chOverwriteUserFiles.IsChecked = value;
    }
    public string UserDataDirectory
    {
        get => tUserDirectory.Text;
        set => tUserDirectory.Text = value;
    }
}
