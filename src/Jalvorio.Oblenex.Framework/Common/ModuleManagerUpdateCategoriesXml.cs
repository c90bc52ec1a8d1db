/*
 * Marks the updatecategories XML root, which has no members yet to map.
 */
using System;
using System.Xml.Serialization;

namespace Jalvorio.Oblenex.Common {
    [Serializable]
    [XmlRoot("updatecategories")]
    public class ModuleManagerUpdateCategoriesXml {
        
    }
}
