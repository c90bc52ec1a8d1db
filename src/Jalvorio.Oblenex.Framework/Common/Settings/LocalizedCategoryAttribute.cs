/*
 * Supplies a property grid category whose text is looked up by key in a static list shared by
 * every LocalizedCategoryAttribute. Each constructor registers its key with its default text, and
 * whatever value that entry later holds becomes the category name.
 */
using System.Collections.Generic;


namespace Jalvorio.Oblenex.Common.Settings
{
    public class LocalizedCategoryAttribute : System.ComponentModel.CategoryAttribute
    {
        private readonly string myKey;

        public static List<StringLocalization> translations;
        public static bool IsTranslated = false;
        public LocalizedCategoryAttribute(string key, string defaultvalue)
        {
            if (translations == null)
                translations = new List<StringLocalization>();

            if (!translations.Exists(sl => sl.key == key && sl.value == defaultvalue))
            {
                translations.Add(new StringLocalization(key, defaultvalue));
            }

            this.myKey = key;
        }

        protected override string GetLocalizedString(string value)
        {
            string result = null;
            if (translations != null)
                result = translations.Find(sloc => sloc.key == myKey).value;

            // If the entry's value is null, the key itself is returned.
            if (result == null)
                result = this.myKey;

            return result;
        }
    }
}
