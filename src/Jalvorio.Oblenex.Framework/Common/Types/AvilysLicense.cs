/*
 * Represents a software license with optional trial-day, expiration-date and usage-count limits,
 * kept as AES-encrypted XML in a file and mirrored as counters in three separate subkeys under the
 * current user's registry hive. GetLicense reads the calling assembly's license file through
 * LicenseFromString, and falls back to LicenseFromGuid when there is no usable file. Both paths
 * call LoadChecks, which merges the registry copies into the object, then SaveChecks, which writes
 * the merged state back to all three copies. Every registry value is stored under a fixed
 * GUID-named value, AES-encrypted and Base64-encoded, and reads keep the most restrictive of the
 * three copies. The license is tied to a hardware id that GetHardwareId builds from WMI processor,
 * C: volume and baseboard serials.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
namespace Jalvorio.Oblenex.Common.Types
{
    /// <summary>
    /// AvilysLicense class handling trial days, expiration date and usage count limits
    /// </summary>
    [Serializable()]
    public class AvilysLicense
    {
        // Fields
        #region
        RegistryKey rk1 = Registry.CurrentUser;
        /// <summary>
        /// rk1 to rk3 start at the HKCU root and are replaced by LoadChecks with three parent
        /// subkeys; SaveChecks creates or deletes the per-license subkey beneath whichever key
        /// these fields hold at that moment.
        /// </summary>
        RegistryKey rk2 = Registry.CurrentUser;
        RegistryKey rk3 = Registry.CurrentUser;

        /// <summary>
        /// Created lazily on the first registry read or write and then shared by
        /// GetValueFromRegistry and SaveValueToRegistry, so every value is encrypted and decrypted
        /// with the same key material.
        /// </summary>
        Jalvorio.Security.AES myRegValAES = null;
        string myRegValPass = "REGISTRY_VALUE_PASSWORD_PLACEHOLDER";
        private Guid licenseGuid;
        private bool isDefaultLicense;
        private bool isValidLicense;
        private bool hasTrialDays;
        private Int32 trialDays;
        /// <summary>
        /// Date of the last trial day that was charged; DateTime.MinValue means no day has been
        /// charged yet, which makes LoadChecks subtract exactly one day.
        /// </summary>
        private DateTime lastTrialDay;
        /// <summary>
        /// Starts at Int32.MaxValue so that the first Math.Min against the registry copies takes
        /// the stored count unchanged.
        /// </summary>
        private Int32 trialDays_Left;
        private bool hasExpDate;
        private DateTime expDate;
        private bool hasUsageCount;
        private Int32 usageCount;
        private Int32 usageCount_Left;
        private string licenseHardwareId;
        /// <summary>
        /// Per-license subkeys "&lt;licenseGuid&gt;\&lt;LicenseID&gt;" under rk1, rk2 and rk3; each
        /// stays null until LoadChecks or SaveChecks opens it.
        /// </summary>
        RegistryKey myrk1, myrk2, myrk3;
        /// <summary>
        /// Each setting has three value names, and the suffix 1, 2 or 3 matches the key (myrk1,
        /// myrk2 or myrk3) that the value is written to.
        /// </summary>
        private static string guid_isExpired1 = "ADAF9F25-85AF-45A5-9AE9-7AA5D2838534";
        private static string guid_isExpired2 = "7256163F-79B2-43ED-B2D5-6895C613D680";
        private static string guid_isExpired3 = "732053C1-6D89-4F98-81ED-0134942099CE";
        private static string guid_hasTrialDays1 = "06253788-DFDA-4FA9-8228-5AD957BC96A3";
        private static string guid_hasTrialDays2 = "C7736B6A-941E-40D1-9856-32F225B27E58";
        private static string guid_hasTrialDays3 = "EA898DEC-72A8-4C8F-A22F-7E8D80B3BC14";
        private static string guid_trialDays1 = "A47C998B-6A01-4AEC-8936-869C11372D6E";
        private static string guid_trialDays2 = "E2A2177E-6CB5-49D1-91A8-822FB7FF8203";
        private static string guid_trialDays3 = "58569E28-9EDE-44BC-90ED-50D2ADCC7922";
        private static string guid_lastTrialDays1 = "0D8DC335-BB85-4D59-9E2E-B32670AA0483";
        private static string guid_lastTrialDays2 = "892F6ED8-A03F-4F69-A99D-6DA0EE9AB687";
        private static string guid_lastTrialDays3 = "A61968E7-623D-4C8B-B726-26FDBDB19222";
        private static string guid_trialDays_Left1 = "839792BE-9BF3-4387-9EE1-A40371B120C6";
        private static string guid_trialDays_Left2 = "4598209A-28E6-45F4-8566-06AC75591898";
        private static string guid_trialDays_Left3 = "D1F157C8-8F12-420F-9D37-BB0608EB8629";
        private static string guid_hasExpDate1 = "6D32E4C4-B615-4255-A655-64553F088EC9";
        private static string guid_hasExpDate2 = "9FFCB76C-1D8D-4CD5-B4D7-9F4CFDC03ABE";
        private static string guid_hasExpDate3 = "CB16F940-96EC-43B1-9CF2-281728A8952D";
        private static string guid_expDate1 = "807BEC46-A2C2-4939-AF69-53B03783A957";
        private static string guid_expDate2 = "600F4E45-8AF4-49DB-90A0-0DCC67360209";
        private static string guid_expDate3 = "BEB7B119-6C4B-4483-BA96-F43C05D2C835";
        private static string guid_hasUsageCount1 = "BE1B7781-DE85-4A27-8A6E-A5AA167760FD";
        private static string guid_hasUsageCount2 = "C827AC00-8992-4592-86E9-B9C33877F9B7";
        private static string guid_hasUsageCount3 = "770F5E81-FA1B-4993-A12F-5BD9558979ED";
        private static string guid_usageCount1 = "F145064B-F2B7-4F43-9504-3E314D878E38";
        private static string guid_usageCount2 = "65E3CDDE-2A99-4200-9818-B205C4EEA36E";
        private static string guid_usageCount3 = "772288D5-B2F0-4EB2-8525-7D41AB1155CB";
        private static string guid_usageCount_Left1 = "95524278-BBDD-4843-AF73-E8184E6EF4AF";
        private static string guid_usageCount_Left2 = "5AC0B9B3-9707-4683-ACC2-E95A846AAAAE";
        private static string guid_usageCount_Left3 = "F5FC47EE-8AB8-4614-B6AA-5DC88DEA4D44";
        /// <summary>
        /// Only this class sets the flag. Once it is true, LoadChecks returns at once and
        /// SaveChecks copies it into all three registry locations.
        /// </summary>
        private bool isExpired;
        private List<AvilysKeyValuePair> keyValuelist;
        #endregion

        // properties
        #region
        /// <summary>
        /// Get or sets the license guid
        /// </summary>
        public Guid LicenseGuid
        {
            get { return licenseGuid; }
            set { licenseGuid = value; }
        }
        /// <summary>
        /// Gets or sets whether the license is valid or not
        /// </summary>
        public bool IsValidLicense
        {
            get { return isValidLicense; }
            set { isValidLicense = value; }
        }
        /// <summary>
        /// Gets whether the license is expired.
        /// Warning: Attempting to modify this value will have no effect!
        /// </summary>
        public bool IsExpired
        {
            get { return isExpired; }
        }
        /// <summary>
        /// Gets or sets whether the license is the default license for the specified guid
        /// </summary>
        public bool IsDefaultLicense
        {
            get { return isDefaultLicense; }
            set { isDefaultLicense = value; }
        }
        /// <summary>
        /// Gets or sets whether the license has trial usage enabled
        /// </summary>
        public bool HasTrialDays
        {
            get { return hasTrialDays; }
            set { hasTrialDays = value; }
        }
        /// <summary>
        /// Gets or sets whether the amount of trial days
        /// </summary>
        public Int32 TrialDays
        {
            get { return trialDays; }
            set
            {
                trialDays = value;
                // Lowering the total also lowers the remaining days, but raising it never raises
                // them: 25 left and TrialDays set to 10 gives 10 left. During XML deserialization
                // trialDays_Left is still Int32.MaxValue, so it becomes the deserialized
                // TrialDays.
                if (trialDays_Left > trialDays)
                {
                    trialDays_Left = trialDays;
                }
            }
        }
        /// <summary>
        /// Gets the amount of trial days left
        /// </summary>
        public Int32 TrialDays_Left
        {
            get { return trialDays_Left; }
        }
        /// <summary>
        /// Gets or sets whether the license has an expiration date
        /// </summary>
        public bool HasExpDate
        {
            get { return hasExpDate; }
            set { hasExpDate = value; }
        }
        /// <summary>
        /// Gets or sets the expiration date of the license
        /// </summary>
        public DateTime ExpDate
        {
            get { return expDate; }
            set { expDate = value; }
        }
        /// <summary>
        /// Gets or sets whether the license has usage count enabled
        /// </summary>
        public bool HasUsageCount
        {
            get { return hasUsageCount; }
            set { hasUsageCount = value; }
        }
        /// <summary>
        /// Gets the specified allowed usage count
        /// </summary>
        public Int32 UsageCount
        {
            // The setter changes only the allowed total; usageCount_Left is not adjusted here.
            get { return usageCount; }
            set { usageCount = value; }
        }
        /// <summary>
        /// Gets the amount of usages left
        /// </summary>
        public Int32 UsageCount_Left
        {
            get { return usageCount_Left; }
        }
        /// <summary>
        /// Gets whether the license is a limited one
        /// </summary>
        public bool IsLimitedLicense
        {
            get
            {
                // An expired license reports false, so callers need IsExpired to tell an expired
                // license from one that was never limited.
                if (isExpired)
                    return false;
                return (hasTrialDays || hasExpDate || hasUsageCount);
            }
        }
        /// <summary>
        /// Gets/Sets the specified hardware id for this license
        /// </summary>
        public string LicenseHardwareId
        {
            get { return licenseHardwareId; }
            set { licenseHardwareId = value; }
        }
        /// <summary>
        /// Gets or sets the list of KeyValue pairs
        /// </summary>
        public List<AvilysKeyValuePair> KeyValueList
        {
            get { return keyValuelist; }
            set { keyValuelist = value; }
        }
        #endregion

        // Methods
        #region
        /// <summary>
        /// Default license constructor
        /// <param name="licGuid">This application specific license guid</param>
        /// </summary>
        public AvilysLicense(Guid licGuid)
        {
            // Defaults to an enabled 30-day trial with no expiry date and no usage count. The
            // hardware id of the current machine is captured here, which is what LoadChecks later
            // compares against.
            licenseGuid = licGuid;
            isDefaultLicense = true;
            isValidLicense = true;
            hasTrialDays = true;
            trialDays = 30;
            lastTrialDay = DateTime.MinValue;
            trialDays_Left = Int32.MaxValue;
            hasExpDate = false;
            expDate = DateTime.MinValue;
            hasUsageCount = false;
            usageCount = 0;
            usageCount_Left = 0;
            licenseHardwareId = MachineHardwareId();
            keyValuelist = new List<AvilysKeyValuePair>();
            myrk1 = null;
            myrk2 = null;
            myrk3 = null;
        }
        /// <summary>
        /// Default license constructor for serialization
        /// </summary>
        public AvilysLicense()
        {
            // Used by XmlSerializer. Unlike the guid constructor it does not compute a hardware
            // id, so licenseHardwareId stays null unless the XML supplies LicenseHardwareId.
            licenseGuid = Guid.Empty;
            isDefaultLicense = true;
            isValidLicense = true;
            hasTrialDays = true;
            trialDays = 30;
            lastTrialDay = DateTime.MinValue;
            trialDays_Left = Int32.MaxValue;
            hasExpDate = false;
            expDate = DateTime.MinValue;
            hasUsageCount = false;
            usageCount = 0;
            usageCount_Left = 0;
            keyValuelist = new List<AvilysKeyValuePair>();
            myrk1 = null;
            myrk2 = null;
            myrk3 = null;
        }
        //method to get the license of the assembly calling this method
        public static AvilysLicense GetLicense(System.Guid moduleGuid)
        {
            AvilysLicense lic = null;
            // The path is the calling assembly's location with its extension swapped, for example
            // C:\App\Module.dll becomes C:\App\Module.license.
            string m_licenseFile = System.IO.Path.ChangeExtension(System.Reflection.Assembly.GetCallingAssembly().Location, ".license");
            if(System.IO.File.Exists(m_licenseFile))
            {
                try
                {
                    byte[] lic_bytes = System.IO.File.ReadAllBytes(m_licenseFile);
                    // A null password matches LicenseToByteArray called without a password, so
                    // files written that way can be read back here.
                    Jalvorio.Security.AES m_licAES = new Jalvorio.Security.AES(null);
                    string lic_string = m_licAES.Decrypt(lic_bytes, true);
                    // Any failure to read, decrypt or parse the file is swallowed and leaves lic
                    // null.
                    lic = AvilysLicense.LicenseFromString(lic_string);
                }
                catch
                {
                    //ignored
                }
            }
            
            // A missing, unreadable or expired file license is replaced by the default trial
            // license for moduleGuid. A file from another machine also lands here, because
            // LicenseFromString marks it expired.
            if(lic == null || lic.isExpired)
            {
                
                lic = AvilysLicense.LicenseFromGuid(moduleGuid);
            }
        
            
            return lic;

        }


        //method to get a license from its serializable string
        public static AvilysLicense LicenseFromString(string xmlString)
        {
            AvilysLicense lic = null;
            // Null or empty input returns null without touching the registry.
            if (xmlString == null || xmlString.Length < 1)
            {
                return lic;
            }
            try
            {
                System.Xml.Serialization.XmlSerializer xml = new System.Xml.Serialization.XmlSerializer(typeof(AvilysLicense));
                // XmlSerializer only restores public read/write members, so IsExpired,
                // TrialDays_Left, UsageCount_Left and lastTrialDay keep their constructor defaults
                // (or the TrialDays clamp) until LoadChecks merges the registry values.
                lic = (AvilysLicense)xml.Deserialize(new System.IO.StringReader(xmlString));
            }
            catch
            {
            }
            if (lic != null)
            {
                // A hardware mismatch marks the license expired and invalid without reading or
                // writing the registry.
                if (Equals(lic.licenseHardwareId, MachineHardwareId()))
                {
                    try
                    {
                        // LoadChecks charges today's trial day and merges the stricter registry
                        // values. SaveChecks then writes the result to all three copies, so the
                        // next load starts from the reduced counts.
                        lic.LoadChecks();
                        lic.isValidLicense = !lic.isExpired;
                        lic.SaveChecks(false);
                    }
                    catch
                    {
                        // The registry could not be read or written: the licence is not valid.
                        lic.isExpired = true;
                        lic.isValidLicense = false;
                    }
                }
                else
                {
                    lic.isExpired = true;
                    lic.isValidLicense = false;
                }

            }
            return lic;
        }
        //method to write the license to file
        //optionally encrypts it using given password
        public bool LicenseToFile(string filePath, byte[] pass = null)
        {
            try
            {
                // LicenseToByteArray reports serialization or encryption failure as null, which
                // becomes false here.
                byte[] lic_bytes = LicenseToByteArray(pass);
                if (lic_bytes == null)
                    return false;
                System.IO.File.WriteAllBytes(filePath, lic_bytes);
                return true;
            }
            catch
            {
                return false;
            }
        }
        //method to get the serializable string of the license
        public byte[] LicenseToByteArray(byte[] pass = null)
        {

            byte[] byteArray = null;
            try
            {
                // Only public read/write members end up in the XML, so counters without setters
                // are held in the registry, not in the file.
                System.Xml.Serialization.XmlSerializer xml = new System.Xml.Serialization.XmlSerializer(typeof(AvilysLicense));
                System.IO.StringWriter sw = new System.IO.StringWriter();
                xml.Serialize(sw, this);
                Jalvorio.Security.AES myAes = new Jalvorio.Security.AES(pass);
                // The same pass must be used to decrypt; null gives the form GetLicense expects.
                byteArray = myAes.Encrypt(sw.ToString(), true);
            }
            catch
            {
            }

            return byteArray;
        }

        public bool Invalidate(Int32 licid)
        {
            // Returns true on every path. When both ids are nonzero and they differ, this license
            // is left untouched, so 0 on either side matches any id.
            if (licid != this.LicenseID && licid != 0 && this.LicenseID != 0)
                return true;
            if (!this.isExpired)
            {
                // Setting the flag only when it was clear avoids a second write. SaveChecks stores
                // it in all three copies, and because LoadChecks reads isExpired first, later
                // loads of the same guid and LicenseID stay expired.
                this.isExpired = true;
                this.SaveChecks();
            }
            return true;
        }
        /// <summary>
        /// Part of the registry key path "&lt;guid&gt;\&lt;LicenseID&gt;", so licenses with
        /// different ids for one guid keep separate counters. It is serialized as a public field.
        /// </summary>
        public Int32 LicenseID=0;

        //method to get a license from the given module guid
        public static AvilysLicense LicenseFromGuid(Guid myGuid)
        {

            AvilysLicense lic = null;
            // Starts from the default 30-day trial and runs the same load, validate and save
            // sequence as LicenseFromString. Registry errors surface as an expired, invalid
            // license instead of an exception.
            lic = new AvilysLicense(myGuid);
            try
            {
                lic.LoadChecks();
                lic.isValidLicense = !lic.isExpired;
                lic.SaveChecks(false);
            }
            catch
            {
                // The registry could not be read or written: the licence is not valid.
                lic.isExpired = true;
                lic.isValidLicense = false;
            }


            return lic;
        }
        //method to get the hardware's id
        public static string MachineHardwareId()
        {

            return GetHardwareId();


        }
        //loads/creates checks from/in registry
        private void LoadChecks()
        {
            try
            {
                // Expiry is sticky: nothing is reloaded for an expired license, and only the
                // finally block runs.
                if (isExpired)
                {
                    return;
                }
                // A license carrying another machine's id is expired before any registry key is
                // opened.
                if (!Equals(licenseHardwareId, GetHardwareId()))
                {
                    isExpired = true;
                    return;
                }
                // CreateSubKey opens the key or creates it if missing, and the returned keys
                // replace the HKCU roots held in the fields.
                rk1 = rk1.CreateSubKey("Environment\\UserData\\PMKS");
                rk2 = rk2.CreateSubKey("Software\\AUDS\\User");
                rk3 = rk3.CreateSubKey("System\\ASUP\\Data");
                if (!isExpired)
                {
                    // Each location is checked only while no earlier one says expired, so an
                    // expired flag in the first copy stops the other two keys from being opened.
                    myrk1 = rk1.CreateSubKey(licenseGuid.ToString() + "\\" + this.LicenseID.ToString());
                    if (myrk1 != null)
                    {
                        isExpired = Convert.ToBoolean(GetValueFromRegistry(myrk1, guid_isExpired1, "false"));
                    }
                    if (!isExpired)
                    {
                        myrk2 = rk2.CreateSubKey(licenseGuid.ToString() + "\\" + this.LicenseID.ToString());
                        if (myrk2 != null)
                        {
                            isExpired = Convert.ToBoolean(GetValueFromRegistry(myrk2, guid_isExpired2, "false"));
                        }
                        if (!isExpired)
                        {
                            myrk3 = rk3.CreateSubKey(licenseGuid.ToString() + "\\" + this.LicenseID.ToString());
                            if (myrk3 != null)
                            {
                                isExpired = Convert.ToBoolean(GetValueFromRegistry(myrk3, guid_isExpired3, "false"));
                            }
                        }
                    }
                }
                // Nothing is merged when no per-license key could be opened; the finally block
                // still charges the trial day.
                if (myrk1 == null && myrk2 == null && myrk3 == null) return;


                // All three keys empty means no earlier save for this guid and id, so the
                // constructor or file values are kept and only the finally block charges today.
                if (myrk1.ValueCount == 0 && myrk2.ValueCount == 0 && myrk3.ValueCount == 0) return;
                if (isExpired) return;
                // A limit flag is combined with OR: any copy that says true enables the limit, and
                // a flag already set on the object is never cleared by the registry.
                if (!hasTrialDays)
                {
                    hasTrialDays = (Convert.ToBoolean(GetValueFromRegistry(myrk1, guid_hasTrialDays1, "false"))
                                    || Convert.ToBoolean(GetValueFromRegistry(myrk2, guid_hasTrialDays2, "false"))
                                    || Convert.ToBoolean(GetValueFromRegistry(myrk3, guid_hasTrialDays3, "false")));
                }
                if (hasTrialDays)
                {
                    //HKCU
                    Int32 iTmp = 0;
                    // A missing or unreadable copy reads as "0", and the smallest of the three
                    // copies and the current value wins: copies 30, 30 and 20 with an object value
                    // of 30 give 20. The field is set directly, so trialDays_Left is not clamped
                    // by the property setter.
                    iTmp = Math.Min(
                        Convert.ToInt32(GetValueFromRegistry(myrk1, guid_trialDays1, "0")),
                        Convert.ToInt32(GetValueFromRegistry(myrk2, guid_trialDays2, "0")));
                    iTmp = Math.Min(iTmp, Convert.ToInt32(GetValueFromRegistry(myrk3, guid_trialDays3, "0")));
                    trialDays = Math.Min(trialDays, iTmp);

                    // Unset copies read as DateTime.MinValue and are skipped when choosing the
                    // earliest stored date: copies D, D+2 and D+1 give D.
                    DateTime dtTmp =
                        Convert.ToDateTime(GetValueFromRegistry(myrk1, guid_lastTrialDays1, DateTime.MinValue.ToString()));
                    DateTime dtTmp2 =
                        Convert.ToDateTime(GetValueFromRegistry(myrk2, guid_lastTrialDays2, DateTime.MinValue.ToString()));
                    DateTime dtTmp3 =
                        Convert.ToDateTime(GetValueFromRegistry(myrk3, guid_lastTrialDays3, DateTime.MinValue.ToString()));
                    if (dtTmp2 < dtTmp && dtTmp2 != DateTime.MinValue) dtTmp = dtTmp2;
                    if (dtTmp3 < dtTmp && dtTmp3 != DateTime.MinValue) dtTmp = dtTmp3;
                    // lastTrialDay only moves forward, so a stored date earlier than the one the
                    // object already holds is ignored.
                    if (lastTrialDay < dtTmp && dtTmp != DateTime.MinValue)
                    {
                        lastTrialDay = dtTmp;
                    }
                    // The lowest remaining count wins: copies 12, 10 and 11 with the object at
                    // Int32.MaxValue give 10. A negative result expires the license, and the count
                    // is then floored at 0.
                    iTmp = Math.Min(
                        Convert.ToInt32(GetValueFromRegistry(myrk1, guid_trialDays_Left1, "0")),
                        Convert.ToInt32(GetValueFromRegistry(myrk2, guid_trialDays_Left2, "0")));
                    iTmp = Math.Min(iTmp, Convert.ToInt32(GetValueFromRegistry(myrk3, guid_trialDays_Left3, "0")));
                    trialDays_Left = Math.Min(trialDays_Left, iTmp);
                    if (trialDays_Left < 0) isExpired = true;
                    trialDays_Left = Math.Max(trialDays_Left, 0);
                    if (!isExpired)
                    {

                        // A day is charged only once per calendar day. A first run subtracts 1;
                        // otherwise every whole day since the last charge is subtracted. For
                        // example, with 10 left and the last charge three days ago, 7 remain.
                        // Math.Abs means a clock set back also consumes days.
                        if (lastTrialDay.Date != DateTime.Today.Date)
                        {
                            if (lastTrialDay.Date.Equals(DateTime.MinValue))
                            {
                                trialDays_Left--;
                            }
                            else
                            {
                                TimeSpan tmpts = DateTime.Today.Date - lastTrialDay.Date;
                                trialDays_Left -= Math.Abs(tmpts.Days);
                            }
                            // Recording today makes the identical step in the finally block a
                            // no-op on this run, so a day is never charged twice.
                            lastTrialDay = DateTime.Today.Date;
                            // Exactly 0 days left is still valid; the license expires only when
                            // the next charge takes the count below zero.
                            if (trialDays_Left < 0) isExpired = true;
                            trialDays_Left = Math.Max(trialDays_Left, 0);
                        }
                    }

                }
                //END-TRIAL-DAYS
                if (!hasExpDate)
                {
                    // Same OR rule as the trial flag: any copy that says true turns the expiry
                    // date on.
                    hasExpDate = (Convert.ToBoolean(GetValueFromRegistry(myrk1, guid_hasExpDate1, false.ToString()))
                                  || Convert.ToBoolean(GetValueFromRegistry(myrk2, guid_hasExpDate2, false.ToString()))
                                  || Convert.ToBoolean(GetValueFromRegistry(myrk3, guid_hasExpDate3, false.ToString())));
                }
                if (!isExpired && hasExpDate)
                {
                    // Unset copies read as DateTime.MinValue and are ignored when choosing the
                    // earliest date.
                    DateTime dtTmp =
                       Convert.ToDateTime(GetValueFromRegistry(myrk1, guid_expDate1, DateTime.MinValue.ToString()));
                    DateTime dtTmp2 =
                        Convert.ToDateTime(GetValueFromRegistry(myrk2, guid_expDate2, DateTime.MinValue.ToString()));
                    DateTime dtTmp3 =
                        Convert.ToDateTime(GetValueFromRegistry(myrk3, guid_expDate3, DateTime.MinValue.ToString()));
                    //select minimum of all three keys!
                    if (dtTmp2 < dtTmp && dtTmp2 != DateTime.MinValue) dtTmp = dtTmp2;
                    if (dtTmp3 < dtTmp && dtTmp3 != DateTime.MinValue) dtTmp = dtTmp3;

                    if (dtTmp3 < expDate && dtTmp3 != DateTime.MinValue) expDate = dtTmp3;

                    // Only the date part is compared, so a license that expires on day D still
                    // runs on D and expires on D+1.
                    if (expDate.Date < DateTime.Today.Date) isExpired = true;

                }
                if (!hasUsageCount)
                {
                    hasUsageCount = (Convert.ToBoolean(GetValueFromRegistry(myrk1, guid_hasUsageCount1, "false"))
                                     || Convert.ToBoolean(GetValueFromRegistry(myrk2, guid_hasUsageCount2, "false"))
                                     || Convert.ToBoolean(GetValueFromRegistry(myrk3, guid_hasUsageCount3, "false")));
                }
                if (!isExpired && hasUsageCount)
                {
                    //get usage count from 3 locations
                    Int32 iTmp = 0;
                    // The same smallest-copy rule as the trial counters is applied to the allowed
                    // total and to the remaining usages.
                    iTmp = Math.Min(
                        Convert.ToInt32(GetValueFromRegistry(myrk1, guid_usageCount1, "0")),
                        Convert.ToInt32(GetValueFromRegistry(myrk2, guid_usageCount2, "0")));
                    iTmp = Math.Min(iTmp, Convert.ToInt32(GetValueFromRegistry(myrk3, guid_usageCount3, "0")));
                    usageCount = Math.Min(usageCount, iTmp);
                    iTmp = Math.Min(
                        Convert.ToInt32(GetValueFromRegistry(myrk1, guid_usageCount_Left1, "0")),
                        Convert.ToInt32(GetValueFromRegistry(myrk2, guid_usageCount_Left2, "0")));
                    iTmp = Math.Min(iTmp, Convert.ToInt32(GetValueFromRegistry(myrk3, guid_usageCount_Left3, "0")));
                    usageCount_Left = Math.Min(usageCount_Left, iTmp);
                    // The remaining usages are floored at 0.
                    usageCount_Left = Math.Max(usageCount_Left, 0);
                    if (usageCount_Left < 0) isExpired = true;
                }

            }
            finally
            {
                // This block also runs after the early returns above and after an exception, so a
                // first run with empty keys still charges today. When the try block already
                // charged today, it does nothing.
                if (!isExpired)
                {
                    if (hasTrialDays)
                    {
                        if (lastTrialDay.Date != DateTime.Today.Date)
                        {

                            if (lastTrialDay.Date.Equals(DateTime.MinValue))
                            {
                                trialDays_Left--;
                            }
                            else
                            {
                                TimeSpan tmpts = DateTime.Today.Date - lastTrialDay.Date;
                                trialDays_Left -= Math.Abs(tmpts.Days);
                            }
                            lastTrialDay = DateTime.Today.Date;
                            if (trialDays_Left < 0) isExpired = true;
                            trialDays_Left = Math.Max(trialDays_Left, 0);
                        }
                    }
                }
            }

        }
        //saves checks in registry
        //invalidate all checks if true
        private void SaveChecks(bool invalidate = false)
        {
            // Must match the path LoadChecks opens, or the counters would be written to a
            // different key than the one read.
            string keyPath = this.licenseGuid.ToString() + "\\" + this.LicenseID.ToString();
            // A per-license key that LoadChecks did not open is opened or created here. With
            // invalidate set, the subtree is deleted instead, and the false argument means a
            // missing subtree does not throw.
            if (myrk1 == null || invalidate)
            {
                if (rk1 != null)
                {
                    if (invalidate)
                        rk1.DeleteSubKeyTree(keyPath, false);
                    else
                        myrk1 = rk1.CreateSubKey(keyPath);
                }
            }
            if (myrk2 == null || invalidate)
            {
                if (rk2 != null)
                {
                    if (invalidate)
                        rk2.DeleteSubKeyTree(keyPath, false);
                    else
                        myrk2 = rk2.CreateSubKey(keyPath);
                }
            }
            if (myrk3 == null || invalidate)
            {
                if (rk3 != null)
                {
                    if (invalidate)
                        rk3.DeleteSubKeyTree(keyPath, false);
                    else
                        myrk3 = rk3.CreateSubKey(keyPath);
                }
            }

            // Every setting is written to all three copies, so they agree after a save. A null key
            // makes SaveValueToRegistry throw, which the callers' catch blocks turn into an
            // expired, invalid license.
            SaveValueToRegistry(myrk1, guid_isExpired1, isExpired);
            SaveValueToRegistry(myrk2, guid_isExpired2, isExpired);
            SaveValueToRegistry(myrk3, guid_isExpired3, isExpired);
            SaveValueToRegistry(myrk1, guid_hasTrialDays1, hasTrialDays);
            SaveValueToRegistry(myrk2, guid_hasTrialDays2, hasTrialDays);
            SaveValueToRegistry(myrk3, guid_hasTrialDays3, hasTrialDays);
            SaveValueToRegistry(myrk1, guid_trialDays1, trialDays);
            SaveValueToRegistry(myrk2, guid_trialDays2, trialDays);
            SaveValueToRegistry(myrk3, guid_trialDays3, trialDays);
            SaveValueToRegistry(myrk1, guid_trialDays_Left1, trialDays_Left);
            SaveValueToRegistry(myrk2, guid_trialDays_Left2, trialDays_Left);
            SaveValueToRegistry(myrk3, guid_trialDays_Left3, trialDays_Left);
            SaveValueToRegistry(myrk1, guid_lastTrialDays1, lastTrialDay);
            SaveValueToRegistry(myrk2, guid_lastTrialDays2, lastTrialDay);
            SaveValueToRegistry(myrk3, guid_lastTrialDays3, lastTrialDay);
            SaveValueToRegistry(myrk1, guid_hasExpDate1, hasExpDate);
            SaveValueToRegistry(myrk2, guid_hasExpDate2, hasExpDate);
            SaveValueToRegistry(myrk3, guid_hasExpDate3, hasExpDate);
            // Only the date part of the expiry is stored, matching the date-only comparison in
            // LoadChecks.
            SaveValueToRegistry(myrk1, guid_expDate1, expDate.Date);
            SaveValueToRegistry(myrk2, guid_expDate2, expDate.Date);
            SaveValueToRegistry(myrk3, guid_expDate3, expDate.Date);
            SaveValueToRegistry(myrk1, guid_hasUsageCount1, hasUsageCount);
            SaveValueToRegistry(myrk2, guid_hasUsageCount2, hasUsageCount);
            SaveValueToRegistry(myrk3, guid_hasUsageCount3, hasUsageCount);
            SaveValueToRegistry(myrk1, guid_usageCount1, usageCount);
            SaveValueToRegistry(myrk2, guid_usageCount2, usageCount);
            SaveValueToRegistry(myrk3, guid_usageCount3, usageCount);
            SaveValueToRegistry(myrk1, guid_usageCount_Left1, usageCount_Left);
            SaveValueToRegistry(myrk2, guid_usageCount_Left2, usageCount_Left);
            SaveValueToRegistry(myrk3, guid_usageCount_Left3, usageCount_Left);
        }

        //method to get the specified key value from the registry
        private string GetValueFromRegistry(RegistryKey rk, string key, string defaultValue)
        {
            // A missing key, an empty value or any decrypt failure all return defaultValue, so a
            // deleted value counts as "false", "0" or DateTime.MinValue at the call site.
            if (rk == null) return defaultValue;
            try
            {
                string EncryptedValue = Convert.ToString(rk.GetValue(key, ""));
                if (string.IsNullOrWhiteSpace(EncryptedValue))
                    return defaultValue;

                if (myRegValAES == null)
                {
                    myRegValAES = new Jalvorio.Security.AES(myRegValPass, false);
                }
                //add padding if needed:
                int mod4 = EncryptedValue.Length % 4;
                if (mod4 > 0)
                {
                    EncryptedValue += new string('=', 4 - mod4);
                }

                string ret = myRegValAES.Decrypt(Jalvorio.Security.AES.Base64ToByteArray(EncryptedValue), true);
                // Trim removes the space that SaveValueToRegistry appends to one-character values.
                return ret.Trim();
            }
            catch
            {
                return defaultValue;
            }
        }

        //method tos save the specified key value in the registry
        private void SaveValueToRegistry(RegistryKey rk, string key, object value)
        {
            // Unlike reads, writes fail loudly on a missing key, so an unopened key aborts the
            // whole save.
            if (rk == null) throw new Exception("save error");
            string sValue = value.ToString();
            // A one-character value such as a count of 7 is stored as "7 "; GetValueFromRegistry
            // trims it back.
            if (sValue.Length == 1)
            {
                sValue += " ";
            }
            if (myRegValAES == null)
            {
                myRegValAES = new Jalvorio.Security.AES(myRegValPass, false);
            }

            // The value is formatted with ToString in the current culture, so dates and booleans
            // are written in the form that the Convert calls in LoadChecks parse back.
            string EncryptedString = Jalvorio.Security.AES.ByteArrayToBase64(myRegValAES.Encrypt(sValue, true));
            rk.SetValue(key, EncryptedString);

        }
        //method that gets the hardware id
        private static string GetHardwareId()
        {

            string strProcessorId = string.Empty;
            ulong sum = 0;
            int startTick = Environment.TickCount;
            try
            {
                // Every processor's id is parsed as hex and added to sum. An empty string, more
                // than 16 hex digits, or Math.Abs of Int64.MinValue throws, and that source simply
                // adds nothing.
                System.Management.ManagementObjectCollection moc = new System.Management.ManagementObjectSearcher("Select ProcessorId From Win32_processor").Get();
                foreach (System.Management.ManagementObject mo in moc)
                {
                    strProcessorId = mo["ProcessorID"].ToString();
                    strProcessorId = ClearNonHexChars(strProcessorId);
                    try
                    {
                        sum += Convert.ToUInt64(Math.Abs(Int64.Parse(strProcessorId, System.Globalization.NumberStyles.HexNumber)));
                    }
                    catch
                    {
                    }
                }
                // The serial number of the C: volume is added as a second component of the sum.
                System.Management.ManagementObject disk =
                    new System.Management.ManagementObject("win32_logicaldisk.deviceid=\"c:\"");
                disk.Get();
                strProcessorId = disk["VolumeSerialNumber"].ToString();
                strProcessorId = ClearNonHexChars(strProcessorId);
                try
                {
                    sum += Convert.ToUInt64(Math.Abs(Int64.Parse(strProcessorId, System.Globalization.NumberStyles.HexNumber)));
                }
                catch
                {
                }

                //restricts use to a single motherboard
                var mbs = new System.Management.ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard");
                var result = mbs.Get();

                strProcessorId = "";
                // Only the serial of the last baseboard returned is kept.
                foreach (System.Management.ManagementObject mo in result)
                {
                    strProcessorId = (string)mo["SerialNumber"];
                }

                strProcessorId = ClearNonHexChars(strProcessorId);
                try
                {
                    sum += Convert.ToUInt64(Math.Abs(Int64.Parse(strProcessorId, System.Globalization.NumberStyles.HexNumber)));
                }
                catch
                {
                }
                
                // X20 pads the sum to 20 hex digits. A ulong needs at most 16 of them, so the
                // string always starts with at least four '0' characters, which
                // FinalizeHardwareIdString then rewrites.
                strProcessorId = FinalizeHardwareIdString(sum.ToString("X20"));
            }
            catch
            {
            }
            return strProcessorId;
        }
        //method that strips any not numeric / not hexadecimal number
        private static string ClearNonHexChars(string myStr)
        {
            StringBuilder sb = new StringBuilder();
            int len = myStr.Length;

            // Keeps only 0-9, a-f and A-F: "BFEB-FBFF" becomes "BFEBFBFF". An input with no hex
            // characters gives an empty string, which Int64.Parse rejects.
            if (len > 0)
            {
                for (int i = 0; i < len; i++)
                {
                    char theChar = myStr[i];
                    if ((theChar >= '0' && theChar <= '9') || (theChar >= 'a' && theChar <= 'f') ||
                        (theChar >= 'A' && theChar <= 'F'))
                    {
                        sb.Append(theChar);
                    }
                }
            }
            return sb.ToString();
        }
        //method to generate the final hardware id(from the specified string, should be ulong.ToString("X20");
        private static string FinalizeHardwareIdString(string myStr)
        {
            int n = 0;
            int strLen = myStr.Length;
            StringBuilder sb = new StringBuilder();
            // Each '0' at position n becomes (20 - n) % 14, which can be two digits or "0" again:
            // n = 0 gives "6", n = 6 gives "0" and n = 7 gives "13". A sum of 1
            // ("00000000000000000001") therefore becomes "6543-21013-1211109-8765-4321".
            foreach (char c in myStr) // avoid '0'
            {
                if (c == '0')
                {
                    sb.Append((((20 - n)) % 14).ToString()); // avoid duplicates!
                }
                else
                {
                    sb.Append(c);
                }
                // A dash follows every fourth input character except the last, so a 20-character
                // input yields five groups of four source characters; rewritten zeros can make a
                // group longer than four.
                if (n > 0 && ((n + 1) % 4) == 0 && n < strLen - 1)
                {
                    sb.Append('-');
                }
                n++;
            }
            return sb.ToString();
        }
        #endregion

    }


}
