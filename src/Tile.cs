/*
 * Defines the sidebar tile that owns the compact player content and the flyout, and keeps its
 * options in the sidebar Settings store under the tile's Guid. Each time the flyout opens, it is
 * refilled from the player control's current media and playlist. The refill picks one of three
 * states: playing, remotely connected without media, or not started. The option properties are
 * static and read or write stored values. Their setters also apply the change at once to the most
 * recently created sidebar content.
 */
using System;
using System.Windows;

using Applications.Sidebar;

namespace WmpTile {
    public class Tile : BaseTile {
        /// <summary>
        /// This field is static so the static option setters can reach it; each new Tile replaces
        /// it with fresh content.
        /// </summary>
        internal static Controls.ForegroundContent _sidebarContent;
        internal Controls.FlyoutContent _flyoutContent;

        /// <summary>
        /// Key under which all of this tile's settings are stored.
        /// </summary>
        internal static Guid Guid = new Guid("{9B4FB2A8-408D-4ba3-941C-4587DCDA3953}");

        public Tile() {
            _sidebarContent = new Controls.ForegroundContent();
            _flyoutContent = new Controls.FlyoutContent();
            hasFlyout = true;
            hasConfigWindow = true;
            this.FlyoutOpened += new FlyoutDelegate(OnFlyoutOpened);
        }

        #region OnFlyoutOpened method
        /// <summary>
        /// Runs on every opening, so the shown data is a snapshot taken at that moment.
        /// </summary>
        private void OnFlyoutOpened(FlyoutEventArgs e) {
            Controls.FlyoutContent flyoutContent = _flyoutContent;
            Controls.ForegroundContent sidebarContent = _sidebarContent;

            // flyout height stuff
            if (flyoutContent.playlistExpander.IsExpanded) {
                // The window height follows the playlist expander: taller when the list is open.
                Window.GetWindow(flyoutContent).Height = 316;
            } else {
                Window.GetWindow(flyoutContent).Height = 196;
            }
            // NaN clears any fixed height so the content sizes itself to the window.
            flyoutContent.Height = double.NaN;

            // fill flyout with data about media playing in wmp
            if (sidebarContent.WmpControl.CurrentMedia != null) { //wmp is playing something
                Wrappers.WindowsMediaPlayer.WmpMediaItem mediaItem = sidebarContent.WmpControl.CurrentMedia;
                // Tracks without a picture fall back to NoArt.png next to the tile DLL.
                if (mediaItem.Picture != null) {
                    (flyoutContent.FindResource("AlbumArtBrush") as System.Windows.Media.ImageBrush).ImageSource = mediaItem.Picture;
                } else {
                    (flyoutContent.FindResource("AlbumArtBrush") as System.Windows.Media.ImageBrush).ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(UsefulMethods.getTileDllPath() + @"\NoArt.png"));
                }

                flyoutContent.trackLabel.Content = mediaItem.Title;
                flyoutContent.artistLabel.Content = mediaItem.Artist;
                flyoutContent.albumLabel.Content = mediaItem.AlbumTitle;
                flyoutContent.genreLabel.Content = mediaItem.Genre;
                // A year of 0 means none is known, so the label is blank instead of showing 0.
                if (mediaItem.ReleaseYear != 0) {
                    flyoutContent.yearLabel.Content = mediaItem.ReleaseYear;
                } else {
                    flyoutContent.yearLabel.Content = "";
                }
            } else if (sidebarContent.WmpControl.IsRemotelyConnected) {
                (flyoutContent.FindResource("AlbumArtBrush") as System.Windows.Media.ImageBrush).ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(UsefulMethods.getTileDllPath() + @"\Icon.png"));

                // When connected remotely with no current media, the tile icon and name are shown
                // with the translated no-media text.
                flyoutContent.trackLabel.Content = "Windows Media Player Tile";
                flyoutContent.artistLabel.Content = International.Translate("Flyout", "NoMedia");
                flyoutContent.albumLabel.Content = flyoutContent.genreLabel.Content = flyoutContent.yearLabel.Content = "";
            } else { // not remote, not playing - nothing is playing
                (flyoutContent.FindResource("AlbumArtBrush") as System.Windows.Media.ImageBrush).ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(UsefulMethods.getTileDllPath() + @"\Icon.png"));

