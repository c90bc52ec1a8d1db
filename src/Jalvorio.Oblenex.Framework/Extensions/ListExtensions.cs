/*
 * Provide list helpers: a copy that rebinds the caller's variable, and joins that format each
 * string before putting separators between them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvorio.Extensions
{
    public static class ListExtensions
    {
        public static void CopyTo<T>(this List<T> source, ref List<T> target) {
            var temp = new T[source.Count];

            source.CopyTo(temp);
            // The caller's variable is pointed at a new list built from a snapshot array, so the
            // list it held before stays unchanged.
            target = temp.ToList();
        }

        public static string JoinStringsQuoted(this List<string> stringList, string separator) {
            return JoinStrings(stringList, separator, "'{0}'");
        }

        public static string JoinStrings(this List<string> stringList, string separator) {
            return JoinStrings(stringList, separator, "{0}");
        }

        /// <summary>
        /// Each item goes through string.Format first; format "'{0}'" with "a","b" and separator
        /// "," gives "'a','b'".
        /// </summary>
        public static string JoinStrings(this List<string> stringList, string separator, string format) {
            return String.Join(separator, stringList.ToArray().Select(
                item => string.Format(format, item)));
        }
    }

}
