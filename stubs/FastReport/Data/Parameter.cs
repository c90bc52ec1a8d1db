// Stand-in for the FastReport .NET report engine, written from its callers. Not the vendor's library.
using System.Collections.Generic;

namespace FastReport.Data
{
    /// <summary>
    /// A report parameter; [Name] in a text shows its value.
    /// </summary>
    public class Parameter
    {
        internal Parameter(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public object Value { get; set; }
    }

    public class ParameterCollection
    {
        private readonly List<Parameter> items = new List<Parameter>();

        public Parameter FindByName(string name)
        {
            return this.items.Find(p => p.Name == name);
        }

        internal void Add(Parameter p)
        {
            this.items.Add(p);
        }

        internal void Clear()
        {
            this.items.Clear();
        }
    }
}