                // When the player is not started, the layout stays the same with a different
                // message. Album, genre and year are cleared so values from an earlier opening do
                // not linger.
                flyoutContent.trackLabel.Content = "Windows Media Player Tile";
                flyoutContent.artistLabel.Content = International.Translate("Flyout", "WmpNotStarted");
                flyoutContent.albumLabel.Content = flyoutContent.genreLabel.Content = flyoutContent.yearLabel.Content = "";
            }
            (flyoutContent.FindResource("AlbumArtRefBrush") as System.Windows.Media.ImageBrush).ImageSource = (flyoutContent.FindResource("AlbumArtBrush") as System.Windows.Media.ImageBrush).ImageSource;

            // A null or empty playlist disables and collapses the expander, which also gives the
            // window its shorter height on the next opening.
            if (sidebarContent.WmpControl.CurrentPlaylist == null || sidebarContent.WmpControl.CurrentPlaylist.Count == 0) {
                flyoutContent.playlistExpander.IsEnabled = false;
                flyoutContent.playlistExpander.IsExpanded = false;
                flyoutContent.playlistExpander.Header = International.Translate("Flyout", "EmptyPlaylist");
            } else {
                flyoutContent.playlistExpander.IsEnabled = true;
                // The list is bound directly to the player's playlist, and the current track is
                // selected when there is one.
                flyoutContent.playList.IsSynchronizedWithCurrentItem = true;
                flyoutContent.playList.ItemsSource = sidebarContent.WmpControl.CurrentPlaylist;
                if (sidebarContent.WmpControl.CurrentMedia != null) {
                    flyoutContent.playList.SelectedItem = sidebarContent.WmpControl.CurrentMedia;
                }
                // The translated NowPlaying text is used as a format string whose {0} takes the
                // playlist title.
                flyoutContent.playlistExpander.Header = string.Format(International.Translate("Flyout", "NowPlaying"), sidebarContent.WmpControl.CurrentPlaylist.Title);
            }
        }
        #endregion

        #region Content definitions
        public override FrameworkElement FlyoutContent {
            get {
                return _flyoutContent;
            }
        }

        public override FrameworkElement SidebarContent {
            get {
                return _sidebarContent;
            }
        }
        #endregion

        #region Configuration stuff
        /// <summary>
        /// A new window is created on each read.
        /// </summary>
        public override Window ConfigurationWindow {
            get {
                return new ConfigWindow();
            }
        }

        public static bool IsVisualizationEnabled {
            get {
                // A missing setting counts as true, so visualization is on by default.
                return Settings.GetSetting(Guid, "IsVisualizationVisible") == null || (bool)Settings.GetSetting(Guid, "IsVisualizationVisible");
            }
            set {
                Settings.StoreSetting(Guid, "IsVisualizationVisible", value);
                // The setter only touches the UI if a Tile has already created sidebar content.
                if (_sidebarContent != null) {
                    if (value) {
                        _sidebarContent.WmpControl.Visibility = Visibility.Visible;
                    } else {
                        _sidebarContent.WmpControl.Visibility = Visibility.Hidden;
                    }
                }
            }
        }

        /// <summary>
        /// Like most options here, this defaults to true when never stored.
        /// </summary>
        public static bool ReplacePlaylistByDropped {
            get {
                return Settings.GetSetting(Guid, "ReplacePlaylistByDropped") == null || (bool)Settings.GetSetting(Guid, "ReplacePlaylistByDropped");
            }
            set {
                Settings.StoreSetting(Guid, "ReplacePlaylistByDropped", value);
            }
        }

        public static bool IsAlbumArtEnabled {
            get {
                return Settings.GetSetting(Guid, "IsAlbumArtVisible") == null || (bool)Settings.GetSetting(Guid, "IsAlbumArtVisible");
            }
            set {
                Settings.StoreSetting(Guid, "IsAlbumArtVisible", value);
                if (_sidebarContent != null) {
                    if (value) {
                        _sidebarContent.albumArt.Visibility = _sidebarContent.albumArt2.Visibility = Visibility.Visible;
                    } else {
                        _sidebarContent.albumArt.Visibility = _sidebarContent.albumArt2.Visibility = Visibility.Hidden;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the other options, this one defaults to false. A KeyNotFoundException from the
        /// lookup is also treated as false.
        /// </summary>
        public static bool IsCaptionsAlwaysShown {
            get {
                try {
                    if (Settings.GetSetting(Guid, "IsCaptionsAlwaysShown") == null) {
                        return false;
                    }
                    return (bool)Settings.GetSetting(Guid, "IsCaptionsAlwaysShown");
                } catch (System.Collections.Generic.KeyNotFoundException) {
                    return false;
                }
            }
            set {
                Settings.StoreSetting(Guid, "IsCaptionsAlwaysShown", value);
                if (_sidebarContent != null) {
                    // Always showing captions swaps the scrolling title panel for its static copy;
                    // Collapsed frees the space of the hidden one.
                    if (value) {
                        _sidebarContent.TitleAlbumScrollPanel.Visibility = Visibility.Collapsed;
                        _sidebarContent.TitleAlbumScrollPanelStatic.Visibility = Visibility.Visible;
                    } else {
                        _sidebarContent.TitleAlbumScrollPanel.Visibility = Visibility.Visible;
                        _sidebarContent.TitleAlbumScrollPanelStatic.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        public static bool Use64Bit {
            get {
                // Returns false on any machine whose machine-level PROCESSOR_ARCHITECTURE is not
                // AMD64, whatever was stored; otherwise a missing setting means true.
                if (Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE", EnvironmentVariableTarget.Machine) != "AMD64") {
                    return false;
                }

                return Settings.GetSetting(Guid, "Use64Bit") == null || (bool)Settings.GetSetting(Guid, "Use64Bit");
            }
            set {
                // Stores the value even on machines where the getter ignores it.
                Settings.StoreSetting(Guid, "Use64Bit", value);
            }
        }
        #endregion
    }
}
