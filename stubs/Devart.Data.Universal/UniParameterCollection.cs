// Stand-in for Devart.Data.Universal (dotConnect Universal), written from its only caller,
// Jalvorio.Oblenex.Data.AvilysDbHandler. Not the vendor's library.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Devart.Data.Universal
{
    /// <summary>
    /// The parameters of a UniCommand. A name may stand once only (with or without '@', any case):
    /// the handler adds @CREATE_BY, @UTC_MODIF_AT ... inside try/catch and then fills the one
    /// already present.
    /// </summary>
    public class UniParameterCollection : IEnumerable
    {
        private readonly List<UniParameter> items = new List<UniParameter>();

        public int Count
        {
            get { return this.items.Count; }
        }

        public UniParameter Add(UniParameter value)
        {
            foreach (UniParameter p in this.items)
            {
                if (string.Equals(p.BareName, value.BareName, StringComparison.OrdinalIgnoreCase))
                {
                    throw new ArgumentException(string.Format("Parameter '{0}' is already in the collection.", value.ParameterName));
                }
            }

            this.items.Add(value);

            return value;
        }

        public IEnumerator GetEnumerator()
        {
            return this.items.GetEnumerator();
        }
    }
}
