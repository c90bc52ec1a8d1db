using System.Collections.Generic;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Common.Interfaces
{
    /// <summary>
    /// One step of a module's database schema: the tables, keys and indexes it requires and free
    /// SQL per provider, applied once the database revision reaches ExecuteAtRevisionNo.
    /// </summary>
    public interface IAvilysDbUpdate
    {
        /// <summary>
        /// The lists have no setter, so entries are added to the list the implementation returns
        /// rather than replaced with a new list.
        /// </summary>
        List<IRequiredDbTable> RequiredDbTableList { get; }
        List<IRequiredDbPrimaryKey> RequiredDbPrimaryKeyList { get; }
        List<IRequiredDbForeignKey> RequiredDbForeignKeyList { get; }
        List<IRequiredDbIndex> RequiredDbIndexList { get; }
        /// <summary>
        /// Every script comes as a MySQL and an MS SQL pair, so an edit to one form needs the
        /// matching edit to the other.
        /// </summary>
        string MiscDbUpdateScriptMySql { get; set; }
        string MiscDbUpdateScriptMsSql { get; set; }
        int ExecuteAtRevisionNo { get; set; }
    }

    public interface IRequiredDbTable
    {
        string DbTableName { get; set; }
        List<IRequiredDbField> RequiredDbFieldList { get; }
        string CreateScriptMySql { get; set; }
        string CreateScriptMsSql { get; set; }
    }

    public interface IRequiredDbField
    {
        string DbFieldName { get; set; }
        AvilysDbType DbFieldType { get; set; }
        double DbFieldSize { get; set; }
        bool IsAutoIncrement { get; set; }
        bool NotNull { get; set; }
        string DefaultValue { get; set; }
        DuplicateDbFieldAction DuplicateFieldAction { get; set; }
        string CreateScriptMySql { get; set; }
        string CreateScriptMsSql { get; set; }
        string AlterScriptMySql { get; set; }
        string AlterScriptMsSql { get; set; }
    }

    public interface IRequiredDbPrimaryKey
    {
        /// <summary>
        /// Keys and indexes name their table as a string rather than holding an IRequiredDbTable,
        /// so renaming a table means renaming it here too.
        /// </summary>
        string DbTableName { get; set; }
        string DbFieldName { get; set; }
        string DbPrimaryKeyName { get; set; }
        string CreateScriptMySql { get; set; }
        string CreateScriptMsSql { get; set; }
    }

    public interface IRequiredDbForeignKey
    {
        string DbTableName { get; set; }
        string DbFieldName { get; set; }
        /// <summary>
        /// The referenced table and field are also plain names and must match the names the
        /// referenced table is declared with.
        /// </summary>
        string ReferencedDbTableName { get; set; }
        string ReferencedDbFieldName { get; set; }
        string DbForeignKeyName { get; set; }
        ForeignKeyEvent OnUpdate { get; set; }
        ForeignKeyEvent OnDelete { get; set; }
        string CreateScriptMySql { get; set; }
        string CreateScriptMsSql { get; set; }
    }

    public interface IRequiredDbIndex
    {
        string DbTableName { get; set; }
        string DbFieldName { get; set; }
        bool IsUnique { get; set; }
        string DbIndexName { get; set; }
        string CreateScriptMySql { get; set; }
        string CreateScriptMsSql { get; set; }
    }
}
