/*
 * Keeps message texts as internal static fields that are not readonly, so code in this assembly
 * can replace a text at run time.
 */
namespace App.Configuration
{
    /// <summary>
    /// The texts of the Go To Line and auto-revert dialogs; each text follows its name.
    /// </summary>
    internal static class Strings
    {
        /// <summary>
        /// The trailing space here and the leading one in LinesLower let a count sit between them,
        /// so 120 gives "The document has 120 lines."
        /// </summary>
        internal static string TheDocumentHas = "The document has ";
        internal static string LinesLower = " lines.";
        internal static string LineNumberMustBeGreaterThanZero = "The line number must be greater than zero and not past the last line.";
        internal static string TheNumberOfColumnsInLinePluric = "The number of columns in this line is exceeded.";
        /// <summary>
        /// Its leading space lets it follow another sentence directly.
        /// </summary>
        internal static string TheMaximumNumberOfColumnsIs = " The maximum number of columns is ";
        internal static string AutoRevertFileIsNotfound = "The auto-revert file is not found.";
        internal static string AutoRevertCurrentDateIsEarlier = "The current date is earlier than the next auto-revert date.";
        internal static string AutoRevertBackupFileIsNotfound = "The auto-revert backup file is not found.";
    }
}
