/*
 * Subtypes 0 to 3, with None at -1. An unset value is therefore 0, which is Subtype0, not None.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum InventoryDocumentSubTypes
    {
        None = -1,
        Subtype0 = 0,
        Subtype1 = 1,
        Subtype2 = 2,
        Subtype3 = 3
    }
}
