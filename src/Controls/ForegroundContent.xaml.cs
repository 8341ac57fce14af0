using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

using Applications.Sidebar;
using WmpTile.Wrappers.WindowsMediaPlayer;

namespace WmpTile.Controls {
    /// <summary>
    /// The tile's face in the sidebar: visualization, album art and a caption of what plays.
    /// </summary>
    public partial class ForegroundContent : UserControl {
        public ForegroundContent() {
            InitializeComponent();
            // Tile's setters change only a live view, so a new one applies the stored settings.
            WmpControl.Visibility = Tile.IsVisualizationEnabled ? Visibility.Visible : Visibility.Hidden;
            albumArt.Visibility = albumArt2.Visibility = Tile.IsAlbumArtEnabled ? Visibility.Visible : Visibility.Hidden;
            TitleAlbumScrollPanel.Visibility = Tile.IsCaptionsAlwaysShown ? Visibility.Collapsed : Visibility.Visible;
            TitleAlbumScrollPanelStatic.Visibility = Tile.IsCaptionsAlwaysShown ? Visibility.Visible : Visibility.Collapsed;

            WmpControl.CurrentMediaChanged += new EventHandler(OnCurrentMediaChanged);
            this.Drop += new DragEventHandler(OnDrop);
        }

        /// <summary>
        /// Art and caption follow the current media, and are cleared when there is none.
        /// </summary>
        private void OnCurrentMediaChanged(object sender, EventArgs e) {
            WmpMediaItem mediaItem = WmpControl.CurrentMedia;
            string caption = "";
            albumArt.Source = null;
            if (mediaItem != null) {
                albumArt.Source = mediaItem.Picture ?? new BitmapImage(new Uri(UsefulMethods.getTileDllPath() + @"\NoArt.png"));
                caption = string.IsNullOrEmpty(mediaItem.AlbumTitle) ? mediaItem.Title : mediaItem.Title + " - " + mediaItem.AlbumTitle;
            }
            albumArt2.Source = albumArt.Source;
            TitleAlbumScrollPanel.Content = TitleAlbumScrollPanelStatic.Text = caption;
        }

        private void OnDrop(object sender, DragEventArgs e) {
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (files != null && files.Length > 0) {
                WmpControl.PlayFiles(files, Tile.ReplacePlaylistByDropped);
            }
        }
    }
}
