/*
 * Types used to describe database parameters and fields. Array is member 0, so an unset
 * AvilysDbType is Array, not Unknown, which comes last.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum AvilysDbType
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
        Xml,
        Unknown

    }
}
