using System;
using System.IO;
using System.Reflection;
using Jalvorio.Oblenex.Common.Types;
using Microsoft.Win32;
using Xunit;

namespace Avilys.Tests
{
    /// <summary>
    /// A module's licence state (AvilysLicenseStatus) read from the .license file beside the calling
    /// assembly (here the test assembly), with its checks kept in the user's registry.
    /// </summary>
    public class LicenseTests : IDisposable
    {
        private readonly Guid moduleId = Guid.NewGuid();
        /// <summary>
        /// The status reads the licence beside the calling assembly, so the file has to sit next to
        /// the test assembly; Dispose deletes it.
        /// </summary>
        private readonly string licenseFile = Path.ChangeExtension(Assembly.GetExecutingAssembly().Location, ".license");

        public void Dispose()
        {
            File.Delete(licenseFile);
            // The keys where the checks are kept per module; each test's own module id keeps runs
            // apart, and removing the keys leaves no state behind.
            foreach (string key in new[] { @"Environment\UserData\PMKS", @"Software\AUDS\User", @"System\ASUP\Data" })
            {
                try { Registry.CurrentUser.DeleteSubKeyTree(key + "\\" + moduleId, false); } catch { }
            }
        }

        private void WriteLicense(Action<AvilysLicense> limits)
        {
            AvilysLicense license = new AvilysLicense(moduleId);
            license.IsDefaultLicense = false;
            limits(license);
            Assert.True(license.LicenseToFile(licenseFile));
        }

        [Fact]
        public void ExpiredTrialReadsAsExpired()
        {
            // Zero trial days means the trial is already over.
            WriteLicense(l => { l.HasTrialDays = true; l.TrialDays = 0; });

            AvilysLicenseStatus status = new AvilysLicenseStatus(moduleId);
            Assert.False(status.IsValidLicense);
            Assert.False(status.IsLimitedLicense);
            Assert.Equal(0, status.TrialDays_Left);
        }

        [Fact]
        public void LicenseOfAnotherComputerIsNotValid()
        {
            // A hardware id other than this machine's.
            WriteLicense(l => { l.HasTrialDays = false; l.LicenseHardwareId = "0123-4567-89AB-CDEF-0123"; });

            Assert.False(new AvilysLicenseStatus(moduleId).IsValidLicense);
        }

        /// <summary>Mono keeps the registry in files; a file where a key's folder belongs makes its access throw.</summary>
        [Fact]
        public void RegistryThatCannotBeReadMeansNoValidLicence()
        {
            WriteLicense(l => { l.HasTrialDays = false; });
            // The first registry key from Dispose, as Mono lays it out on disk in lower case.
            string keys = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".mono", "registry", "CurrentUser", "environment", "userdata", "pmks");
            Directory.CreateDirectory(keys);
            string blocker = Path.Combine(keys, moduleId.ToString());
            // An empty file takes the place of the module's key folder.
            File.WriteAllText(blocker, "");
            try
            {
                Assert.False(new AvilysLicenseStatus(moduleId).IsValidLicense);
            }
            finally
            {
                File.Delete(blocker);
            }
        }
    }
}
