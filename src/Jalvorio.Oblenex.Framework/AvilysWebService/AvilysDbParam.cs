namespace Jalvorio.AvilysWebService
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Jalvorio.Oblenex.Common.Types;

    /// <summary>
    /// Wire form of Jalvorio.Oblenex.Common.Types.AvilysDbParam (same members); the data type is
    /// the common AvilysDbType, so AvilysDataManager copies each parameter field by field.
    /// </summary>
    [GeneratedCode("svcutil", "4.0.30319.18020")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://jalvorio.ro/webservices/AvilysService")]
    public class AvilysDbParam
    {
        private string parameterNameField;

        private AvilysDbType avilysDbTypeField;

        private object valueField;

        [XmlElement(Order = 0)]
        public string ParameterName
        {
            get { return this.parameterNameField; }
            set { this.parameterNameField = value; }
        }

        [XmlElement(Order = 1)]
        public AvilysDbType AvilysDbType
        {
            get { return this.avilysDbTypeField; }
            set { this.avilysDbTypeField = value; }
        }

        [XmlElement(Order = 2)]
        public object Value
        {
            get { return this.valueField; }
            set { this.valueField = value; }
        }
    }
}
