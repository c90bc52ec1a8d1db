/*
 * Describes the XML shape for a groups root that holds a nested groups list of group elements.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvorio.Oblenex.Common{
    [Serializable]
    [XmlRoot("groups")]
    public class ModuleManagerGroupsXml {
        [XmlArray("groups")]
        [XmlArrayItem("group")]
        public List<AvilysModuleGroup> ModuleGroups;
    }
}
