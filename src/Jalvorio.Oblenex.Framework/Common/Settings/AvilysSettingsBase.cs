/*
 * Stores a settings object's public properties either in an XML file per type or in rows of the
 * avilyssettings table, depending on whether a data manager is passed. Loading from XML
 * deserializes a separate instance and copies its writable properties onto this one through
 * Assign. Loading from the table fetches rows for the partner and module, and LoadValues(DataSet)
 * then converts each row's text into the property's type. Saving works the same way in reverse: it
 * writes XML or batches one UPDATE or INSERT per property, and clears IsModified only on success.
 * ModuleId, UserId and PartnerId are used in every file name and query, so set them before loading
 * or saving.
 */
using System;
using System.Linq;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using System.Xml.Serialization;
using System.IO;
using Jalvorio.Security;
using System.Reflection;
using System.ComponentModel;
using System.Data;
using System.Threading.Tasks;



namespace Jalvorio.Oblenex.Common.Settings
{
    /// <summary>
    /// Subclasses hold their settings as public properties. Every property is read or written by
    /// name through reflection, and its PasswordPropertyText attribute decides whether the stored
    /// text is encrypted.
    /// </summary>
    public abstract class AvilysSettingsBase : IAvilysSettingsBase
    {

        /// <summary>
        /// Raised by SaveValues after it has built the database statements but before they run. The
        /// event carries no arguments, so handlers must read the settings themselves.
        /// </summary>
        public delegate void SettingsChangedEventHandler();
        public event SettingsChangedEventHandler SettingsChanged;
        /// <summary>
        /// Prefixes the XML file name and selects rows by MODULEID. A null or whitespace value is
        /// treated as the empty module ''.
        /// </summary>
        public string ModuleId;
        /// <summary>
        /// Matched against USERID when rows are picked. The load query does not filter on it, but
        /// the save query does.
        /// </summary>
        public int UserId;
        public int PartnerId;
        /// <summary>
        /// Both LoadValues overloads set this to true even when nothing could be read, for example
        /// when the XML file is missing.
        /// </summary>
        public bool IsLoaded;
        /// <summary>
        /// SaveValues returns at once while this is false. This class only ever clears it, so
        /// callers or subclasses must set it after changing a value.
        /// </summary>
        public bool IsModified;

        public AvilysSettingsBase()
        {
            IsLoaded = false;
            IsModified = false;
            PartnerId = 0;
            UserId = 0;
            ModuleId = string.Empty;
        }

        /// <summary>
        /// Copies each writable property of o onto this instance by matching property names. It
        /// returns false without copying when o's runtime type differs from this one's. A property
        /// whose get or set throws is skipped silently, and the rest are still copied.
        /// </summary>
        public virtual bool Assign(object o)
        {
            Type t = this.GetType();
            PropertyInfo[] pi = t.GetProperties();
            Type so = o.GetType();
            PropertyInfo[] inner_pi = t.GetProperties();

            if (t != so)
                return false;

            object v = null;
            foreach (PropertyInfo info in pi)
            {
                try
                {
                    if (info.CanWrite)
                    {
                        foreach (PropertyInfo info2 in inner_pi)
                        {
                            if (info2.Name.Equals(info.Name))
                            {
                                v = info2.GetValue(o, null);
                                break;
                            }
                        }
                        info.SetValue(this, v, null);
                    }
                }
                catch
                {
                }
            }
            return true;
        }

        /// <summary>
        /// These handlers are attached to the serializer so that unknown attributes, elements and
        /// nodes, and unreferenced objects, are passed over. Each one does nothing with the event
        /// beyond calling ToString.
        /// </summary>
        private void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
        {
            e.ToString();
        }

        private void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
        {
            e.ToString();
        }

        private void serializer_UnknownElement(object sender, XmlElementEventArgs e)
        {
            e.ToString();
        }

