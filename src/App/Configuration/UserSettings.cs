/*
 * Keeps the program's user preferences in one XML document held by a static XmlHelper, and
 * LoadSettings must open it before any property is read or written. LoadSettings makes sure a
 * per-user copy of the settings file exists, copying the one shipped beside the executable when it
 * is missing, and then loads it. Each property finds its value through an XPath or element name
 * taken from StringTable, and many of them cache the parsed result in a static field. Every setter
 * writes the new value and saves the file. Most setters then call LoadSettings again and clear
 * their own cache, so the next read comes from the freshly loaded document. Setters for entries
 * that may be missing from the file fall back to appending a new child element under a shared
 * parent node.
 */
using System;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.IO;

using System.Drawing;

namespace App.Configuration
{
    /// <summary>
    /// Only static members, so all state here is shared by the whole process; nothing in the class
    /// synchronises access to these fields.
    /// </summary>
    class UserSettings
    {
        /// <summary>
        /// Stays null until LoadSettings runs, and the properties use it without a null check, so
        /// LoadSettings must be called first. Each setter that calls LoadSettings swaps in a new
        /// XmlHelper instance, so a reference to an older instance kept elsewhere would not see
        /// later writes.
        /// </summary>
        public static DocumentOrganizer.XmlHelper SettingsDocument = null;
		public static bool Initialized = false;

        public static bool Modified = false;

        //Local Application Data
        public static String SettingsFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + StringTable.GetString(53503);
        
        /// <summary>
        /// Cache for DefaultFont; it stays null until the first read builds the font from the
        /// settings document.
        /// </summary>
        private static Font defaultFont = null;
        
        /// <summary>
        /// The font that will be used for the document tree
        /// </summary>
#region GetsAndSets

        public static Font DefaultFont
        {
            // The font is built only on the first read, and later reads return that same Font
            // object until the setter stores another. Both attribute values come from the node
            // selected by a string-table XPath.
            // That node and its family attribute must exist, because neither lookup has a
            // fallback.
            get
            {
                if (defaultFont == null)
                {
                    // A fixed culture named in the string table parses the stored size, so the
                    // decimal separator does not depend on the user's regional settings; the
                    // setter writes with the same culture.
                    System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(StringTable.GetString(9689));

                    XmlNode attNode = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(52436));
                    string fontType = attNode.Attributes.GetNamedItem(StringTable.GetString(52463)).Value;
                    // Default size kept when the size attribute is absent or its text does not
                    // parse as a float.
                    float fontSize = 9.75f;
                    try
                    {
                        // Any exception here, such as a null attribute or text float.Parse
                        // rejects, is swallowed and leaves fontSize at 9.75.
                        fontSize = float.Parse(attNode.Attributes.GetNamedItem(StringTable.GetString(52484)).Value, culture);
                    }
                    catch
                    {

                    }
                    defaultFont = new Font(fontType, fontSize);
                }
                return defaultFont;
            }
            set
            {
                // The same culture as the getter, so the size written here parses back to the same
                // float there.
                System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(StringTable.GetString(9689));

                XmlNode attNode = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(52436));

                // Both attributes must already exist on the node, since GetNamedItem is used
                // without a null check.
                attNode.Attributes.GetNamedItem(StringTable.GetString(52463)).Value = value.FontFamily.Name;
                attNode.Attributes.GetNamedItem(StringTable.GetString(52484)).Value = value.Size.ToString(culture);

