/*
 * Framework helpers: listener list setup, quitting, opening the store page of the current
 * platform, and reading or writing the project's Android manifest
 * (Assets/Plugins/Android/AndroidManifest.xml), whose android: attributes the settings editors
 * fetch and set.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

namespace LorvaTor
{
    public static class Utils
    {
        private const string c_AndroidNamespace = "http://schemas.android.com/apk/res/android";
        private const string c_GooglePlayUrl = "https://play.google.com/store/apps/details?id=";
        private const string c_AppStoreUrl = "https://apps.apple.com/app/";

        private static string AndroidManifestPath
        {
            get { return Path.Combine(Application.dataPath, "Plugins/Android/AndroidManifest.xml"); }
        }

        #region Lists
        /// <summary>
        /// Creates the list when it is null, otherwise empties it.
        /// </summary>
        public static void InitAndClearDic<T>(ref SortedList<int, T> i_List)
        {
            if (i_List == null)
                i_List = new SortedList<int, T>();
            else
                i_List.Clear();
        }
        #endregion

        #region Application
        public static void QuitApplication()
        {
            Application.Quit();
        }

        /// <summary>
        /// Opens the store page of the platform the game runs on: the App Store on iOS, Google Play
        /// everywhere else.
        /// </summary>
        public static void OpenUrlStore(string i_AndroidStoreId, string i_IosStoreId)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
                Application.OpenURL(c_AppStoreUrl + "id" + i_IosStoreId);
            else
                Application.OpenURL(c_GooglePlayUrl + i_AndroidStoreId);
        }
        #endregion

        #region Android Manifest
        /// <summary>
        /// Returns the attribute of the first element matching the selector, e.g.
        /// ("android:name='applovin.sdk.key'", "android:value"), or an empty string when the
        /// manifest, the element or the attribute is missing.
        /// </summary>
        public static string FetchAndroidManifestData(string i_NodeSelector, string i_Attribute)
        {
            XmlDocument manifest = loadAndroidManifest();
            if (manifest == null)
                return string.Empty;

            XmlElement element = findManifestElement(manifest, i_NodeSelector);
            if (element == null)
                return string.Empty;
            return getAttribute(element, i_Attribute);
        }

        /// <summary>
        /// Sets the attribute of the first element matching the selector and saves the manifest.
        /// </summary>
        public static void SaveAndroidManifestData(string i_Value, string i_NodeSelector, string i_Attribute)
        {
            XmlDocument manifest = loadAndroidManifest();
            if (manifest == null)
                return;

            XmlElement element = findManifestElement(manifest, i_NodeSelector);
            if (element == null)
                return;
            setAttribute(element, i_Attribute, i_Value ?? string.Empty);
            manifest.Save(AndroidManifestPath);
        }

        /// <summary>
        /// Writes the bundle id into the manifest's package attribute.
        /// </summary>
        public static void UpdateAndroidManifestPackageName(string i_BundleId)
        {
            XmlDocument manifest = loadAndroidManifest();
            if (manifest == null)
                return;

            manifest.DocumentElement.SetAttribute("package", i_BundleId ?? string.Empty);
            manifest.Save(AndroidManifestPath);
        }

        private static XmlDocument loadAndroidManifest()
        {
            if (!File.Exists(AndroidManifestPath))
                return null;
            XmlDocument manifest = new XmlDocument();
            manifest.PreserveWhitespace = true;
            manifest.Load(AndroidManifestPath);
            return manifest;
        }

        /// <summary>
        /// The selector is an attribute test, as in an XPath predicate: "android:name='value'".
        /// </summary>
        private static XmlElement findManifestElement(XmlDocument i_Manifest, string i_NodeSelector)
        {
            XmlNamespaceManager namespaces = new XmlNamespaceManager(i_Manifest.NameTable);
            namespaces.AddNamespace("android", c_AndroidNamespace);
            return i_Manifest.SelectSingleNode("//*[@" + i_NodeSelector + "]", namespaces) as XmlElement;
        }

        private static string getAttribute(XmlElement i_Element, string i_Attribute)
        {
            string localName;
            string namespaceUri = splitAttributeName(i_Element, i_Attribute, out localName);
            return namespaceUri == null ? i_Element.GetAttribute(localName) : i_Element.GetAttribute(localName, namespaceUri);
        }

        private static void setAttribute(XmlElement i_Element, string i_Attribute, string i_Value)
        {
            string localName;
            string namespaceUri = splitAttributeName(i_Element, i_Attribute, out localName);
            if (namespaceUri == null)
                i_Element.SetAttribute(localName, i_Value);
            else
                i_Element.SetAttribute(localName, namespaceUri, i_Value);
        }

        /// <summary>
        /// "android:value" is the attribute value in the android namespace; another prefix is
        /// looked up on the element, and a name without prefix has no namespace.
        /// </summary>
        private static string splitAttributeName(XmlElement i_Element, string i_Attribute, out string i_LocalName)
        {
            int colon = i_Attribute.IndexOf(':');
            if (colon < 0)
            {
                i_LocalName = i_Attribute;
                return null;
            }
            i_LocalName = i_Attribute.Substring(colon + 1);
            string prefix = i_Attribute.Substring(0, colon);
            return prefix == "android" ? c_AndroidNamespace : i_Element.GetNamespaceOfPrefix(prefix);
        }
        #endregion
    }
}
