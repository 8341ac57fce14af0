/*
 * Checks the playlist and media wrappers against in-memory doubles of the player interfaces. A
 * two-item playlist is read back through WmpPlaylist, and its order, name, tags, year parsing and
 * wrapper equality are asserted.
 */
using System.Collections.Generic;
using System.Linq;

using WMPLib;
using WmpTile.Wrappers.WindowsMediaPlayer;
using Xunit;

namespace WmpTile.Tests {
    public class WrapperTests {
        /// <summary>
        /// A media item of the test's own; the player's control can't be created here.
        /// </summary>
        private class Media : IWMPMedia {
            /// <summary>
            /// An unset tag reads as an empty string, and the empty-year case below relies on that.
            /// </summary>
            public Dictionary<string, string> Tags = new Dictionary<string, string>();
            public string name { get; set; }
            public string sourceURL { get; set; }
            public string getItemInfo(string name) {
                return Tags.TryGetValue(name, out string value) ? value : "";
            }
            public void setItemInfo(string name, string value) {
                Tags[name] = value;
            }
            /// <summary>
            /// Identity is by reference, so only wrappers of the same double compare equal.
            /// </summary>
            public bool get_isIdentical(IWMPMedia other) {
                return ReferenceEquals(this, other);
            }
        }

        private class Playlist : IWMPPlaylist {
            public List<IWMPMedia> Items = new List<IWMPMedia>();
            public int count {
                get {
                    return Items.Count;
                }
            }
            public string name { get; set; }
            public IWMPMedia get_Item(int index) {
                return Items[index];
            }
            public void appendItem(IWMPMedia media) {
                Items.Add(media);
            }
        }

        [Fact]
        public void PlaylistReadsBackItemsInOrderWithTheirTags() {
            Media first = new Media { sourceURL = "/music/a.mp3" };
            first.setItemInfo("Title", "First");
            first.setItemInfo("Author", "Artist");
            first.setItemInfo("WM/AlbumTitle", "Album");
            first.setItemInfo("WM/Genre", "Rock");
            first.setItemInfo("ReleaseDateYear", "1999");
            Media second = new Media { sourceURL = "/music/b.mp3" };
            second.setItemInfo("Title", "Second");
            Playlist list = new Playlist { name = "Mix" };
            list.appendItem(first);
            list.appendItem(second);

            WmpPlaylist playlist = new WmpPlaylist(list);
            // ToList enumerates once, so items holds wrappers made apart from the ones built in
            // the asserts below.
            List<WmpMediaItem> items = playlist.ToList();

            Assert.Equal(2, playlist.Count);
            Assert.Equal("Mix", playlist.Title);
            Assert.Equal(new[] { "First", "Second" }, items.Select(item => item.Title));
            Assert.Equal(new[] { "Artist", "Album", "Rock" }, new[] { items[0].Artist, items[0].AlbumTitle, items[0].Genre });
            Assert.Equal(1999, items[0].ReleaseYear);
            // The second item has no ReleaseDateYear tag, so getItemInfo gives an empty string,
            // int.TryParse fails and the year is 0.
            Assert.Equal(0, items[1].ReleaseYear);
            // Two separate wrappers of the same Media are equal because Equals asks
            // get_isIdentical, which finds the same reference; the first item's wrapper is not
            // equal to it.
            Assert.Equal(new WmpMediaItem(second), items[1]);
            Assert.NotEqual(new WmpMediaItem(second), items[0]);
        }
    }
}
