using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using WMPLib;

namespace WmpTile.Wrappers.WindowsMediaPlayer {
    /// <summary>
    /// Reads the tags of one media item of the player.
    /// </summary>
    public class WmpMediaItem {
        private IWMPMedia media;

        public WmpMediaItem(IWMPMedia media) {
            this.media = media;
        }

        public string Title {
            get {
                return media.getItemInfo("Title");
            }
        }

        public string Artist {
            get {
                return media.getItemInfo("Author");
            }
        }

        public string AlbumTitle {
            get {
                return media.getItemInfo("WM/AlbumTitle");
            }
        }

        public string Genre {
            get {
                return media.getItemInfo("WM/Genre");
            }
        }

        /// <summary>
        /// 0 when the year is missing or not a number, which Tile shows as no year.
        /// </summary>
        public int ReleaseYear {
            get {
                int year;
                return int.TryParse(media.getItemInfo("ReleaseDateYear"), out year) ? year : 0;
            }
        }

        /// <summary>
        /// The album picture that the player keeps as Folder.jpg beside the media file; null when
        /// there is none.
        /// </summary>
        public ImageSource Picture {
            get {
                string path = Path.Combine(Path.GetDirectoryName(media.sourceURL), "Folder.jpg");
                return File.Exists(path) ? new BitmapImage(new Uri(path)) : null;
            }
        }

        /// <summary>
        /// Each read of the player makes a new wrapper, so two wrappers of the same item must be
        /// equal for the flyout's list to select the playing one.
        /// </summary>
        public override bool Equals(object obj) {
            WmpMediaItem other = obj as WmpMediaItem;
            return other != null && media.get_isIdentical(other.media);
        }

        public override int GetHashCode() {
            return media.sourceURL.GetHashCode();
        }
    }
}
