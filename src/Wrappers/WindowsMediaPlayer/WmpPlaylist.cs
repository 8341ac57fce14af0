/*
 * Presents a player playlist as an enumerable of WmpMediaItem wrappers in index order. Each
 * enumeration wraps every item anew, so the wrappers are new objects that still compare equal to
 * other wrappers of the same item through WmpMediaItem.Equals.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using WMPLib;

namespace WmpTile.Wrappers.WindowsMediaPlayer {
    /// <summary>
    /// The player's playlist as items in playlist order, for the flyout's list.
    /// </summary>
    public class WmpPlaylist : IEnumerable<WmpMediaItem> {
        private IWMPPlaylist playlist;

        public WmpPlaylist(IWMPPlaylist playlist) {
            this.playlist = playlist;
        }

        public int Count {
            get {
                return playlist.count;
            }
        }

        public string Title {
            get {
                return playlist.name;
            }
        }

        public IEnumerator<WmpMediaItem> GetEnumerator() {
            // The count is reread on each step, so an empty playlist yields nothing.
            for (int i = 0; i < playlist.count; i++) {
                yield return new WmpMediaItem(playlist.get_Item(i));
            }
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
    }
}
