/*
 * Command line parameters of the program.
 */
namespace DocumentOrganizer
{
    public class ConstantParameters
    {
        // The uninstaller starts the program with this flag to ask why it is being removed.
        public static string UNINSTALFLAG = "/uninstall";
    }
}
