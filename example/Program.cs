using System;
using System.Windows;
using System.Windows.Input;

using WmpTile;

namespace Example {
    /// <summary>
    /// Does the sidebar's part: shows the tile's sidebar content, its flyout on a click and its
    /// settings window on a right click.
    /// </summary>
    public static class Program {
        private static Tile tile;

        [STAThread]
        public static void Main() {
            Application application = new Application();
            tile = new Tile();
            Window sidebar = new Window();
            sidebar.Title = "Sidebar";
            sidebar.SizeToContent = SizeToContent.WidthAndHeight;
            sidebar.Content = tile.SidebarContent;
            sidebar.MouseLeftButtonUp += new MouseButtonEventHandler(OnLeftClick);
            sidebar.MouseRightButtonUp += new MouseButtonEventHandler(OnRightClick);
            application.Run(sidebar);
        }

        private static void OnLeftClick(object sender, MouseButtonEventArgs e) {
            // A flyout still open is shown again and refilled; the tile keeps one flyout content.
            Window flyout = Window.GetWindow(tile.FlyoutContent);
            if (flyout == null) {
                flyout = new Window();
                flyout.Title = "Flyout";
                flyout.SizeToContent = SizeToContent.Width;
                flyout.Content = tile.FlyoutContent;
                flyout.Closed += new EventHandler(OnFlyoutClosed);
            }
            flyout.Show();
            tile.RaiseFlyoutOpened();
        }

        /// <summary>
        /// Frees the flyout content for the next flyout window.
        /// </summary>
        private static void OnFlyoutClosed(object sender, EventArgs e) {
            ((Window)sender).Content = null;
        }

        private static void OnRightClick(object sender, MouseButtonEventArgs e) {
            tile.ConfigurationWindow.ShowDialog();
        }
    }
}
