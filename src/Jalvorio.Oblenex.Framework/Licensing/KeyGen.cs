/*
 * Declares two enums: key type (demo or full) and security level (high or low).
 */
using System.Security.Cryptography;
using System.Xml.Serialization;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Licensing {
    public enum KeyType{
        Demo, 
        Full
    }

    public enum SecurityLevel {
        High,
        Low
    }
}
