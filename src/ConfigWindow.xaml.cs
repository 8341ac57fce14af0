using System;
using System.Windows;
using System.Windows.Controls;

namespace WmpTile {
    /// <summary>
    /// Settings window: one box for each setting of Tile, stored only on OK.
    /// </summary>
    public partial class ConfigWindow : Window {
        public ConfigWindow() {
            InitializeComponent();
            // Each box and button is named after its key in the Config block of Strings.xml.
            Title = International.Translate("Config", "Title");
            foreach (ContentControl control in new ContentControl[] { IsVisualizationEnabled, IsAlbumArtEnabled, IsCaptionsAlwaysShown, ReplacePlaylistByDropped, Use64Bit, Ok, Cancel }) {
                control.Content = International.Translate("Config", control.Name);
            }
            IsVisualizationEnabled.IsChecked = Tile.IsVisualizationEnabled;
            IsAlbumArtEnabled.IsChecked = Tile.IsAlbumArtEnabled;
            IsCaptionsAlwaysShown.IsChecked = Tile.IsCaptionsAlwaysShown;
            ReplacePlaylistByDropped.IsChecked = Tile.ReplacePlaylistByDropped;
            Use64Bit.IsChecked = Tile.Use64Bit;
            Ok.Click += new RoutedEventHandler(OnOkClick);
            Cancel.Click += new RoutedEventHandler(OnCancelClick);
        }

        /// <summary>
        /// Stores through Tile's setters, which also change the live sidebar view.
        /// </summary>
        private void OnOkClick(object sender, RoutedEventArgs e) {
            Tile.IsVisualizationEnabled = IsVisualizationEnabled.IsChecked == true;
            Tile.IsAlbumArtEnabled = IsAlbumArtEnabled.IsChecked == true;
            Tile.IsCaptionsAlwaysShown = IsCaptionsAlwaysShown.IsChecked == true;
            Tile.ReplacePlaylistByDropped = ReplacePlaylistByDropped.IsChecked == true;
            Tile.Use64Bit = Use64Bit.IsChecked == true;
            Close();
        }

        private void OnCancelClick(object sender, RoutedEventArgs e) {
            Close();
        }
    }
}
