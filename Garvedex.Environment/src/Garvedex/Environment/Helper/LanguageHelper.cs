/*
 * Resolves localized strings through WPFLocalizeExtension in the current culture and formats dates
 * per culture. The params overload of Translate builds on the single-key one. The date methods
 * check the current culture name on each call, using fixed patterns for de-DE and en-GB and the
 * culture's short date pattern otherwise.
 */
using System;
using System.Globalization;
using System.Linq;
using WPFLocalizeExtension.Extensions;

namespace Garvedex.Environment.Helper
{
    public static class LanguageHelper
    {
        private const string GermanDateStringFormat = "dd.MM.yyyy";
        private const string EnglishDateStringFormat = "dd-MMM-yyyy";

        public static string Translate(string key)
        {
            // Bare keys get the resource prefix added, so "Date" and
            // "Garvedex.Environment:Strings:Date" resolve the same. A null key throws.
            if (!key.Contains("Garvedex.Environment:Strings:"))
                key = "Garvedex.Environment:Strings:" + key;

            var ex = new LocExtension(key);
            string localizedString;
            ex.ResolveLocalizedValue(out localizedString, CultureInfo.CurrentCulture);

            // An unresolved key yields empty text instead of null, so callers can concatenate
            // directly.
            return localizedString ?? string.Empty;
        }

        public static string Translate(string key, params object[] args)
        {
            var localizedString = Translate(key);
            // Args fill {0}, {1} placeholders, so "Page {0}" with 3 gives "Page 3".
            return localizedString != null ? string.Format(localizedString, args) : string.Empty;
        }

        public static string ToLocalizedShortDateString(this DateTime? d)
        {
            // The name is lowercased, so "de-DE" matches; a null date returns null.
            if (CultureInfo.CurrentCulture.ToString().ToLower() == "de-de")
                return d?.ToString(GermanDateStringFormat);
            else if (CultureInfo.CurrentCulture.ToString().ToLower() == "en-gb")
                return d?.ToString(EnglishDateStringFormat);
            else
                return d?.ToShortDateString();
        }

        public static string ToLocalizedShortDateString(this DateTime d)
        {
            if (CultureInfo.CurrentCulture.ToString().ToLower() == "de-de")
                return d.ToString(GermanDateStringFormat);
            else if (CultureInfo.CurrentCulture.ToString().ToLower() == "en-gb")
                return d.ToString(EnglishDateStringFormat);
            else
                return d.ToShortDateString();
        }
    }
}
