/*
 * Foreign key actions: NoAction is 0, followed by Cascade and then SetNull.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum ForeignKeyEvent
    {
        NoAction = 0,
        Cascade,
        SetNull
    }
}
