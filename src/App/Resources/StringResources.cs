/*
 * Looks up a localized string by key through two lazily created resource managers, trying the
 * primary set before the fallback set. Each set is first queried in a culture chosen from the
 * current culture name, then in the invariant culture. If no lookup finds the key, or any lookup
 * throws, the key itself is returned.
 */
namespace App.Resources
{
    internal class StringResources
    {
        public StringResources()
        {
        }
        /// <summary>
        /// Both managers are static, created on the first lookup and shared by every later call.
        /// </summary>
        private static System.Resources.ResourceManager primaryManager = null;
        private static System.Resources.ResourceManager fallbackManager = null;
        public static string GetLocalizedString(string key)
        {
            StringResources instance;
            string result;
            bool flag = !(primaryManager == null);
            if (!flag)
            {
                instance = new StringResources();
                primaryManager = new System.Resources.ResourceManager(StringResources3.GetString(36186), instance.GetType().Assembly);
            }
            flag = !(fallbackManager == null);
            if (!flag)
            {
                instance = new StringResources();
                fallbackManager = new System.Resources.ResourceManager(StringResources3.GetString(50514), instance.GetType().Assembly);
            }
            try
            {
                result = "";
                // When the current culture name matches this stored name, lookups use the
                // invariant culture. Otherwise GetString uses the current UI culture.
                flag = !(System.Windows.Forms.Application.CurrentCulture.ToString() == StringResources3.GetString(49410));
                if (!flag)
                {
                    result = primaryManager.GetString(key, System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    result = primaryManager.GetString(key);
                }
                // A null or empty result counts as a miss and triggers a retry.
                flag = result != null && !(result == "");
                if (!flag)
                {
                    result = primaryManager.GetString(key, System.Globalization.CultureInfo.InvariantCulture);
                    // On this invariant retry an empty string is accepted and returned. Only null
                    // moves the search on to the fallback manager.
                    flag = !(result == null);
                    if (!flag)
                    {
                        flag = !(System.Windows.Forms.Application.CurrentCulture.ToString() == StringResources3.GetString(49410));
                        if (!flag)
                        {
                            result = fallbackManager.GetString(key, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            result = fallbackManager.GetString(key);
                        }
                        // The fallback manager follows the same two-step rule as the primary one.
                        flag = result != null && !(result == "");
                        if (!flag)
                        {
                            result = fallbackManager.GetString(key, System.Globalization.CultureInfo.InvariantCulture);
                            flag = !(result == null);
                            if (!flag)
                            {
                                // Neither set had the key, so the key is returned as the display
                                // text.
                                return key;
                            }
                            return result;
                        }
                        return result;
                    }
                    return result;
                }
                return result;
            }
            catch
            {
                // Any failure during lookup also yields the key, so callers never see an exception
                // from this method.
                return key;
            }
        }
    }
}
