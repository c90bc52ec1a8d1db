/*
 * Enumerates database-specific command kinds for schema inspection, table, field, index and key
 * creation, and transactions.
 */
namespace Jalvorio.Oblenex.Data
{
    public enum DbSpecCommandType : int
    {
        /// <summary>
        /// Values count implicitly from zero, so reordering members shifts their integers.
        /// </summary>
        GetTableList, GetFieldList, GetTableNameField, GetFieldNameField, GetFieldType, AddField, CreateTable, GetTextFieldType, CreateIndex, CreateUniqueIndex, CreateSpecialIndex, GetIndexList, GetIndexNameField, CreatePrimaryKey, CreateForeignKey, GetPrimaryKeyList, GetForeignKeyList, CommitCommand, StartTransactionCommand, EmbedStatementIntoTransaction, GetAutoIncrementCommand, ModifyField, GetBlobFieldType, GetCurrentId
    }
}
