/*
 * Inventory document kinds. None is -1, so an unset value is 0, which is StartingInventory.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum InventoryDocumentTypes
    {
        None = -1,

        StartingInventory = 0,
        ReceptionMemo = 1,

        TransferTicket = 2,
        ConsumptionTicket = 3,
        DeliveryTicket = 4,

        InventoryCorrection = 5
    }
}