        private void serializer_Unreferenced(object sender, UnreferencedObjectEventArgs e)
        {
            e.ToString();
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal; for example, it's
        /// becomes it''s. A null input is returned unchanged.
        /// </summary>
        private static string SqlEscape(string text)
        {
            if (text == null)
                return text;
            return text.Replace("'", "''");
        }

        /// <summary>
        /// With a null manager, reads settings from the XML file and always returns true, even when
        /// reading failed. Otherwise, queries the table for this partner and module, passes the
        /// result to LoadValues(DataSet) and returns that method's result.
        /// </summary>
        public virtual bool LoadValues(Interfaces.IAvilysDataMgr avilysDataManager)
        {

            if (avilysDataManager == null)
            {

                Type t = GetType();
                // No separator is added, so with ModuleId Sales and a class named PrintSettings
                // the file is AppDataPath followed by SalesPrintSettings.xml. AppDataPath has to
                // end in a directory separator for the file to land inside that folder.
                string fileName = AvilysGlobal.AppDataPath + ModuleId + t.Name + ".xml";

                try
                {
                    // The flag is set before the read, so a missing or unreadable file still
                    // leaves IsLoaded true and the properties at their current values.
                    IsLoaded = true;

                    using (TextReader reader = new StreamReader(fileName))
                    {
                        XmlSerializer serializer = new XmlSerializer(t);
                        XmlDeserializationEvents events = new XmlDeserializationEvents();
                        serializer.UnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);
                        serializer.UnknownElement += new XmlElementEventHandler(serializer_UnknownElement);
                        serializer.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
                        serializer.UnreferencedObject += new UnreferencedObjectEventHandler(serializer_Unreferenced);
                        events.OnUnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);
                        events.OnUnknownElement += new XmlElementEventHandler(serializer_UnknownElement);
                        events.OnUnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
                        events.OnUnreferencedObject += new UnreferencedObjectEventHandler(serializer_Unreferenced);
                        object o = null;
                        o = serializer.Deserialize(reader);
                        // The deserialized object is a separate instance of the same runtime type,
                        // and Assign copies its values onto this one, so callers that hold this
                        // instance see the loaded values.
                        this.Assign(o as AvilysSettingsBase);
                    }
                }
                catch (Exception ex)
                {
                    // A missing file is not logged and simply leaves the current values in place.
                    // Any other failure, including malformed XML, is written to the log together
                    // with the file name.
                    if (ex is FileNotFoundException == false)
                        AvilysGlobal.WriteLog(ex.ToString(), "LocalSettingsLoadException:" + fileName);
                }
            }
            else
            {
                IsLoaded = true;
                string query;
                // Both branches select by PARTNERID and MODULEID only, so rows for every user come
                // back, and LoadValues(DataSet) then picks this UserId. With PartnerId 5 and an
                // empty ModuleId, the query ends in PARTNERID = 5 AND MODULEID = ''.
                if (string.IsNullOrWhiteSpace(ModuleId))
                {
                    query = "SELECT * FROM avilyssettings WHERE PARTNERID = " + PartnerId + " AND MODULEID = ''";
                }
                else
                {
                    query = "SELECT * FROM avilyssettings WHERE PARTNERID = " + PartnerId + " AND MODULEID = '" + SqlEscape(ModuleId) + "'";
                }
                DataSet ds = avilysDataManager.Execute(query, DataCommandType.Query);
                return LoadValues(ds);
            }
            return true;
        }

