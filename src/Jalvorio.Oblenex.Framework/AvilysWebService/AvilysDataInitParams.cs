namespace Jalvorio.AvilysWebService
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Jalvorio.Oblenex.Common.Types;

    /// <summary>
    /// Wire form of Jalvorio.Oblenex.Data.AvilysDataInitParams (same members, parameters as an
    /// array). InitData is the encrypted command text; NewId and RowsAffected come back in the
    /// response.
    /// </summary>
    [GeneratedCode("svcutil", "4.0.30319.18020")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://jalvorio.ro/webservices/AvilysService")]
    public class AvilysDataInitParams
    {
        private byte[] initDataField;

        private DataCommandType commandTypeField;

        private AvilysDbParam[] dataParamsField;

        private bool needNewIdField;

        private object newIdField;

        private int rowsAffectedField;

        private int resultLimitField;

        private bool useTransactionsField;

        private string clientTimeZoneIdField;

        private int userIdField;

        [XmlElement(DataType = "base64Binary", Order = 0)]
        public byte[] InitData
        {
            get { return this.initDataField; }
            set { this.initDataField = value; }
        }

        [XmlElement(Order = 1)]
        public DataCommandType CommandType
        {
            get { return this.commandTypeField; }
            set { this.commandTypeField = value; }
        }

        [XmlArray(Order = 2)]
        public AvilysDbParam[] DataParams
        {
            get { return this.dataParamsField; }
            set { this.dataParamsField = value; }
        }

        [XmlElement(Order = 3)]
        public bool NeedNewId
        {
            get { return this.needNewIdField; }
            set { this.needNewIdField = value; }
        }

        [XmlElement(Order = 4)]
        public object NewId
        {
            get { return this.newIdField; }
            set { this.newIdField = value; }
        }

        [XmlElement(Order = 5)]
        public int RowsAffected
        {
            get { return this.rowsAffectedField; }
            set { this.rowsAffectedField = value; }
        }

        [XmlElement(Order = 6)]
        public int ResultLimit
        {
            get { return this.resultLimitField; }
            set { this.resultLimitField = value; }
        }

        [XmlElement(Order = 7)]
        public bool UseTransactions
        {
            get { return this.useTransactionsField; }
            set { this.useTransactionsField = value; }
        }

        [XmlElement(Order = 8)]
        public string ClientTimeZoneId
        {
            get { return this.clientTimeZoneIdField; }
            set { this.clientTimeZoneIdField = value; }
        }

        [XmlElement(Order = 9)]
        public int UserId
        {
            get { return this.userIdField; }
            set { this.userIdField = value; }
        }
    }
}
