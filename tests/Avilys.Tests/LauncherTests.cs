using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Jalvorio.IniFiles;
using Xunit;

namespace Avilys.Tests
{
    /// <summary>
    /// Runs the built launcher (out/app/AvilysLauncher.exe) as the user starts it, from a copy of the
    /// application folder, with its own settings folder; the program it starts is a small script that
    /// records its arguments.
    /// </summary>
    public class LauncherTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "avl-" + Guid.NewGuid().ToString("N"));
        private readonly string app, config, settings, snapshot;
        private Process launcher;

        public LauncherTests()
        {
            app = Path.Combine(root, "app");
            config = Path.Combine(root, "config");
            settings = Path.Combine(config, "AvilysLauncher", "Avilys.settings");
            snapshot = Path.Combine(config, "AvilysLauncher", "LastKnownGoodConfig");
            Directory.CreateDirectory(Path.Combine(app, "Library"));
            Directory.CreateDirectory(Path.Combine(app, "Modules"));
            File.Copy(Path.Combine(TestPaths.AppFolder, "AvilysLauncher.exe"), Path.Combine(app, "AvilysLauncher.exe"));
        }

        public void Dispose()
        {
            // A launcher still running would keep files in the folder that is deleted next.
            if (launcher != null && !launcher.HasExited)
                launcher.Kill();
            // A failed delete of the temporary folder must not fail a test that has already
            // passed.
            try { Directory.Delete(root, true); } catch { }
        }

        private static void WriteFakeProgram(string folder)
        {
            string exe = Path.Combine(folder, "Avilys.exe");
            // A shell script under the program's name writes its arguments to started.txt beside
            // itself; the tests poll for that file.
            File.WriteAllText(exe, "#!/bin/sh\necho \"$@\" > \"$(dirname \"$0\")/started.txt\"\n");
            // Without the execute bit the launcher could not start the script.
            Process.Start("chmod", "+x \"" + exe + "\"").WaitForExit();
        }

        private void StartLauncher(params string[] args)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(app, "AvilysLauncher.exe") + "\" " + string.Join(" ", args));
            info.UseShellExecute = false;
            // Mono resolves the application-data folder from XDG_CONFIG_HOME, so the launcher
            // reads its settings and snapshot under this test's folder, not the user's.
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = config;
            launcher = Process.Start(info);
        }

        private static bool WaitFor(Func<bool> condition, int seconds = 60)
        {
            // The default of 60 seconds means 600 checks, 100 ms apart.
            for (int i = 0; i < seconds * 10; i++)
            {
                if (condition())
                    return true;
                Thread.Sleep(100);
            }
            return false;
        }

        [Fact]
        public void ModuleUpdateLandsInModulesAndProgramStarts()
        {
            WriteFakeProgram(app);
            // Library must not be empty. An empty Library makes the launcher restore from the
            // snapshot (last test), which would hide the update being tested.
            File.WriteAllText(Path.Combine(app, "Library", "Lib.dll"), "lib");
            string download = Path.Combine(root, "NewModule.dll");
            File.WriteAllText(download, "module v2");
            var ini = new IniFile(settings);
            ini.WriteValue("ModuleUpdate", "NewModule", download);

            StartLauncher("/clear");

            Assert.True(WaitFor(() => File.Exists(Path.Combine(app, "started.txt"))), "Avilys.exe was not started");
            Assert.Equal("module v2", File.ReadAllText(Path.Combine(app, "Modules", "NewModule.dll")));
            // Once its file is copied, a key is removed from the update section.
            Assert.Empty(ini.GetKeyNames("ModuleUpdate"));
            Assert.Equal("0", ini.GetString("Global", "WasLastStartupOK", ""));
            Assert.StartsWith("AvilysLauncher username userkey", File.ReadAllText(Path.Combine(app, "started.txt")));
        }

        [Fact]
        public void FailedCopyKeepsItsKey()
        {
            WriteFakeProgram(app);
            File.WriteAllText(Path.Combine(app, "Library", "Lib.dll"), "lib");
            var ini = new IniFile(settings);
            ini.WriteValue("ModuleUpdate", "Missing", Path.Combine(root, "nowhere", "Missing.dll"));
            ini.WriteValue("LibraryUpdate", "Good", Path.Combine(root, "Good.dll"));
            File.WriteAllText(Path.Combine(root, "Good.dll"), "good");

            StartLauncher();

            Assert.True(WaitFor(() => File.Exists(Path.Combine(app, "Library", "Good.dll"))), "the good file was not copied");
            // The launcher rewrites the whole file; a read while it is being written finds no sections at all.
            Assert.True(WaitFor(() => ini.GetKeyNames("LibraryUpdate").Length == 0 && ini.GetKeyNames("ModuleUpdate").Length > 0));
            // The key whose source file does not exist stays, so the copy can be tried on a later
            // start.
            Assert.Equal(new[] { "Missing" }, ini.GetKeyNames("ModuleUpdate"));
        }

        [Fact]
        public void EmptyLibraryIsRestoredFromSnapshot()
        {
            // The app folder has empty Library and Modules folders and no Avilys.exe, so the
            // launcher has to restore all three from here before it can start anything.
            Directory.CreateDirectory(Path.Combine(snapshot, "Library"));
            Directory.CreateDirectory(Path.Combine(snapshot, "Modules"));
            WriteFakeProgram(snapshot);
            File.WriteAllText(Path.Combine(snapshot, "Library", "Framework.dll"), "framework");
            File.WriteAllText(Path.Combine(snapshot, "Modules", "Module.dll"), "module");

            StartLauncher();

            Assert.True(WaitFor(() => File.Exists(Path.Combine(app, "started.txt"))), "Avilys.exe was not started after the restore");
            Assert.Equal("framework", File.ReadAllText(Path.Combine(app, "Library", "Framework.dll")));
            Assert.Equal("module", File.ReadAllText(Path.Combine(app, "Modules", "Module.dll")));
        }
    }
}
