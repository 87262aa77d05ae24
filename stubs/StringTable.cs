/*
 * Stand-in for the program's hidden string table (App.Configuration.StringTable). The real table
 * decrypts its strings from data that is not in the repository; this one gives the placeholder
 * "s<id>" for every id, except the ids listed below, whose use in the code needs another form.
 */
using System.Collections.Generic;

namespace App.Configuration
{
    static class StringTable
    {
        // ids whose use needs a form other than "s<id>", each with the line that needs it
        static readonly Dictionary<int, string> forms = new Dictionary<int, string>
        {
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
