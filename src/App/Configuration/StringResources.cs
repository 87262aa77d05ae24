/*
 * Resolves a text key through two static resource managers, asking the primary table first, then
 * the fallback, and finally both again with the invariant culture. Each manager is created on
 * first use from the assembly that holds StringResources and is reused afterwards. Any exception
 * returns the key.
 */
namespace App.Configuration {

#pragma warning disable 1591
    
    internal class StringResources {

        public StringResources() {

        }
        private static System.Resources.ResourceManager primaryResources = null;

        private static System.Resources.ResourceManager fallbackResources = null;

        public static string GetLocalizedString(string key) {
            StringResources instance;
            string result;
            // The manager is built only while the static field is still null.
            bool flag= !(primaryResources == null);
            if(!flag) {
            instance= new StringResources();
            primaryResources= new System.Resources.ResourceManager(StringTable.GetString(52181), instance.GetType().Assembly);}

            flag= !(fallbackResources == null);
            if(!flag) {
            instance= new StringResources();
            fallbackResources= new System.Resources.ResourceManager(StringTable.GetString(52365), instance.GetType().Assembly);}

            try {
            result= "";

            // A UI culture whose name matches this table string makes both lookups use the
            // invariant culture.
            flag= !(System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == StringTable.GetString(9689));
            if(!flag) {
            result= primaryResources.GetString(key, System.Globalization.CultureInfo.InvariantCulture);} else {
            result= primaryResources.GetString(key);}

            // Null and empty both count as missing, so the fallback table is consulted.
            flag= result != null && !(result == ""); 
            if(!flag) {
            flag= !(System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == StringTable.GetString(9689));
            if(!flag) {
            result= fallbackResources.GetString(key, System.Globalization.CultureInfo.InvariantCulture);} else {
            result= fallbackResources.GetString(key);}

            flag= result != null && !(result == ""); 
            // This pass tests only for null, so an empty invariant text is returned as found.
            if(!flag) {
            result= primaryResources.GetString(key, System.Globalization.CultureInfo.InvariantCulture);
            flag= !(result == null);
            if(!flag) {
            result= fallbackResources.GetString(key, System.Globalization.CultureInfo.InvariantCulture);
            flag= !(result == null);
            if(!flag) {
            return key;}

            return result;}}

            return result;}

            return result;} catch {
            return key;}
        }
    }
#pragma warning restore 1591
}
