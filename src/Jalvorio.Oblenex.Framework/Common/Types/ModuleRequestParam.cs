/*
 * Holds one request passed between modules: a name, source and destination module ids, an id, the
 * creation time, and a list of start parameter values. Both constructors record the creation time
 * and create the value list; only the three-argument constructor also generates an id.
 */
using System;
using System.Collections.Generic;

namespace Jalvorio.Oblenex.Common.Types
{
    public class ModuleRequestParam
    {
        private string id;
        private string name;
        private string sourceModuleId;
        private string destinationModuleId;
        private DateTime created;
        private List<object> startParamValues;

        /// <summary>
        /// Leaves id, name and both module ids null until set through the properties.
        /// </summary>
        public ModuleRequestParam() 
        {
            created = DateTime.Now;
            startParamValues = new List<object>();
        }

        /// <summary>
        /// Source and destination are stored as given, without checks.
        /// </summary>
        public ModuleRequestParam(string name, string source, string destination)
        {
            created = DateTime.Now;
            this.name = name;
            CreateId();
            startParamValues = new List<object>();
            sourceModuleId = source;
            destinationModuleId = destination;
        }

        private void CreateId()
        {
            // The default Guid string is 36 characters: hex digits in hyphen-separated groups.
            id = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// The setter lets callers replace a generated id.
        /// </summary>
        public string Id
        {
            get 
            { 
                return this.id; 
            }
            set
            {
                this.id = value;
            }
        }

        public string Name
        {
            get 
            { 
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public string SourceModuleId
        {
            get 
            { 
                return this.sourceModuleId; 
            }
            set 
            {
                this.sourceModuleId = value; 
            }
        }

        public string DestinationModuleId
        {
            get 
            { 
                return this.destinationModuleId; 
            }
            set 
            { 
                this.destinationModuleId = value; 
            }
        }

        /// <summary>
        /// There is no setter, so callers add start values to this same list, which is never null.
        /// </summary>
        public List<object> StartParamValues
        {
            get 
            { 
                return this.startParamValues; 
            }
        }
    }
}
