/*
 * Wraps a business object type with metadata read from it by reflection: its assembly name, the
 * table name from a UsingDbTable attribute, and a list of database updates. The constructor reads
 * the assembly name and table name once. The update list is built on the first read of DbUpdate
 * and cached. The version number and found flag start at 0 and false, and callers set them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;


namespace Jalvorio.Oblenex.Common
{
    
    public class AvilysClientBusinessObject
    {

        private AssemblyName assemblyInfo;
        private int businessObjectDbVersion;
        private bool businessObjectDbVersionFound;
        private Type businessObject;
        private List<IAvilysDbUpdate> dbUpdate=null;
        private string dbTableName = "";

        public AvilysClientBusinessObject(Type avilysBusinessObject)
        {
            businessObject = avilysBusinessObject;
            assemblyInfo = GetBusinessObjectAssembly(businessObject).GetName();
            BusinessObjectDbVersion = 0;
            businessObjectDbVersionFound = false;
            dbTableName = GetDbTableName();
        }

        private Assembly GetBusinessObjectAssembly(Type businessObject)
        {
            return Assembly.GetAssembly(businessObject);
        }

        /// <summary>
        /// Calls the first public static method, in GetMethods order, whose return type is exactly
        /// List&lt;IAvilysDbUpdate&gt;. It passes no arguments. If no method matches, it returns an
        /// empty list.
        /// </summary>
        private List<IAvilysDbUpdate> GetDbUpdateList()
        {
            foreach(MethodInfo method in businessObject.GetMethods(BindingFlags.Static|BindingFlags.Public))
            {
                if (method.ReturnType == typeof(List<IAvilysDbUpdate>))
                {
                    return method.Invoke(null,null) as List<IAvilysDbUpdate>;
                }
            }
            return new List<IAvilysDbUpdate>();
        }

        private string GetDbTableName()
        {
            // Inherited attributes also count, and only the first match is used. A type without
            // the attribute gets an empty table name.
            object[] objects = businessObject.GetCustomAttributes(typeof(UsingDbTable), true);
            if(objects.Length>0)
            {
                return ((UsingDbTable)objects[0]).DbTableName;
            }else
                return "";
        }

        public Type BusinessObject
        {
            get { return businessObject; }
        }


        public AssemblyName AssemblyInfo
        {
            get { return assemblyInfo; }
        }

        public int BusinessObjectDbVersion
        {
            get { return businessObjectDbVersion; }
            set { businessObjectDbVersion = value; }
        }

        public bool BusinessObjectDbVersionFound
        {
            get { return businessObjectDbVersionFound; }
            set { businessObjectDbVersionFound = value; }
        }

        public string DbTableName
        {
            get { return dbTableName; }
        }

        public List<IAvilysDbUpdate> DbUpdate
        {
            get { 
                // Null means the list has not been loaded yet. If the static method returns null,
                // the lookup runs again on every read.
                if(dbUpdate==null)
                {
                    dbUpdate=GetDbUpdateList();
                }
                return dbUpdate; 
            }
        }


    }
}
