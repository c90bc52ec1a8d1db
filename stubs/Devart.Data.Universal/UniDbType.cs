// Stand-in for Devart.Data.Universal (dotConnect Universal), written from its only caller,
// Jalvorio.Oblenex.Data.AvilysDbHandler. Not the vendor's library: it hands on to
// MySqlConnector (provider MySQL) and System.Data.SqlClient (provider SQL Server).
using System.Data;

namespace Devart.Data.Universal
{
    /// <summary>
    /// Parameter types. The handler passes VarChar, Int and DateTime itself and casts every
    /// AvilysDbType to this enum, so the members stand in the same order as AvilysDbType.
    /// </summary>
    public enum UniDbType
    {
        Array,
        BigInt,
        Binary,
        Bit,
        Blob,
        Boolean,
        Byte,
        Char,
        Clob,
        Currency,
        Cursor,
        Date,
        DateTime,
        Decimal,
        Double,
        Guid,
        Int,
        IntervalDS,
        IntervalYM,
        NChar,
        NClob,
        NVarChar,
        Object,
        Single,
        SmallInt,
        TinyInt,
        Time,
        TimeStamp,
        VarChar,
        Xml
    }

    internal static class UniDbTypeMap
    {
        /// <summary>
        /// The DbType given to the provider's parameter; null leaves the type to the value.
        /// </summary>
        public static DbType? ToDbType(UniDbType type)
        {
            switch (type)
            {
                case UniDbType.BigInt: return DbType.Int64;
                case UniDbType.Binary: return DbType.Binary;
                case UniDbType.Bit: return DbType.Boolean;
                case UniDbType.Blob: return DbType.Binary;
                case UniDbType.Boolean: return DbType.Boolean;
                case UniDbType.Byte: return DbType.Byte;
                case UniDbType.Char: return DbType.StringFixedLength;
                case UniDbType.Clob: return DbType.String;
                case UniDbType.Currency: return DbType.Currency;
                case UniDbType.Date: return DbType.Date;
                case UniDbType.DateTime: return DbType.DateTime;
                case UniDbType.Decimal: return DbType.Decimal;
                case UniDbType.Double: return DbType.Double;
                case UniDbType.Guid: return DbType.Guid;
                case UniDbType.Int: return DbType.Int32;
                case UniDbType.NChar: return DbType.StringFixedLength;
                case UniDbType.NClob: return DbType.String;
                case UniDbType.NVarChar: return DbType.String;
                case UniDbType.Object: return DbType.Object;
                case UniDbType.Single: return DbType.Single;
                case UniDbType.SmallInt: return DbType.Int16;
                case UniDbType.TinyInt: return DbType.Byte;
                case UniDbType.Time: return DbType.Time;
                case UniDbType.TimeStamp: return DbType.DateTime;
                case UniDbType.VarChar: return DbType.String;
                case UniDbType.Xml: return DbType.Xml;
                default: return null;
            }
        }
    }
}
