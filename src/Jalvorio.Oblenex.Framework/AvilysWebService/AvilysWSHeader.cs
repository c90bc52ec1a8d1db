namespace Jalvorio.AvilysWebService
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// SOAP header of the data web service (proxy side): Field1 carries the encrypted connection
    /// string, Field2/Field3 the web-service logon, Field4/Field5 the result code and message of the
    /// reply. AvilysDataManager copies it into Jalvorio.Oblenex.Net.OblenexWSHeader for the checks.
    /// </summary>
    [GeneratedCode("svcutil", "4.0.30319.18020")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://jalvorio.ro/webservices/AvilysService")]
    public class AvilysWSHeader
    {
        private byte[] field1Field;

        private byte[] field2Field;

        private byte[] field3Field;

        private byte[] field4Field;

        private byte[] field5Field;

        [XmlElement(DataType = "base64Binary", Order = 0)]
        public byte[] Field1
        {
            get { return this.field1Field; }
            set { this.field1Field = value; }
        }

        [XmlElement(DataType = "base64Binary", Order = 1)]
        public byte[] Field2
        {
            get { return this.field2Field; }
            set { this.field2Field = value; }
        }

        [XmlElement(DataType = "base64Binary", Order = 2)]
        public byte[] Field3
        {
            get { return this.field3Field; }
            set { this.field3Field = value; }
        }

        [XmlElement(DataType = "base64Binary", Order = 3)]
        public byte[] Field4
        {
            get { return this.field4Field; }
            set { this.field4Field = value; }
        }

        [XmlElement(DataType = "base64Binary", Order = 4)]
        public byte[] Field5
        {
            get { return this.field5Field; }
            set { this.field5Field = value; }
        }
    }
}
