/*
 * StringLocalization holds a key, its current text and the default text it started with.
 * LocalizedDisplayNameAttribute keeps such entries in its own static list and returns the first
 * match's text as the display name, or the key when no entry or text exists.
 */
using System.Collections.Generic;


namespace Jalvorio.Oblenex.Common.Settings
{
	public class StringLocalization
	{
		public string key;

		public string value;

		public string defaultvalue;


		public StringLocalization(string key, string defaultValue)
        {
			this.key = key;
			this.value = defaultValue;
			this.defaultvalue = defaultValue;
		}
	}

	public class LocalizedDisplayNameAttribute : System.ComponentModel.DisplayNameAttribute
	{
		private readonly string myKey;

		public static List<StringLocalization> translations;
		public static bool IsTranslated = false;

		public LocalizedDisplayNameAttribute(string key, string defaultvalue)
		{
			if (translations == null)
				translations = new List<StringLocalization>();

			// An entry that has already been translated no longer matches both key and default, so
			// a second entry is added. Find still returns the earlier, translated entry.
			if (!translations.Exists(sl => sl.key == key && sl.value == defaultvalue))
			{
				translations.Add(new StringLocalization(key, defaultvalue));
			}
           
			this.myKey = key;
		}

		public override string DisplayName
		{
			get
			{
				string result = null;
				if (translations != null)
					result = translations.Find(sloc => sloc.key == myKey)?.value;

				if (result == null)
					result = this.myKey;

				return result;
			}
		}
	}
}
