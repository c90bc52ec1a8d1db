/*
 * Carries five byte-array values in a SOAP header for ASP.NET web service calls; as a SoapHeader
 * subclass, its public read/write properties are serialized by XmlSerializer, which writes byte
 * arrays as base64 text.
 */
namespace Jalvorio.Oblenex.Net {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;

    public class OblenexWSHeader: SoapHeader {
        private byte[] field1, field2, field3, field4, field5;
        /// <summary>
        /// Each field starts as an empty array, so an unset header never holds null, though any
        /// setter can still store null.
        /// </summary>
        public OblenexWSHeader () {
            field1 = new byte[0];
            field2 = new byte[0];
            field3 = new byte[0];
            field4 = new byte[0];
            field5 = new byte[0];
        }

        /// <summary>
        /// Each getter and setter passes the array reference through as is, so changes made by the
        /// caller to its array show up in the header.
        /// </summary>
        public byte[] Field1 {
            get {
                return this.field1;
            }
            set {
                this.field1 = value;
            }
        }

        public byte[] Field2 {
            get {
                return this.field2;
            }
            set {
                this.field2 = value;
            }
        }

        public byte[] Field3 {
            get {
                return this.field3;
            }
            set {
                this.field3 = value;
            }
        }

        public byte[] Field4 {
            get {
                return this.field4;
            }
            set {
                this.field4 = value;
            }
        }

        public byte[] Field5 {
            get {
                return this.field5;
            }
            set {
                this.field5 = value;
            }
        }
    }
}
