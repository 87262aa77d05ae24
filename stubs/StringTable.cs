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
            { 11579, "/s11579" },   // UserSettings.cs:118,126
            { 945, "/s945" },       // UserSettings.cs:800,809
            { 11576, "/" },         // UserSettings.cs:816,829 (separator ending the data folder)
            // culture of the stored numbers
            { 9689, "" },           // UserSettings.cs:66,91,1036,1061
            // color: three 3-digit components one character apart, read back at 0, 4 and 8
            { 9673, "000" },        // UserSettings.cs:1006,1016 (parsed at 993)
            { 3907, "," },          // UserSettings.cs:1006,1016
            // XPaths of the settings document
            { 52436, "//s52436" },  // UserSettings.cs:68,93
            { 52497, "//s52497" },  // UserSettings.cs:148,179
            { 52534, "//s52534" },  // UserSettings.cs:197,224
            { 52585, "//s52585" },  // UserSettings.cs:242,269
            { 52618, "//s52618" },  // UserSettings.cs:285,311
            { 52676, "//s52676" },  // UserSettings.cs:380 and the other appends (parent of new entries)
            { 52651, "//s52715" },  // UserSettings.cs:334,373,377 (appended as 52715 at 381)
            { 52736, "//s52753" },  // UserSettings.cs:409,430,434 (appended as 52753 at 438)
            { 52766, "//s52789" },  // UserSettings.cs:464,499,503 (appended as 52789 at 507)
            { 52808, "//s52835" },  // UserSettings.cs:530,565,569 (appended as 52835 at 573)
            { 52858, "//s52881" },  // UserSettings.cs:595,630,634 (appended as 52881 at 638)
            { 52900, "//s52900" },  // UserSettings.cs:664,689
            { 52969, "//s52969" },  // UserSettings.cs:710,737
            { 53026, "//s53026" },  // UserSettings.cs:762,846
            { 11925, "//s11925" },  // UserSettings.cs:795,830
            { 53061, "//s53102" },  // UserSettings.cs:880,901,905 (appended as 53102 at 909)
            { 53139, "//s53172" },  // UserSettings.cs:930,935,956,960 (appended as 53172 at 964)
            { 53201, "//s53232" },  // UserSettings.cs:985,987,1006,1010 (appended as 53232 at 1016)
            { 53259, "//s53288" },  // UserSettings.cs:1038,1064,1068 (appended as 53288 at 1072)
            { 53313, "//s53342" },  // UserSettings.cs:1090,1111,1115 (appended as 53342 at 1119)
            { 53367, "//s53406" },  // UserSettings.cs:1135,1159,1163 (appended as 53406 at 1167)
            { 53441, "//s53474" },  // UserSettings.cs:1183,1207,1211 (appended as 53474 at 1215)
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
