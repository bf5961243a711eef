/*
 * Maps a bool to WPF visibility. False gives Collapsed rather than Hidden, so the element also
 * gives up its layout space.
 */
using System.Windows;

namespace SYMEDOR.Dialogs.Extensions
{
    public static class UiElementExtensions
    {
        public static void SetVisible(this UIElement instance, bool isVisible)
        {
            if (!isVisible)
            {
                instance.Visibility = Visibility.Collapsed;
            }
            else
            {
                instance.Visibility = Visibility.Visible;
            }
        }
    }
}
