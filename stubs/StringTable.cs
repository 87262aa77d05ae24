/*
 * Stand-in for the program's hidden string table (App.Configuration.StringTable). The real table
 * decrypts its strings from data that is not in the repository; this one gives the placeholder
 * "s<id>" for every id, except the ids listed below, whose use in the code needs another form.
 * XPaths reach the elements the program writes under their placeholder names.
 */
using System.Collections.Generic;

namespace App.Configuration
{
    static class StringTable
    {
        static readonly Dictionary<int, string> forms = new Dictionary<int, string>
        {
            // folder and file names appended to a folder path
            { 53503, "/s53503" },   // UserSettings.cs:40
            { 11579, "/s11579" },   // UserSettings.cs:120,128
            { 945, "/s945" },       // UserSettings.cs:802,811
            { 11576, "/" },         // UserSettings.cs:818,831 (separator ending the data folder)
            // culture of the stored numbers
            { 9689, "" },           // UserSettings.cs:67,92,1038,1063
            // color: three 3-digit components one character apart, read back at 0, 4 and 8
            { 9673, "000" },        // UserSettings.cs:1008,1018 (parsed at 995)
            { 3907, "," },          // UserSettings.cs:1008,1018
            // XPaths of the settings document
            { 52436, "//s52436" },  // UserSettings.cs:69,94
            { 52497, "//s52497" },  // UserSettings.cs:150,181
            { 52534, "//s52534" },  // UserSettings.cs:199,226
            { 52585, "//s52585" },  // UserSettings.cs:244,271
            { 52618, "//s52618" },  // UserSettings.cs:287,313
            { 52676, "//s52676" },  // UserSettings.cs:382 and the other appends (parent of new entries)
            { 52651, "//s52715" },  // UserSettings.cs:336,375,379 (appended as 52715 at 383)
            { 52736, "//s52753" },  // UserSettings.cs:411,432,436 (appended as 52753 at 440)
            { 52766, "//s52789" },  // UserSettings.cs:466,501,505 (appended as 52789 at 509)
            { 52808, "//s52835" },  // UserSettings.cs:532,567,571 (appended as 52835 at 575)
            { 52858, "//s52881" },  // UserSettings.cs:597,632,636 (appended as 52881 at 640)
            { 52900, "//s52900" },  // UserSettings.cs:666,691
            { 52969, "//s52969" },  // UserSettings.cs:712,739
            { 53026, "//s53026" },  // UserSettings.cs:764,848
            { 11925, "//s11925" },  // UserSettings.cs:797,832
            { 53061, "//s53102" },  // UserSettings.cs:882,903,907 (appended as 53102 at 911)
            { 53139, "//s53172" },  // UserSettings.cs:932,937,958,962 (appended as 53172 at 966)
            { 53201, "//s53232" },  // UserSettings.cs:987,989,1008,1012 (appended as 53232 at 1018)
            { 53259, "//s53288" },  // UserSettings.cs:1040,1066,1070 (appended as 53288 at 1074)
            { 53313, "//s53342" },  // UserSettings.cs:1092,1113,1117 (appended as 53342 at 1121)
            { 53367, "//s53406" },  // UserSettings.cs:1137,1161,1165 (appended as 53406 at 1169)
            { 53441, "//s53474" },  // UserSettings.cs:1185,1209,1213 (appended as 53474 at 1217)
        };

        public static string Get(int id)
        {
            string s;
            return forms.TryGetValue(id, out s) ? s : "s" + id;
        }

        public static string GetString(int id)
        {
            return Get(id);
        }
    }
}
