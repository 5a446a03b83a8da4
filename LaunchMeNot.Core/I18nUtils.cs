/*
 * Looks up localized text by bundle name, reading from one of two resource managers held in static
 * fields. Only "Strings" and "Errors" are recognized; any other bundle name returns an empty
 * string.
 */
using System.Text;
using System.Resources;

namespace LaunchMeNot.Core
{
    public class I18nUtils
    {
        static ResourceManager resStrings = Properties.Strings.ResourceManager;
        static ResourceManager resErrors = Properties.Errors.ResourceManager;

        /// <summary>
        /// A key missing from a known bundle gives null, as ResourceManager.GetString does.
        /// </summary>
        public static string GetString(string bundle, string key)
        {
            var ret = string.Empty;

            switch (bundle)
            {
                case "Strings":
                    ret = resStrings.GetString(key);
                    break;
                case "Errors":
                    ret = resErrors.GetString(key);
                    break;
            }

            return ret;
        }

        public static string GetString(string bundle, string key, params string[] formatArguments)
        {
            var ret = string.Empty;

            switch (bundle)
            {
                case "Strings":
                    ret = resStrings.GetString(key);
                    break;
                case "Errors":
                    ret = resErrors.GetString(key);
                    break;
            }
            
            // With looked-up text "{0} of {1}" and arguments "2" and "5", the result is "2 of 5".
            return string.Format(ret, formatArguments);
        }
    }
}
