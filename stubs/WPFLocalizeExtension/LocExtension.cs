// STAND-IN for the WPFLocalizeExtension package (not served by any registry): only the
// LocExtension(key) / ResolveLocalizedValue call that LanguageHelper.Translate makes. It does the
// real lookup: the key "Assembly:Dictionary:Key" names a loaded assembly, its resource dictionary
// (the embedded "<...>.Dictionary.resources") and the entry, read for the given culture.
namespace WPFLocalizeExtension.Extensions
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Resources;

    public class LocExtension
    {
        private readonly string key;

        public LocExtension(string key)
        {
            this.key = key;
        }

        /// <summary>
        /// Gives the entry's text, or null when the assembly, the dictionary or the entry is missing.
        /// </summary>
        public bool ResolveLocalizedValue(out string resolvedValue, CultureInfo targetCulture)
        {
            resolvedValue = null;
            string[] parts = key.Split(':');
            if (parts.Length != 3)
                return false;

            var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == parts[0]);
            string resource = assembly?.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith("." + parts[1] + ".resources"));
            if (resource == null)
                return false;

            var manager = new ResourceManager(resource.Substring(0, resource.Length - ".resources".Length), assembly);
            resolvedValue = manager.GetString(parts[2], targetCulture);
            return resolvedValue != null;
        }
    }
}
