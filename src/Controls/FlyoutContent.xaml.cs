using System;
using System.Windows;
using System.Windows.Controls;

namespace WmpTile.Controls {
    /// <summary>
    /// The flyout: tags and art of the current media and the playlist; Tile fills it on opening.
    /// </summary>
    public partial class FlyoutContent : UserControl {
        public FlyoutContent() {
            InitializeComponent();
            playlistExpander.Expanded += new RoutedEventHandler(OnExpanderChanged);
            playlistExpander.Collapsed += new RoutedEventHandler(OnExpanderChanged);
        }

        /// <summary>
        /// Tile sets the window's height only on opening, so opening or shutting the playlist later
        /// resizes it to the same heights.
        /// </summary>
        private void OnExpanderChanged(object sender, RoutedEventArgs e) {
            Window window = Window.GetWindow(this);
            if (window != null) {
                window.Height = playlistExpander.IsExpanded ? 316 : 196;
            }
        }
    }
}
