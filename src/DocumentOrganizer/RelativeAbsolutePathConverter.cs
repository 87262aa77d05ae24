using System;
using System.IO;

namespace DocumentOrganizer
{
    /// <summary>
    /// Turns the stored forms of paths back into absolute paths: the folder markers that the tree
    /// writes are expanded as DocumentTreeNode.FullFilepath expands them, and a path still relative
    /// after that is taken from the data folder.
    /// </summary>
    static class RelativeAbsolutePathConverter
    {
        public static string GetCommonAppDataFromString(string path)
        {
            return path.Replace(@"%App.Documents%", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar)
                .Replace(@"%User.Documents%", Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar);
        }

        public static string ConvertRelativeToAbsolute(string path)
        {
            return Path.GetFullPath(Path.Combine(App.Configuration.UserSettings.DataFolder, GetCommonAppDataFromString(path)));
        }
    }
}
