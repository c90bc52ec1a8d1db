/*
 * Loads a module license for the calling assembly and exposes its state through properties that
 * forward to the wrapped AvilysLicense. The constructor first looks for a file beside the calling
 * assembly with a .license extension. It decrypts that file with AES under the optional pass and
 * parses it. If that yields no license, it builds one from the module Guid instead. The pass bytes
 * are kept in a field so that LicenseToFile writes with the same key the constructor read with.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

using Jalvorio.Security;

namespace Jalvorio.Oblenex.Common.Types
{
    public class AvilysLicenseStatus
    {
        AvilysLicense license = null;
        Byte[] pass = null;

        public bool IsValidLicense { get { return license.IsValidLicense; } }
        public bool IsDefaultLicense { get { return license.IsDefaultLicense; } }
        public bool HasTrialDays { get { return license.HasTrialDays; } }
        public int TrialDays { get { return license.TrialDays; } }
        public int TrialDays_Left { get { return license.TrialDays_Left; } }
        public bool HasExpDate { get { return license.HasExpDate; } }
        public DateTime ExpDate { get { return license.ExpDate; } }
        public bool HasUsageCount { get { return license.HasUsageCount; } }
        public int UsageCount { get { return license.UsageCount; } }
        public int UsageCount_Left { get { return license.UsageCount_Left; } }
        /// <summary>
        /// A license counts as limited only while it is not expired and has at least one limit:
        /// trial days, an expiry date or a usage count. An expired license returns false.
        /// </summary>
        public bool IsLimitedLicense
        {
            get
            {
                if (license.IsExpired) return false;
                return license.HasTrialDays || license.HasExpDate || license.HasUsageCount;
            }
        }

        public string LicenseHardwareId { get { return license.LicenseHardwareId; } }

        public List<AvilysKeyValuePair> KeyValueList
        {
            get
            {
                return license.KeyValueList;
            }

            set
            {
                license.KeyValueList = value;
            }
        }

        public static string MachineHardwareId()
        {
            return  AvilysLicense.MachineHardwareId();
        }



        /// <summary>
        /// When pass is null or whitespace, the key bytes stay null, and that null is passed both
        /// to the AES constructor and later to LicenseToFile.
        /// </summary>
        public AvilysLicenseStatus(Guid moduleGuid, string pass = null)
        {
            if (!string.IsNullOrWhiteSpace(pass))
            { this.pass = Jalvorio.Security.AES.StrToByteArray(pass); }

            // GetCallingAssembly refers to the assembly whose code called this constructor, so a
            // caller loaded from Mod.dll looks for Mod.license in the same folder.
            string licenseFilePath = Path.ChangeExtension(Assembly.GetCallingAssembly().Location, ".license");
            if (File.Exists(licenseFilePath))
            {
                // Any failure while reading, decrypting or parsing is swallowed. This leaves
                // license null, so the Guid-based license below is used instead.
                try
                {
                    Byte[] licCrypt = File.ReadAllBytes(licenseFilePath);
                    Jalvorio.Security.AES avilysLicenseEncryptor = new Jalvorio.Security.AES(this.pass);
                    string licDecrypt = avilysLicenseEncryptor.Decrypt(licCrypt, true);

                    license = AvilysLicense.LicenseFromString(licDecrypt);
                }
                catch
                { }
            }

            // When a file license was loaded, a Guid-based license is still built and invalidated
            // under its own LicenseID. The file license remains the one in use.
            if (license == null)
            { license = AvilysLicense.LicenseFromGuid(moduleGuid); }
            else 
            {
                AvilysLicense _l = AvilysLicense.LicenseFromGuid(moduleGuid);
                _l.Invalidate(_l.LicenseID);
            }

        }

        public bool InvalidateLicense(int licid)
        {
            // Invalidate is called only if licid matches the loaded ID, licid is 0, or the loaded
            // ID is 0. For example, with loaded ID 5, licid 5 or 0 proceeds, while licid 7 returns
            // false.
            if (license == null) return false;

            if (licid == license.LicenseID || licid == 0 || license.LicenseID == 0)
                return license.Invalidate(licid);
            return false;
        }

        public bool LicenseToFile(string filePath)
        {
            // Returns true whenever a license is present, because the outcome of
            // license.LicenseToFile is not checked.
            if (license == null) return false;
            license.LicenseToFile(filePath, pass);

            return true;
        }
    }
}