        /// <summary>
        /// Fills each writable property from the first row of the first table whose MODULEID, Name
        /// and USERID match, converting the stored text to the property's type. A property with no
        /// row is reset to its default where the component model allows it. Returns true in every
        /// case, including a null or table-less DataSet, which leaves all properties unchanged.
        /// </summary>
        public virtual bool LoadValues(DataSet ds)
        {
            string myModuleId = string.Empty;

            // A whitespace-only ModuleId becomes '' here, matching the rows the save path writes
            // with MODULEID ''.
            if ((string.IsNullOrWhiteSpace(ModuleId) == false))
            {
                myModuleId = ModuleId;
            }

            if((ds!=null)&&(ds.Tables.Count > 0))
            { 
                Type t = GetType();
                PropertyInfo[] pi = t.GetProperties();
                // Properties are processed concurrently, up to twice the processor count at a
                // time. Each iteration sets only its own property, but all iterations share ds.
                Parallel.ForEach(pi, new ParallelOptions { MaxDegreeOfParallelism = Environment.ProcessorCount * 2 }, prop =>
                {
                    try
                    {
                        if (prop.CanWrite)
                        {
                            DataRow[] rows;
                            // The lock lets only one thread at a time run Select against the
                            // shared table.
                            lock (ds)
                            {
                                // USERID is compared as quoted text, for example USERID = '7'. If
                                // several rows match, only rows[0] is used.
                                rows = ds.Tables[0].Select("MODULEID = '" + myModuleId + "' AND Name = '" + prop.Name + "' AND USERID = '" + UserId + "'");
                            }
                            string value;
                            if ((rows != null) && (rows.Length > 0))
                            {
                                value = rows[0].Field<string>("Value");
                            }
                            else
                            {
                                value = null;
                            }
                            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(this.GetType())[prop.Name];
                            // When a property has no PasswordPropertyText attribute, the
                            // AttributeCollection indexer returns the default attribute, whose
                            // Password is false. So only properties marked as passwords are
                            // decrypted.
                            PasswordPropertyTextAttribute attribute = (PasswordPropertyTextAttribute)descriptor.Attributes[typeof(PasswordPropertyTextAttribute)];
                            if (value != null)
                            {

                                if (attribute.Password)
                                {
                                    AES crypto = new AES((byte[])null);
                                    try
                                    {
                                        // Password values are stored as Base64 of the encrypted
                                        // text. If decoding or decryption fails, the property
                                        // receives an empty string instead of the stored text.
                                        value = crypto.Decrypt(AES.Base64ToByteArray(value), true);
                                    }
                                    catch
                                    {
                                        value = string.Empty;
                                    }
                                }

                                // Types are compared by full name, and only the types listed here
                                // are converted. A property of any other type keeps its current
                                // value even when a row exists. Convert parses numeric, date and
                                // bool text with the current culture, and enums are parsed
                                // case-insensitively.
                                if (prop.PropertyType.FullName == typeof(string).FullName)
                                {
                                    prop.SetValue(this, value, null);
                                }
                                else if (prop.PropertyType.FullName == typeof(Int16).FullName)
                                {
                                    Int16 v = Convert.ToInt16(value);
                                    prop.SetValue(this, v, null);
                                }
                                else if (prop.PropertyType.FullName == typeof(Int32).FullName)
                                {
                                    Int32 v = Convert.ToInt32(value);
                                    prop.SetValue(this, v, null);
                                }
                                else if (prop.PropertyType.FullName == typeof(Int64).FullName)
                                {
                                    Int64 v = Convert.ToInt64(value);
                                    prop.SetValue(this, v, null);
                                }
                                else if (prop.PropertyType.FullName == typeof(double).FullName)
                                {
                                    double v = Convert.ToDouble(value);
                                    prop.SetValue(this, v, null);
                                }
                                else if (prop.PropertyType.FullName == typeof(bool).FullName)
                                {
                                    bool v = Convert.ToBoolean(value);
                                    prop.SetValue(this, v, null);
                                }
                                else if (prop.PropertyType.FullName == typeof(DateTime).FullName)
                                {
                                    DateTime v = Convert.ToDateTime(value);
                                    prop.SetValue(this, v, null);
                                }
                                else if (prop.PropertyType.FullName == typeof(decimal).FullName)
                                {
                                    decimal v = Convert.ToDecimal(value);
                                    prop.SetValue(this, v, null);
                                }
                                else if (prop.PropertyType.FullName == typeof(DataCommandType).FullName)
                                {
                                    DataCommandType v = (DataCommandType)Enum.Parse(typeof(DataCommandType), value, true);
                                    prop.SetValue(this, v, null);
                                }
                                else if (prop.PropertyType.FullName == typeof(DatabaseProvider).FullName)
                                {
                                    DatabaseProvider v = (DatabaseProvider)Enum.Parse(typeof(DatabaseProvider), value, true);
                                    prop.SetValue(this, v, null);
                                }
                                else if (prop.PropertyType.FullName == typeof(AvilysTheme).FullName)
                                {
                                    // A stored value of Metro is parsed as Office2013 instead.
                                    if (value == "Metro")
                                        value = "Office2013";
                                    AvilysTheme v = (AvilysTheme)Enum.Parse(typeof(AvilysTheme), value, true);
                                    prop.SetValue(this, v, null);
                                }

                            }
                            else
                            {
                                // With no stored row, the property is reset through its
                                // PropertyDescriptor when CanResetValue allows it, for example
                                // when a DefaultValue attribute differs from the current value.
                                // Any failure here is ignored.
                                try
                                {
                                    PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(this)[prop.Name];

                                    if (propertyDescriptor.CanResetValue(this))
                                        propertyDescriptor.ResetValue(this);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Other exceptions are rethrown, and Parallel.ForEach gathers them into an
                        // AggregateException raised from this method.
                        throw;
                    }
                });
                
            }

            IsLoaded = true;
            return true;
        }

        /// <summary>
        /// With a null manager, serializes this object to the same XML file LoadValues reads,
        /// returning true on success or false on any failure. Otherwise, reads the existing rows
        /// for this partner, module and user and builds one batch: UPDATE for properties that
        /// already have a row, INSERT for the rest. It then runs the batch and returns true only
        /// when the manager reports no error message.
        /// </summary>
        public virtual bool SaveValues(IAvilysDataMgr avilysDataManager)
        {
            // While IsModified is false, nothing is written and true is returned.
            if (IsModified == false)
                return true;

            if (avilysDataManager == null)
            {
                try
                {
                    Type t = this.GetType();
                    string fileName = AvilysGlobal.AppDataPath + ModuleId + t.Name + ".xml";
                    using (TextWriter writer = new StreamWriter(fileName))
                    {
                        XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                        // Mapping the empty prefix to the empty namespace keeps the default xsi
                        // and xsd namespace declarations off the root element.
                        ns.Add("", "");
                        XmlSerializer serializer = new XmlSerializer(t);
                        serializer.Serialize(writer, this, ns);
                    }
                    IsModified = false;
                    return true;
                }
                catch { }
            }
            else
            {
                string query;
                string entireQuery = string.Empty;

                // Unlike the load query, this one also filters by USERID, so the NAME lookup below
                // sees only this user's rows.
                if (string.IsNullOrWhiteSpace(ModuleId))
                {
                    query = "SELECT * FROM avilyssettings WHERE PARTNERID = " + PartnerId + " AND MODULEID = '' AND USERID = " + UserId + "";
                }
                else
                {
                    query = "SELECT * FROM avilyssettings WHERE PARTNERID = " + PartnerId + " AND MODULEID = '" + SqlEscape(ModuleId) + "' AND USERID = " + UserId + "";
                }

                DataSet ds = avilysDataManager.Execute(query, DataCommandType.Query);

                if (ds != null && ds.Tables.Count > 0)
                {
                    Type t = this.GetType();
                    PropertyInfo[] pi = t.GetProperties();
                    object value = null;
                    {
                        bool IsChanged = false;
                        foreach (PropertyInfo prop in pi)
                        {
                            if (prop.CanRead)
                            {
                                value = prop.GetValue(this, null);
                            }
                            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(this.GetType())[prop.Name];
                            PasswordPropertyTextAttribute attribute = (PasswordPropertyTextAttribute)descriptor.Attributes[typeof(PasswordPropertyTextAttribute)];

                            // Password properties are stored as Base64 of their encrypted ToString
                            // text. If encryption fails, including for a null value, an empty
                            // string is stored instead.
                            if (attribute.Password)
                            {
                                AES crypto = new AES((byte[])null);
                                try
                                {
                                    value = AES.ByteArrayToBase64(crypto.Encrypt(value.ToString(), true));
                                }
                                catch
                                {
                                    value = string.Empty;
                                }
                            }
                            // A null value is written as an empty string instead of being left
                            // out. The next load therefore finds a row and does not reset the
                            // property to its default.
                            if (value == null)
                                value = string.Empty;

                            // IsChanged is set for every property visited. SettingsChanged
                            // therefore fires whenever a table was returned and the type has at
                            // least one public property, whether or not any value differs.
                            IsChanged = true;

                            // Whether a row with this property's name came back for the partner,
                            // module and user decides between UPDATE and INSERT.
                            DataRow[] rows = ds.Tables[0].Select("NAME = '" + prop.Name + "'");

                            if ((rows != null) && (rows.Length > 0))
                            {
                                // Each statement ends in a semicolon and is appended to
                                // entireQuery, so a single NonQuery call writes all properties.
                                if (string.IsNullOrWhiteSpace(ModuleId))
                                    entireQuery += "UPDATE avilyssettings SET VALUE = '" + SqlEscape(value.ToString()) + "' WHERE NAME = '" + prop.Name + "' AND USERID = " + UserId + " AND MODULEID = '' AND PARTNERID = " + PartnerId + ";";
                                else
                                    entireQuery += "UPDATE avilyssettings SET VALUE = '" + SqlEscape(value.ToString()) + "' WHERE NAME = '" + prop.Name + "' AND USERID = " + UserId + " AND MODULEID = '" + SqlEscape(ModuleId) + "' AND PARTNERID = " + PartnerId + ";";
                            }
                            else
                            {
                                if (string.IsNullOrWhiteSpace(ModuleId))
                                    entireQuery += "INSERT INTO avilyssettings (NAME, USERID, VALUE, MODULEID, PARTNERID) VALUES ('" + prop.Name + "', " + UserId + ", '" + SqlEscape(value.ToString()) + "', '', " + PartnerId + ");";
                                else
                                    entireQuery += "INSERT INTO avilyssettings (NAME, USERID, VALUE, MODULEID, PARTNERID) VALUES ('" + prop.Name + "', " + UserId + ", '" + SqlEscape(value.ToString()) + "', '" + SqlEscape(ModuleId) + "'," + PartnerId + ");";
                            }
                        }
                        if (IsChanged)
                        {
                            // The event is raised before the batch below runs, so handlers are
                            // called even if that write later fails.
                            if (SettingsChanged != null)
                            {
                                SettingsChanged();
                            }
                        }
                    }

                }

                // When the SELECT returned no tables, entireQuery stays empty and nothing is
                // written, and the result still depends on ErrMsg below.
                if (entireQuery != string.Empty)
                    avilysDataManager.Execute(entireQuery, DataCommandType.NonQuery);
            }

            // Success is judged only by the manager's ErrMsg being blank. A null manager reaches
            // this line only after the XML write failed, so that case returns false.
            if ((avilysDataManager != null) && (string.IsNullOrWhiteSpace(avilysDataManager.ErrMsg)))
            {
                IsModified = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Parses name case-sensitively into T, which is expected to be an enum type. Unknown names
        /// or null make Enum.Parse throw.
        /// </summary>
        public static T StringToEnum<T>(string name)
        {
            return (T)Enum.Parse(typeof(T), name);
        }
    }
}
