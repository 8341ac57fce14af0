using System;
using System.IO;
using System.Windows.Forms.Integration;

using AxWMPLib;
using WMPLib;

namespace WmpTile.Wrappers.WindowsMediaPlayer {
    /// <summary>
    /// Hosts the player control, whose area shows the visualization, and reads and steers what it
    /// plays.
    /// </summary>
    public class WmpControl : WindowsFormsHost {
        private AxWindowsMediaPlayer player = new AxWindowsMediaPlayer();

        /// <summary>
        /// Raised when the player moves to another media item.
        /// </summary>
        public event EventHandler CurrentMediaChanged;

        public WmpControl() {
            Child = player;
            player.CurrentItemChange += new _WMPOCXEvents_CurrentItemChangeEventHandler(OnCurrentItemChange);
        }

        private void OnCurrentItemChange(object sender, _WMPOCXEvents_CurrentItemChangeEvent e) {
            if (CurrentMediaChanged != null) {
                CurrentMediaChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Null when nothing is current.
        /// </summary>
        public WmpMediaItem CurrentMedia {
            get {
                return player.currentMedia == null ? null : new WmpMediaItem(player.currentMedia);
            }
        }

        /// <summary>
        /// Null when there is no playlist.
        /// </summary>
        public WmpPlaylist CurrentPlaylist {
            get {
                return player.currentPlaylist == null ? null : new WmpPlaylist(player.currentPlaylist);
            }
        }

        /// <summary>
        /// True once the hosted player control is up.
        /// </summary>
        public bool IsRemotelyConnected {
            get {
                return player.Created;
            }
        }

        /// <summary>
        /// Plays dropped files as a new playlist named after the first file, which replaces the
        /// current one, or appends them to the current playlist.
        /// </summary>
        public void PlayFiles(string[] files, bool replacePlaylist) {
            IWMPPlaylist playlist = player.currentPlaylist;
            bool isNew = replacePlaylist || playlist == null;
            if (isNew) {
                playlist = player.newPlaylist(Path.GetFileNameWithoutExtension(files[0]), "");
            }
            foreach (string file in files) {
                playlist.appendItem(player.newMedia(file));
            }
            if (isNew) {
                player.currentPlaylist = playlist;
            }
        }
    }
}
