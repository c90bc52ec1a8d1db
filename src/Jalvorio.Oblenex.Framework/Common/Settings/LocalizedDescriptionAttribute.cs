/*
 * Works like the category attribute but for descriptions, with its own static list of key and text
 * entries. Description returns the first entry's text for the key, or the key when that text is
 * null.
 */
using System.Collections.Generic;


namespace Jalvorio.Oblenex.Common.Settings
{
	public class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
	{
		private readonly string myKey;

		public static List<StringLocalization> translations;
		public static bool IsTranslated = false;
		public LocalizedDescriptionAttribute(string key, string defaultvalue)
		{
			if (translations == null)
				translations = new List<StringLocalization>();

			if (!translations.Exists(sl => sl.key == key && sl.value == defaultvalue))
			{
				translations.Add(new StringLocalization(key, defaultvalue));
			}

			this.myKey = key;
		}

		public override string Description
		{
			get
			{
				string result = null;
				if (translations != null)
					result = translations.Find(sloc => sloc.key == myKey).value;

				if (result == null)
					result = this.myKey;

				return result;
			}
		}
	}
}
