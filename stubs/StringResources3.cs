/*
 * Stand-in for the program's hidden string table (App.Resources.StringResources3). The real table
 * decrypts its strings from data that is not in the repository; this one gives the placeholder
 * "s<id>" for every id, except the ids listed below, whose use in the code needs another form.
 * XPaths reach the elements the program writes under their placeholder names.
 */
using System.Collections.Generic;

namespace App.Resources
{
    static class StringResources3
    {
        static readonly Dictionary<int, string> forms = new Dictionary<int, string>
        {
            // file names appended to the settings folder
            // the tree file is the settings file: the options screen exports, imports and resets the
            // settings through this name (Constants._OPTIONSFILE) and reloads the tree from it, and the
            // settings file (StringTable 11579) is the one the first start copies from beside the program
            { 10130, "/s11579" },   // App/Resources/TreePersistence.cs:20,165,228,231,236; Constants.cs:13 (joined to a folder at frmOptions.cs:315)
            { 50729, "/s50729" },   // App/Resources/TreePersistence.cs:220,223,232
            { 50764, "/s50764" },   // App/Resources/TreePersistence.cs:224
            // new document path, relative to the data folder, in the folder 51171 it is written to
            { 51201, "s51171/" },   // App/Resources/TreePersistence.cs:565 (folder made at 547)
            // path, relative to the data folder, of a file restored into the data folder itself
            { 10403, "" },          // frmBackupToZip.cs:127 (unpacked into the data folder at 108)
            // XPaths of the tree file
            { 26629, "//s26629" },  // App/Resources/TreePersistence.cs:22,167
            { 51222, "s51088" },    // App/Resources/TreePersistence.cs:626 (written as 51088 at 404)
            { 51241, "s51103" },    // App/Resources/TreePersistence.cs:628 (written as 51103 at 408)
            { 51262, "s51120" },    // App/Resources/TreePersistence.cs:630 (written as 51120 at 412)
            { 51279, "s36456" },    // App/Resources/TreePersistence.cs:632 (written as 36456 at 416)
            // color: three 3-digit components one character apart, read back at 0, 4 and 8
            { 50217, "000" },       // App/Resources/TreePersistence.cs:434-438,448-452 (parsed at 676-678, 695-697)
            { 3877, "," },          // App/Resources/TreePersistence.cs:435,437,449,451
            // drag data: the tree drags its own DocumentTreeNode items
            { 15558, "DocumentOrganizer.DocumentTreeNode" },  // frmMain.TreeCommands.cs:464 (drag started at 448)
            // all files and folders of a dropped or chosen folder, split at the path separator
            { 15662, "*" },         // frmMain.TreeDragDrop.cs:114, frmMain.MenuCommands.cs:326, frmMain.AppendAndHistory.cs:496
            { 15669, "*" },         // frmMain.TreeDragDrop.cs:115, frmMain.MenuCommands.cs:327, frmMain.AppendAndHistory.cs:497
            { 10127, "/" },         // frmMain.TreeDragDrop.cs:130, frmMain.MenuCommands.cs:346, frmMain.AppendAndHistory.cs:512
            // file-dialog filters
            { 10797, "s10797|*.*" },  // frmBackupToZip.cs:299
            { 10884, "s10884|*.*" },  // frmBackupToZip.cs:308
            { 16592, "s16592|*.*" },  // frmMain.HotKeyAndColors.cs:367
            // the page that BtnTxtRead loads: a full path, that of the file shipped beside the program under the placeholder name
            { 15435, System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "s15435") },  // frmMain.TreeCommands.cs:294
            // function-key names, as frmOptions.cs:128 stores them (Constants._FUNCTIONKEYPREFIX + n)
            { 16496, "F1" },        // frmMain.HotKeyAndColors.cs:73
            { 16501, "F2" },        // frmMain.HotKeyAndColors.cs:77
            { 16506, "F3" },        // frmMain.HotKeyAndColors.cs:82
            { 16511, "F4" },        // frmMain.HotKeyAndColors.cs:87
            { 16516, "F5" },        // frmMain.HotKeyAndColors.cs:92
            { 16521, "F6" },        // frmMain.HotKeyAndColors.cs:97
            { 16526, "F7" },        // frmMain.HotKeyAndColors.cs:102
            { 16531, "F8" },        // frmMain.HotKeyAndColors.cs:107
            { 16536, "F9" },        // frmMain.HotKeyAndColors.cs:112
            { 16541, "F10" },       // frmMain.HotKeyAndColors.cs:117
            { 16548, "F11" },       // frmMain.HotKeyAndColors.cs:122
            { 16555, "F12" },       // frmMain.HotKeyAndColors.cs:127
        };

        public static string GetString(int id)
        {
            string s;
            return forms.TryGetValue(id, out s) ? s : "s" + id;
        }
    }
}
