/*
 * Holds one value for a database command, with an optional parameter name and AvilysDbType, as
 * three mutable fields behind get/set properties.
 */
using System;

namespace Jalvorio.Oblenex.Common.Types
{
    public class AvilysDbParam
    {
        private String parameterName;
        private AvilysDbType avilysDbType;
        private Object val;

        public AvilysDbParam()
        { }
        /// <summary>
        /// Only the value is set here, so the name stays null and the type keeps its default,
        /// AvilysDbType.Array, the enum's first member.
        /// </summary>
        public AvilysDbParam(object val)
        {
            this.val = val;
        }

        public AvilysDbParam(string parameterName, AvilysDbType avilysDbType, object val)
        {
            this.parameterName = parameterName;
            this.avilysDbType = avilysDbType;
            this.val = val;
        }

        public string ParameterName
        {
            get { return parameterName; }
            set { parameterName = value; }
        }

        public AvilysDbType AvilysDbType
        {
            get { return avilysDbType; }
            set { avilysDbType = value; }
        }

        public Object Value
        {
            get { return val; }
            set { val = value; }
        }
    }
}
