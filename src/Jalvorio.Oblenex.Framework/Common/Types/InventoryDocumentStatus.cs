/*
 * Inventory document states numbered 0 to 2, with Registered as the default.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum InventoryDocumentStatus
    {
        Registered = 0,
        Finalized = 1,
        Rejected = 2
    }
}
