// Stand-in for Devart.Data.Universal (dotConnect Universal), written from its only caller,
// Jalvorio.Oblenex.Data.AvilysDbHandler. Not the vendor's library.
using System.Data.Common;

namespace Devart.Data.Universal
{
    /// <summary>
    /// The transaction UniConnection.BeginTransaction opens; every command run on the connection
    /// joins it until UniConnection.Commit or Rollback ends it.
    /// </summary>
    public class UniTransaction
    {
        private readonly DbTransaction inner;

        internal UniTransaction(DbTransaction inner)
        {
            this.inner = inner;
        }

        internal DbTransaction Inner
        {
            get { return this.inner; }
        }

        public void Commit()
        {
            this.inner.Commit();
        }

        public void Rollback()
        {
            this.inner.Rollback();
        }
    }
}
