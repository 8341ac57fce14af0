// Plain stand-in for Windows Media Player's type library (WMPLib) and its ActiveX control
// (AxWMPLib): only the members that the tile's wrapper calls. It keeps the player's books
// (media, playlists, the current item) but plays nothing.
using System;
using System.Collections.Generic;
using System.IO;

namespace WMPLib {
    public interface IWMPMedia {
        string name { get; set; }
        string sourceURL { get; }
        string getItemInfo(string bstrItemName);
        void setItemInfo(string bstrItemName, string bstrVal);
        bool get_isIdentical(IWMPMedia pIWMPMedia);
    }

    public interface IWMPPlaylist {
        int count { get; }
        string name { get; set; }
        IWMPMedia get_Item(int lIndex);
        void appendItem(IWMPMedia pIWMPMedia);
    }

    /// <summary>
    /// A media item: its Title is the file's name without extension, as the player names a file
    /// without tags; other attributes are empty until set.
    /// </summary>
    internal class Media : IWMPMedia {
        private Dictionary<string, string> attributes = new Dictionary<string, string>();
        private string url;

        public Media(string url) {
            this.url = url;
            attributes["Title"] = Path.GetFileNameWithoutExtension(url);
        }

        public string name {
            get {
                return getItemInfo("Title");
            }
            set {
                setItemInfo("Title", value);
            }
        }

        public string sourceURL {
            get {
                return url;
            }
        }

        public string getItemInfo(string bstrItemName) {
            string value;
            return attributes.TryGetValue(bstrItemName, out value) ? value : "";
        }

        public void setItemInfo(string bstrItemName, string bstrVal) {
            attributes[bstrItemName] = bstrVal;
        }

        public bool get_isIdentical(IWMPMedia pIWMPMedia) {
            return ReferenceEquals(this, pIWMPMedia);
        }
    }

    internal class Playlist : IWMPPlaylist {
        private List<IWMPMedia> items = new List<IWMPMedia>();

        public Playlist(string name) {
            this.name = name;
        }

        public int count {
            get {
                return items.Count;
            }
        }

        public string name { get; set; }

        public IWMPMedia get_Item(int lIndex) {
            return items[lIndex];
        }

        public void appendItem(IWMPMedia pIWMPMedia) {
            items.Add(pIWMPMedia);
        }
    }
}

namespace AxWMPLib {
    public delegate void _WMPOCXEvents_CurrentItemChangeEventHandler(object sender, _WMPOCXEvents_CurrentItemChangeEvent e);

    public class _WMPOCXEvents_CurrentItemChangeEvent {
        public object pdispMedia;

        public _WMPOCXEvents_CurrentItemChangeEvent(object pdispMedia) {
            this.pdispMedia = pdispMedia;
        }
    }

    /// <summary>
    /// The player control; its area stands for the visualization and stays blank.
    /// </summary>
    public class AxWindowsMediaPlayer : System.Windows.Forms.Control {
        private WMPLib.IWMPMedia media;
        private WMPLib.IWMPPlaylist playlist;

        public event _WMPOCXEvents_CurrentItemChangeEventHandler CurrentItemChange;

        public WMPLib.IWMPMedia currentMedia {
            get {
                return media;
            }
        }

        /// <summary>
        /// Setting a playlist makes its first item current.
        /// </summary>
        public WMPLib.IWMPPlaylist currentPlaylist {
            get {
                return playlist;
            }
            set {
                playlist = value;
                media = value != null && value.count > 0 ? value.get_Item(0) : null;
                if (CurrentItemChange != null) {
                    CurrentItemChange(this, new _WMPOCXEvents_CurrentItemChangeEvent(media));
                }
            }
        }

        public WMPLib.IWMPMedia newMedia(string bstrURL) {
            return new WMPLib.Media(bstrURL);
        }

        public WMPLib.IWMPPlaylist newPlaylist(string bstrName, string bstrURL) {
            return new WMPLib.Playlist(bstrName);
        }
    }
}
