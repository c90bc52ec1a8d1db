using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace OrderedPropertyGrid
{
    /// <summary>
    /// Gives a property its place in a property grid. Properties of a class that carries
    /// [TypeConverter(typeof(PropertySorter))] are listed by this number, lowest first; properties
    /// without it come after them, by name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOrderAttribute : Attribute
    {
        private int order;

        public PropertyOrderAttribute(int order)
        {
            this.order = order;
        }

        public int Order
        {
            get { return order; }
        }
    }

    /// <summary>
    /// Type converter that hands the property grid the properties of an object sorted by their
    /// PropertyOrder attribute instead of alphabetically.
    /// </summary>
    public class PropertySorter : ExpandableObjectConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);

            List<KeyValuePair<int, string>> orderedNames = new List<KeyValuePair<int, string>>();
            foreach (PropertyDescriptor pd in pdc)
            {
                PropertyOrderAttribute poa = pd.Attributes[typeof(PropertyOrderAttribute)] as PropertyOrderAttribute;
                orderedNames.Add(new KeyValuePair<int, string>(poa != null ? poa.Order : int.MaxValue, pd.Name));
            }

            string[] names = orderedNames
                .OrderBy(p => p.Key)
                .ThenBy(p => p.Value, StringComparer.Ordinal)
                .Select(p => p.Value)
                .ToArray();

            return pdc.Sort(names);
        }
    }
}
