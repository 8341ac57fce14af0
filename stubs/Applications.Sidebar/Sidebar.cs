// Plain stand-in for the desktop sidebar program that loads tiles: only what the tile and the
// start use. The real host is not rebuilt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Applications.Sidebar {
    public delegate void FlyoutDelegate(FlyoutEventArgs e);

    public class FlyoutEventArgs : EventArgs {
    }

    /// <summary>
    /// What every tile derives from: the host shows its contents and raises FlyoutOpened.
    /// </summary>
    public abstract class BaseTile {
        protected bool hasFlyout;
        protected bool hasConfigWindow;

        public event FlyoutDelegate FlyoutOpened;

        public abstract FrameworkElement SidebarContent { get; }
        public abstract FrameworkElement FlyoutContent { get; }
        public abstract Window ConfigurationWindow { get; }

        /// <summary>
        /// Called by the host once its flyout window shows FlyoutContent.
        /// </summary>
        public void RaiseFlyoutOpened() {
            if (FlyoutOpened != null) {
                FlyoutOpened(new FlyoutEventArgs());
            }
        }
    }

    /// <summary>
    /// Settings kept per tile Guid in memory while the host runs.
    /// </summary>
    public static class Settings {
        private static Dictionary<Guid, Dictionary<string, object>> store = new Dictionary<Guid, Dictionary<string, object>>();

        /// <summary>
        /// Null for a setting never stored.
        /// </summary>
        public static object GetSetting(Guid tile, string name) {
            Dictionary<string, object> settings;
            object value;
            if (store.TryGetValue(tile, out settings) && settings.TryGetValue(name, out value)) {
                return value;
            }
            return null;
        }

        public static void StoreSetting(Guid tile, string name, object value) {
            if (!store.ContainsKey(tile)) {
                store[tile] = new Dictionary<string, object>();
            }
            store[tile][name] = value;
        }
    }

    public static class UsefulMethods {
        /// <summary>
        /// The folder of the calling tile's DLL; not inlined, so the calling assembly is the tile's.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string getTileDllPath() {
            return Path.GetDirectoryName(Assembly.GetCallingAssembly().Location);
        }
    }
}
