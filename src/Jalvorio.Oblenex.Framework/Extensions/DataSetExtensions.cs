/*
 * Joins the non-empty values of one string column across a table's rows with commas, using the
 * list joining helper.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalvorio.Extensions
{
    public static class DataSetExtensions
    {
        public static string ConcatStringFieldValues(this DataSet dataSet, int tableIndex, string fieldName) {
            // Rows where the field is null or empty are dropped, so values "a", null, "", "b" give
            // "a,b".
            return ((List<string>)dataSet.Tables[tableIndex].Rows.OfType<DataRow>().Select<DataRow, string>(
                row => row.Field<string>(fieldName)).Where(item => !string.IsNullOrEmpty(item)).ToList()).JoinStrings(",");
        }
    }
}