                // Writes to disk at once; this setter does not call LoadSettings.
                SettingsDocument.Save();
                defaultFont = null;
            }
        }

        
        /// <summary>
        /// Always discards the current SettingsDocument and builds a new XmlHelper from the file on
        /// disk. Every setter that calls it afterwards is relying on this to reload what it has
        /// just saved.
        /// </summary>
        public static void LoadSettings()
		{
            SettingsDocument = new DocumentOrganizer.XmlHelper();

            String f1 = SettingsFolder;
            // One string-table entry names both the per-user file and the default file in the
            // startup folder, so the copy keeps the shipped file's name.
            String f = f1 + StringTable.GetString(11579);
            // The folder has to exist before File.Copy, which fails when the destination directory
            // is missing.
            if (Directory.Exists(f1) != true) { Directory.CreateDirectory(f1); }
            // Copies only when no user file exists, so existing preferences are never overwritten
            // by the defaults; File.Copy throws if the shipped default file is also absent.
            if (File.Exists(f) != true)
            {
                File.Copy(Application.StartupPath + StringTable.GetString(11579), f);
            }
            // FilePath is set before Load, and later Save calls on this instance write back to the
            // same per-user path.
            SettingsDocument.FilePath = f;
            SettingsDocument.Load();
        }


        /// <summary>
        /// Tri-state cache for CheckForUpdates: -1 means not read yet, 1 means true, 0 means false.
        /// </summary>
        static int checkForUpdatesState = -1;
        public static bool CheckForUpdates
        {
            get
            {
                // Only the first read touches the document. bool.Parse accepts True or False in
                // any letter case; for any other text the exception reaches the caller and the
                // cache stays -1, so the next read tries again.
                if (checkForUpdatesState == -1)
                {
                    String sVal = SettingsDocument.GetElementText(StringTable.GetString(52497));
                    if (bool.Parse(sVal) == true)
                    {
                        checkForUpdatesState = 1;
                    }
                    else
                    {
                        checkForUpdatesState = 0;
                    }
                    // Parses the text a second time instead of using the cache just set; both give
                    // the same value.
                    return bool.Parse(sVal);
                }
                else
                {
                    if (checkForUpdatesState == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            // value.ToString() writes True or False, which the getter's bool.Parse reads back.
            // Save comes before LoadSettings because the reload replaces the in-memory document,
            // so an unsaved change would be lost. Resetting the cache to -1 makes the next get
            // read the reloaded value.
            set
            {
                SettingsDocument.SetElementText(StringTable.GetString(52497), value.ToString());
                SettingsDocument.Save();
                LoadSettings();
                checkForUpdatesState = -1;
            }
        }
        /// <summary>
        /// Same tri-state cache as CheckForUpdates: -1 unread, 1 true, 0 false.
        /// </summary>
        static int showGridState = -1;
        public static bool ShowGrid
        {
            get
            {
                if (showGridState == -1)
                {
                    // Text that bool.Parse rejects throws out of the getter and leaves the cache
                    // at -1.
                    String sVal = SettingsDocument.GetElementText(StringTable.GetString(52534));
                    if (bool.Parse(sVal) == true)
                    {
                        showGridState = 1;
                    }
                    else
                    {
                        showGridState = 0;
                    }
                    return bool.Parse(sVal);
                }
                else
                {
                    if (showGridState == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            // The order write, save, reload, then clear the cache gives the next get the value as
            // it now stands on disk.
            set
            {
                SettingsDocument.SetElementText(StringTable.GetString(52534), value.ToString());
                SettingsDocument.Save();
                LoadSettings();
                showGridState = -1;
            }
        }
        /// <summary>
        /// Tri-state cache for EnableSpellCheck, with the same -1, 1 and 0 meanings.
        /// </summary>
        static int enableSpellCheckState = -1;
        public static bool EnableSpellCheck
        {
            get
            {
                if (enableSpellCheckState == -1)
                {
                    // Throws to the caller on text bool.Parse rejects; the cache is set only after
                    // a successful parse.
                    String sVal = SettingsDocument.GetElementText(StringTable.GetString(52585));
                    if (bool.Parse(sVal) == true)
                    {
                        enableSpellCheckState = 1;
                    }
                    else
                    {
                        enableSpellCheckState = 0;
                    }
                    return bool.Parse(sVal);
                }
                else
                {
                    if (enableSpellCheckState == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            // Saving before LoadSettings keeps the new value, because the reload rebuilds
            // SettingsDocument from the file.
            set
            {
                SettingsDocument.SetElementText(StringTable.GetString(52585), value.ToString());
                SettingsDocument.Save();
                LoadSettings();
                enableSpellCheckState = -1;
            }
        }
        /// <summary>
        /// Tri-state cache for AutoSave, with the same -1, 1 and 0 meanings.
        /// </summary>
        static int autoSaveState = -1;
        public static bool AutoSave
        {
            get
            {
                if (autoSaveState == -1)
                {
                    String sVal = SettingsDocument.GetElementText(StringTable.GetString(52618));
                    if (bool.Parse(sVal) == true)
                    {
                        autoSaveState = 1;
                    }
                    else
                    {
                        autoSaveState = 0;
                    }
                    return bool.Parse(sVal);
                }
                else
                {
                    if (autoSaveState == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            // Same write, save, reload and cache-reset order as the other plain boolean setters.
            set
            {
                SettingsDocument.SetElementText(StringTable.GetString(52618), value.ToString());
                SettingsDocument.Save();
                LoadSettings();
                autoSaveState = -1;
            }
        }

        /// <summary>
        /// Tri-state cache for ShowStatusBar; unlike the properties above, this getter turns a
        /// failed read into a cached false.
        /// </summary>
        static int showStatusBarState = -1;
        public static bool ShowStatusBar
        {
            get
            {
                if (showStatusBarState == -1)
                {
                    // Any failure, whether a missing entry or text bool.Parse rejects, caches 0. A
                    // bad entry therefore reads as false and is not looked up again until the
                    // setter resets the cache.
                    try
                    {
                        String sVal = SettingsDocument.GetElementText(StringTable.GetString(52651));
                        if (bool.Parse(sVal) == true)
                        {
                            showStatusBarState = 1;
                        }
                        else
                        {
                            showStatusBarState = 0;
                        }
                        return bool.Parse(sVal);
                    }
                    catch
                    {
                        showStatusBarState = 0;
                        return false;
                    }

                }
                else
                {
                    if (showStatusBarState == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            set
            {
                // If SetElementText throws, the element is looked up directly. Only when it is
                // absent is a new child appended, under the parent node selected by the shared
                // parent path. The new element's name comes from a different string-table entry
                // than the one used for the lookup. If the element exists but the write still
                // failed, the document keeps its old value and that is what gets saved.
                try
                {
                    SettingsDocument.SetElementText(StringTable.GetString(52651), value.ToString());
                }
                catch
                {
                    XmlNode existing = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(52651));
                    if (existing == null)
                    {
                        XmlNode xnNode = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(52676));
                        SettingsDocument.AddChildToElement((XmlElement)xnNode, StringTable.GetString(52715), value.ToString());

                    }
                }
                // Save, reload and cache reset run whether the write succeeded, a new element was
                // added, or neither happened.
                SettingsDocument.Save();
                LoadSettings();
                showStatusBarState = -1;
            }
        }



        /// <summary>
        /// Cache for DefaultAuthor: null means not read yet. A failed read caches an empty string,
        /// so a missing entry is not looked up again until the setter resets the cache.
        /// </summary>
        static String defaultAuthor = null;
        public static String DefaultAuthor
        {
            get
            {
                if (defaultAuthor == null) //Load default settings for the first time and also if the settings file does not contain this setting
                {
  
                    try
                    {
                        String val = SettingsDocument.GetElementText(StringTable.GetString(52736));
                        defaultAuthor = val;
                        return val;
                    }
                    catch
                    {
                        defaultAuthor = "";
                        return "";
                    }
                }
                else
                {
                    return defaultAuthor;
                }
            }
            set
            {
                try
                {
                    // The same write-or-append fallback as ShowStatusBar, with the string value
                    // stored as given.
                    SettingsDocument.SetElementText(StringTable.GetString(52736), value);
                }
                catch
                {
                    XmlNode existing = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(52736));
                    if (existing == null)
                    {
                        XmlNode xnNode = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(52676));
                        SettingsDocument.AddChildToElement((XmlElement)xnNode, StringTable.GetString(52753), value);

                    }
                }
                SettingsDocument.Save();
                LoadSettings();

                // Resetting to null, not to an empty string, is what makes the next get read the
                // reloaded file.
                defaultAuthor = null;
            }
        }
        /// <summary>
        /// Tri-state cache for UseDarkTheme; a failed read caches false, as in ShowStatusBar.
        /// </summary>
        static int useDarkThemeState = -1;
        public static bool UseDarkTheme
        {
            get
            {
                if (useDarkThemeState == -1)
                {
                    // A missing or malformed entry yields false and sets the cache to 0 rather
                    // than throwing.
                    try
                    {
                        String sVal = SettingsDocument.GetElementText(StringTable.GetString(52766));
                        if (bool.Parse(sVal) == true)
                        {
                            useDarkThemeState = 1;
                        }
                        else
                        {
                            useDarkThemeState = 0;
                        }
                        return bool.Parse(sVal);
                    }
                    catch
                    {
                        useDarkThemeState = 0;
                        return false;
                    }
                }
                else
                {
                    if (useDarkThemeState == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            set
            {
                // Write, or append the element when it is absent, then save, reload and clear the
                // cache so the next get reparses.
                try
                {
                    SettingsDocument.SetElementText(StringTable.GetString(52766), value.ToString());
                }
                catch
                {
                    XmlNode existing = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(52766));
                    if (existing == null)
                    {
                        XmlNode xnNode = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(52676));
                        SettingsDocument.AddChildToElement((XmlElement)xnNode, StringTable.GetString(52789), value.ToString());

                    }
                }
                SettingsDocument.Save();
                LoadSettings();
                useDarkThemeState = -1;
            }
        }
        /// <summary>
        /// Tri-state cache for ConfirmDelete; a failed read caches false.
        /// </summary>
        static int confirmDeleteState = -1;
        public static bool ConfirmDelete
        {
            get
            {
                if (confirmDeleteState == -1)
                {
                    // The whole parse sits in the try, so any exception reads as false and is
                    // cached until the next set.
                    try
                    {
                        String sVal = SettingsDocument.GetElementText(StringTable.GetString(52808));
                        if (bool.Parse(sVal) == true)
                        {
                            confirmDeleteState = 1;
                        }
                        else
                        {
                            confirmDeleteState = 0;
                        }
                        return bool.Parse(sVal);
                    }
                    catch
                    {
                        confirmDeleteState = 0;
                        return false;
                    }
                }
                else
                {
                    if (confirmDeleteState == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            set
            {
                // Same write-or-append fallback and save, reload and reset order as the other
                // guarded boolean setters.
                try
                {
                    SettingsDocument.SetElementText(StringTable.GetString(52808), value.ToString());
                }
                catch
                {
                    XmlNode existing = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(52808));
                    if (existing == null)
                    {
                        XmlNode xnNode = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(52676));
                        SettingsDocument.AddChildToElement((XmlElement)xnNode, StringTable.GetString(52835), value.ToString());

                    }
                }
                SettingsDocument.Save();
                LoadSettings();
                confirmDeleteState = -1;
            }
        }
        /// <summary>
        /// Tri-state cache for ShowLineNumbers; a failed read caches false.
        /// </summary>
        static int showLineNumbersState = -1;
        public static bool ShowLineNumbers
        {
            get
            {
                if (showLineNumbersState == -1)
                {
                    // Any failure to read or parse gives false and caches 0.
                    try
                    {
                        String sVal = SettingsDocument.GetElementText(StringTable.GetString(52858));
                        if (bool.Parse(sVal) == true)
                        {
                            showLineNumbersState = 1;
                        }
                        else
                        {
                            showLineNumbersState = 0;
                        }
                        return bool.Parse(sVal);
                    }
                    catch
                    {
                        showLineNumbersState = 0;
                        return false;
                    }
                }
                else
                {
                    if (showLineNumbersState == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            set
            {
                // Appends the element under the shared parent when the write fails and the element
                // is missing, then saves and reloads.
                try
                {
                    SettingsDocument.SetElementText(StringTable.GetString(52858), value.ToString());
                }
                catch
                {
                    XmlNode existing = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(52858));
                    if (existing == null)
                    {
                        XmlNode xnNode = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(52676));
                        SettingsDocument.AddChildToElement((XmlElement)xnNode, StringTable.GetString(52881), value.ToString());

                    }
                }
                SettingsDocument.Save();
                LoadSettings();
                showLineNumbersState = -1;
            }
        }




        /// <summary>
        /// Tri-state cache for OpenLastDocument; like CheckForUpdates, its getter lets parse errors
        /// reach the caller.
        /// </summary>
        static int openLastDocumentState = -1;
        public static bool OpenLastDocument
        {
            get
            {
                if (openLastDocumentState == -1)
                {
                    // No try here, so the entry must hold text bool.Parse accepts; otherwise the
                    // exception propagates and the cache stays -1.
                    String sVal = SettingsDocument.GetElementText(StringTable.GetString(52900));
                    if (bool.Parse(sVal) == true)
                    {
                        openLastDocumentState = 1;
                    }
                    else
                    {
                        openLastDocumentState = 0;
                    }
                    return bool.Parse(sVal);
                }
                else
                {
                    if (openLastDocumentState == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            set
            {
                SettingsDocument.SetElementText(StringTable.GetString(52900), value.ToString());
                SettingsDocument.Save();
                LoadSettings();
                openLastDocumentState = -1;
            }
        }




        /// <summary>
        /// Tri-state cache for EnablePrinting; parse errors reach the caller, as in
        /// OpenLastDocument.
        /// </summary>
        static int enablePrintingState = -1;
        public static bool EnablePrinting
        {
            get
            {
                if (enablePrintingState == -1)
                {
                    String sVal = SettingsDocument.GetElementText(StringTable.GetString(52969));
                    if (bool.Parse(sVal) == true)
                    {
                        enablePrintingState = 1;
                    }
                    else
                    {
                        enablePrintingState = 0;
                    }
                    return bool.Parse(sVal);
                }
                else
                {
                    if (enablePrintingState == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            // The plain setter has no append fallback, so a failing SetElementText throws before
            // Save runs.
            set
            {
                SettingsDocument.SetElementText(StringTable.GetString(52969), value.ToString());
                SettingsDocument.Save();
                LoadSettings();
                enablePrintingState = -1;
            }
        }

        
        
        /// <summary>
        /// Uncached; it reads the attribute named by two string-table entries on each call. It
        /// returns true when that attribute's text is empty or the read throws, and false
        /// otherwise.
        /// </summary>
        public static bool IsFirstLaunch
        {
            get
            {
                
                // Never reassigned, so every path that does not return true returns false through
                // this local.
                bool firstLaunch = false;

                try
                {
                    String s = SettingsDocument.GetAttribute(StringTable.GetString(53026), StringTable.GetString(11950));
                    if (s == "")
                    {
                        return true;
                    }
                }
                catch
                {
                    return true;
                }

                return firstLaunch;
            }
        }

        /// <summary>
        /// Cache for DataFolder, null until the first read. The setter stores the path with the
        /// string-table suffix appended, while the getter's first read caches the converted
        /// attribute without adding it.
        /// </summary>
        static String dataFolder = null;
        public static String DataFolder
        {
            get
            {
                // On the first read, the stored attribute goes through
                // RelativeAbsolutePathConverter.GetCommonAppDataFromString before being cached.
                // Any exception instead falls back to a string-table folder under the user's
                // Personal folder, which is created if missing.
                if (dataFolder == null)
                {
                    try
                    {
                        dataFolder = SettingsDocument.GetAttribute(StringTable.GetString(11925), StringTable.GetString(11950));
                        dataFolder = DocumentOrganizer.RelativeAbsolutePathConverter.GetCommonAppDataFromString(dataFolder);
                    }
                    catch
                    {
                        dataFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + StringTable.GetString(945);
                        if (Directory.Exists(dataFolder) != true) { Directory.CreateDirectory(dataFolder); }
                    }
                }

                // Runs on every read, not only the first: an empty cached value is replaced by the
                // same Personal-folder fallback, and that folder is created if needed.
                if (dataFolder == "")
                {
                    dataFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + StringTable.GetString(945);
                    if (Directory.Exists(dataFolder) != true) { Directory.CreateDirectory(dataFolder); }
                }
                else
                {
                    // A cached value without the string-table suffix is returned with it appended,
                    // but the field keeps the unsuffixed text, so this check repeats on each read.
                    if (dataFolder.EndsWith(StringTable.GetString(11576)) != true) { return dataFolder + StringTable.GetString(11576); }
                }

                return dataFolder;
            }
            // The cache takes the suffixed path, while the attribute receives value exactly as
            // passed. An empty value is cached as an empty string, so the next get applies the
            // Personal-folder fallback. LoadSettings does not reset this cache, so the value set
            // here stays in use.
            set
            {
                dataFolder = value;

                if (value != "" && (dataFolder.EndsWith(StringTable.GetString(11576)) != true)) { dataFolder = dataFolder + StringTable.GetString(11576); }
                SettingsDocument.SetAttribute(StringTable.GetString(11925), StringTable.GetString(11950), value);
                SettingsDocument.Save();
                LoadSettings();
            }
        }

        /// <summary>
        /// Uncached; it reads the same attribute as IsFirstLaunch on every call. It returns true
        /// when the result is null or empty, or when the read throws.
        /// </summary>
        public static bool NeedsSetup
        {
            get
            {
                try
                {
                    String s = SettingsDocument.GetAttribute(StringTable.GetString(53026), StringTable.GetString(11950));
                    if (s == null || s == "")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch
                {
                    return true;
                }

            }
        }



        /// <summary>
        /// Cache for EncryptedPassword: null means not read yet, and a failed read caches an empty string
        /// until the setter resets the cache.
        /// </summary>
        static String encryptedPassword = null;
        public static String EncryptedPassword
        {
            get
            {
                if (encryptedPassword == null) //Load default settings for the first time and also if the settings file does not contain this setting
                {
                    
                    try
                    {
                        String val = SettingsDocument.GetElementText(StringTable.GetString(53061));
                        encryptedPassword = val;
                    }
                    catch
                    {
                        encryptedPassword = "";
                    }
                    return encryptedPassword;
                }
                else
                {
                    return encryptedPassword;
                }

            }
            set
            {
                // Same write-or-append fallback as DefaultAuthor, storing the text as
                // given.
                try
                {
                    SettingsDocument.SetElementText(StringTable.GetString(53061), value);
                }
                catch
                {
                    XmlNode existing = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(53061));
                    if (existing == null)
                    {
                        XmlNode xnNode = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(52676));
                        SettingsDocument.AddChildToElement((XmlElement)xnNode, StringTable.GetString(53102), value);

                    }
                }
                SettingsDocument.Save();
                LoadSettings();
                // Setting the cache back to null makes the next get re-read the saved value from
                // the reloaded document.
                encryptedPassword = null;
            }
        }


        /// <summary>
        /// Not cached. The node is checked with SelectSingleNode before reading, so a missing entry
        /// returns an empty string without relying on an exception.
        /// </summary>
        public static String ProjectName
        {
            get
            {
                if (SettingsDocument.doc.SelectSingleNode(StringTable.GetString(53139)) != null)
                {
                    
                    try
                    {
                        String val = SettingsDocument.GetElementText(StringTable.GetString(53139));
                        return val;
                    }
                    catch
                    {
                        return "";
                    }
                }
                else
                {
                    return "";


                }

            }
            // Write or append, then save and reload; there is no cache to clear.
            set
            {
                try
                {
                    SettingsDocument.SetElementText(StringTable.GetString(53139), value);
                }
                catch
                {
                    XmlNode existing = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(53139));
                    if (existing == null)
                    {
                        XmlNode xnNode = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(52676));
                        SettingsDocument.AddChildToElement((XmlElement)xnNode, StringTable.GetString(53172), value);
                        
                    }
                }
                SettingsDocument.Save();
                LoadSettings();
            }
        }


        /// <summary>
        /// Not cached; each read parses the stored text again.
        /// </summary>
        public static System.Drawing.Color BackgroundColor
        {
            get
            {
                try
                {
                    // A missing node gives Black directly, the same value the catch returns for
                    // unreadable text.
                    if (SettingsDocument.doc.SelectSingleNode(StringTable.GetString(53201)) == null) { return System.Drawing.Color.Black; }

                    string t = SettingsDocument.GetElementText(StringTable.GetString(53201));
                    // Reads three characters at offsets 0, 4 and 8, so each component must fill
                    // exactly three characters with one character between them, 11 in all. Shorter
                    // text makes Substring throw, and a component above 255 makes FromArgb throw;
                    // both are caught and return Black. The three-argument FromArgb always gives
                    // full alpha.
                    return System.Drawing.Color.FromArgb(int.Parse(t.Substring(0, 3)), int.Parse(t.Substring(4, 3)), int.Parse(t.Substring(8, 3)));
                }
                catch
                {
                    return System.Drawing.Color.Black;
                }
            }
            set
            {
                try
                {
                    // R, G and B are each formatted with one string-table format and joined by one
                    // string-table separator; the alpha channel is not stored.
                    SettingsDocument.SetElementText(StringTable.GetString(53201), value.R.ToString(StringTable.GetString(9673)) + StringTable.GetString(3907) + value.G.ToString(StringTable.GetString(9673)) + StringTable.GetString(3907) + value.B.ToString(StringTable.GetString(9673)));
                }
                catch
                {
                    XmlNode existing = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(53201));
                    if (existing == null)
                    {
                        XmlNode xnNode = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(52676));
                        // Builds the same text as the write above, so an appended element reads
                        // back the same way.
                        SettingsDocument.AddChildToElement((XmlElement)xnNode, StringTable.GetString(53232), value.R.ToString(StringTable.GetString(9673)) + StringTable.GetString(3907) + value.G.ToString(StringTable.GetString(9673)) + StringTable.GetString(3907) + value.B.ToString(StringTable.GetString(9673)));

                    }
                }
                SettingsDocument.Save();
                LoadSettings();
            }
        }


        /// <summary>
        /// Not cached. It returns -1 when the node is missing or its text does not parse, so -1
        /// stands for no usable stored zoom.
        /// </summary>
        public static float ZoomLevel
        {
            get
            {
                // A fixed culture from the string table, used the same way in the setter, so the
                // stored decimal separator round-trips whatever the user's regional settings are.
                System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(StringTable.GetString(9689));

                XmlNode transNode = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(53259));

                if (transNode != null)
                {
                    try
                    {
                        return float.Parse(transNode.InnerText, culture);
                    }
                    catch
                    {
                        
                        return -1;
                    }
                }
                else
                {
                    return -1;
                }
            }
            set
            {
                // The same culture as the getter, so a value such as 1.25f is written in a form
                // the getter parses back to 1.25f.
                System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(StringTable.GetString(9689));
                try
                {
                    SettingsDocument.SetElementText(StringTable.GetString(53259), value.ToString(culture));
                }
                catch
                {
                    XmlNode existing = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(53259));
                    if (existing == null)
                    {
                        XmlNode xnNode = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(52676));
                        SettingsDocument.AddChildToElement((XmlElement)xnNode, StringTable.GetString(53288), value.ToString(culture));

                    }
                }
                SettingsDocument.Save();
                LoadSettings();
            }
        }


        /// <summary>
        /// Not cached; each read selects the node again and parses its InnerText, so a missing node
        /// or text bool.Parse rejects gives false.
        /// </summary>
        public static bool ShowRulers
        {
            get
            {
                XmlNode transNode = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(53313));

                if (transNode != null)
                {
                    
                    try
                    {
                        return bool.Parse(transNode.InnerText);
                    }
                    catch
                    {
                        return false;
                    }
                }
                else { return false; }
            }
            // Write or append True or False, then save and reload; nothing is cached to reset.
            set
            {
                try
                {
                    SettingsDocument.SetElementText(StringTable.GetString(53313), value.ToString());
                }
                catch
                {
                    XmlNode existing = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(53313));
                    if (existing == null)
                    {
                        XmlNode xnNode = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(52676));
                        SettingsDocument.AddChildToElement((XmlElement)xnNode, StringTable.GetString(53342), value.ToString());

                    }
                }
                SettingsDocument.Save();
                LoadSettings();
            }
        }

        /// <summary>
        /// Same uncached read as ShowRulers: a missing node or unparsable text gives false.
        /// </summary>
        public static bool ShowPageBreaks
        {
            get
            {
                XmlNode transNode = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(53367));

                if (transNode != null)
                {
                    try
                    {
                        return bool.Parse(transNode.InnerText);
                    }
                    catch
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            // Write, or append under the shared parent when the element is missing, then save and
            // reload.
            set
            {
                try
                {
                    SettingsDocument.SetElementText(StringTable.GetString(53367), value.ToString());
                }
                catch
                {
                    XmlNode existing = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(53367));
                    if (existing == null)
                    {
                        XmlNode xnNode = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(52676));
                        SettingsDocument.AddChildToElement((XmlElement)xnNode, StringTable.GetString(53406), value.ToString());

                    }
                }
                SettingsDocument.Save();
                LoadSettings();
            }
        }
        /// <summary>
        /// Same uncached read as ShowRulers: false when the node is missing or its text does not
        /// parse.
        /// </summary>
        public static bool WordWrap
        {
            get
            {
                XmlNode transNode = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(53441));

                if (transNode != null)
                {
                    try
                    {
                        return bool.Parse(transNode.InnerText);
                    }
                    catch
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            // Same write-or-append, save and reload sequence as the other uncached boolean
            // settings.
            set
            {
                try
                {
                    SettingsDocument.SetElementText(StringTable.GetString(53441), value.ToString());
                }
                catch
                {
                    XmlNode existing = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(53441));
                    if (existing == null)
                    {
                        XmlNode xnNode = SettingsDocument.doc.SelectSingleNode(StringTable.GetString(52676));
                        SettingsDocument.AddChildToElement((XmlElement)xnNode, StringTable.GetString(53474), value.ToString());

                    }
                }
                SettingsDocument.Save();
                LoadSettings();
            }
        }

        /// <summary>
        /// Read only, uncached: true means the tree is saved on closing without asking first. It has
        /// no string-table entry, so it is kept under its own element name; a missing element or
        /// unparsable text gives false.
        /// </summary>
        public static bool UserPreferencesDialog
        {
            get
            {
                XmlNode transNode = SettingsDocument.doc.SelectSingleNode("//UserPreferencesDialog");

                if (transNode != null)
                {
                    try
                    {
                        return bool.Parse(transNode.InnerText);
                    }
                    catch
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        #endregion
    }
}
