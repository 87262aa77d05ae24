/*
 * Names, keys and messages of the options and auto-revert screens. The file, root and key
 * entries are the hidden names that the main window itself uses for the same things.
 */
using App.Configuration;
using App.Resources;

namespace DocumentOrganizer
{
    public class Constants
    {
        // The tree file and its root element, as TreePersistence reads and writes them.
        public static string _OPTIONSFILE = StringResources3.GetString(10130);
        public static string _OPTIONSROOT = StringResources3.GetString(26629);
        public static string _OPENFILEDIALOGNAME = "";
        // The two attributes the reset gives the emptied root folder: its title (as in the shipped
        // settings file) and its expanded flag, which TreePersistence reads back.
        public static string _VERSIONATTRIBUTE = StringResources3.GetString(26652);
        public static string _OPTIONSVERSION = "Documents";
        public static string _SAVEDATEDELETE = StringResources3.GetString(26663);
        public static string _SAVEDATEDELETEDATA = "True";

        // The key the main window decrypts the stored password with.
        public static string _FILEPASSWORDHASH = StringResources3.GetString(12312);

        // The folder the auto-revert backups are copied to.
        public static string BackupFolder = StringTable.GetString(10960);

        public static string _STARTUPREGISTRY = @"Software\Microsoft\Windows\CurrentVersion\Run";
        public static string _DOCUOPPROGRAM = "ZENDATRA";
        public static string _DOCUOPPROGRAMEXE = "\\ZENDATRA.exe";

        public static string _FONTFORMAT = "Font: ";
        public static string _FONTSIZE = ", Size: ";
        public static string _FONTBOLD = ", Bold";
        public static string _FONTITALIC = ", Italic";
        public static string _FONTUNDERLINE = ", Underline";
        public static string _FONTSTRIKE = ", Strikeout";
        public static string _FUNCTIONKEYPREFIX = "F";

        public static string _WARNING = "Warning";
        public static string _BADPASSWORD = "The old password is not correct.";
        public static string _BADPASSWORDMATCH = "The new password and its confirmation differ.";
        public static string _PASSWORDWARNING = "Documents encrypted with the old password can only be read with it. Change the password?";
        public static string _PASSWORDWARNINGCAPTION = "Password";
        public static string _BADROOTFOLDER = "The documents folder does not exist.";
        public static string _HANDLEREGISTRYERROR = "The startup registry key could not be opened.";
        public static string _REGISTRYACCESSERROR = "The options could not be saved.";
        public static string _OKTORESTARTAPP = "The options were imported. The program closes now; start it again.";
        public static string _DELETEALLDATA = "Delete all documents?";
        public static string _NORESTARTASERTSCLEARED = "All documents were deleted.";
    }
}
