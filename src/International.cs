/*
 * Loads one XML file of UI strings on first use and serves lookups from that cached document. The
 * file comes from the current UI culture's folder beside the tile DLL, with en-us as the fallback.
 */
using System;
using System.Windows;
using System.Xml;

using Applications.Sidebar;

namespace WmpTile {
    public class International {
        internal static XmlDocument cache = new XmlDocument();

        internal static string locale = "en-us";

        static International() {
            locale = System.Globalization.CultureInfo.CurrentUICulture.Name.ToLower();
            // If neither the culture file nor the English file exists, a message is shown and the
            // exception escapes the static constructor, so first use of the class fails.
            if (!System.IO.File.Exists(UsefulMethods.getTileDllPath() + "\\" + locale + "\\Strings.xml")) {
                if (!System.IO.File.Exists(UsefulMethods.getTileDllPath() + "\\en-us\\Strings.xml")) {
                    MessageBox.Show("English translation file for Windows Media Player Tile not found. Please download tile again.");
                    throw new System.IO.FileNotFoundException("Translation file \"" + UsefulMethods.getTileDllPath() + "\\en-us\\Strings.xml\" not found.");
                } else {
                    locale = "en-us";
                }
            }
            International.cache.Load(UsefulMethods.getTileDllPath() + "\\" + locale + "\\Strings.xml");
        }

        /// <summary>
        /// Returns the text of element key under element block below the root, e.g. Flyout/NoMedia;
        /// a missing element gives a visible placeholder, not an exception.
        /// </summary>
        public static string Translate(string block, string key) {
            XmlNode localeBlock = International.cache.DocumentElement;
            if (localeBlock[block] == null || localeBlock[block][key] == null) {
                return string.Format("LOCALIZED STRING MISSING: {0}/{1}", block, key);
            }
            return localeBlock[block][key].InnerText;
        }
    }
}
