// Stand-in for Devart.Data.Universal (dotConnect Universal), written from its only caller,
// Jalvorio.Oblenex.Data.AvilysDbHandler. Not the vendor's library.
using System.Data.Common;

namespace Devart.Data.Universal
{
    /// <summary>
    /// Builds "Provider=...;Server=...;Database=...;User Id=...;Password=...[;Unicode=true]" texts;
    /// UniConnection reads them back.
    /// </summary>
    public class UniConnectionStringBuilder : DbConnectionStringBuilder
    {
        public string Provider
        {
            get
            {
                object value;
                return TryGetValue("Provider", out value) ? value.ToString() : string.Empty;
            }
            set
            {
                this["Provider"] = value;
            }
        }
    }
}
