/*
 * Prepares and starts the Avilys program from the launcher's own folder. The constructor works out
 * the settings path under the user's application data folder and stops when another copy of the
 * launcher is running. Otherwise it calls timerDoJob directly, and that call does the whole job.
 * It parses the arguments and decides whether to restore the last known good copy of the program
 * files (RestoreLastKnownGoodConfig with ClearFolder and CopyFolderFiles). It then applies pending
 * updates listed in the settings file once Avilys.exe from this folder has stopped (ProcessExists,
 * CopyDownloadedUpdates), starts Avilys.exe and exits.
 */
using System;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using Jalvorio.IniFiles;


namespace AvilysLauncher
{
    /// <summary>
    /// All the work runs inside the constructor, synchronously on the thread that creates the
    /// object, so building an instance is the same as running the launcher.
    /// </summary>
    class LogicBackground
    {
        /// <summary>
        /// File name of the executing assembly without extension; it names the settings folder
        /// under application data, and CopyFolderFiles and CreateCopyPaths skip the .exe with this
        /// name.
        /// </summary>
        string ApplicationName;
        string iniPath;
        /// <summary>
        /// Settings file opened by NeedToCopyUpdates and timerDoJob; CopyDownloadedUpdates and
        /// RestoreLastKnownGoodConfig open their own local IniFile on the same path.
        /// </summary>
        IniFile myini;
        private string GlobalSection = "Global";
        /// <summary>
        /// Key set to "0" just before Avilys.exe is started; reading "0" on a later run (a missing
        /// key reads as "1") brings up the restart/restore prompt.
        /// </summary>
        private string LastStartupStatusName = "WasLastStartupOK";
        private string SkipUpdatesUntilName = "SkipUpdatesUntil";
        /// <summary>
        /// Each key in these three sections holds the full path of a downloaded file;
        /// CopyDownloadedUpdates copies Module entries into Modules, Library entries into Library
        /// and Avilys entries into the launcher folder itself.
        /// </summary>
        private string ModuleSection = "ModuleUpdate";
        private string LibrarySection = "LibraryUpdate";
        private string AvilysSection = "AvilysUpdate";
        string appPath;
        private System.Windows.Forms.Timer tmrClose;
        private System.Windows.Forms.Timer tmrDoJob;
        private string LibraryFolder = "Library";
        private string ModulesFolder = "Modules";
        /// <summary>
        /// WantRestore is set by the restore argument, a missing Avilys.exe, a No answer to the
        /// startup prompt or NeedRestore; RestoreFailed is set by RestoreLastKnownGoodConfig when
        /// the backup is incomplete.
        /// </summary>
        private bool WantRestore = false;
        private bool RestoreFailed = false;
        string[] mainArgs;
        private string mtError = "Error";
        private string msg_StartupProblemDetected_AsfForRestart = "Ultima lansare al aplicatiei pare sa fi esuat. Doriti re-incercarea lansarii programului? Pentru a incerca inca o data apasati tasta Yes. Pentru a renunta, apasati tasta Cancel. Pentru a restaura ultima versiune functionala apasati tasta No.";
        private string msg_ErrorCopyingUpdate = "S-a produs o eroare la copierea fisierelor {0}. Va rog verificati drepturile pentru a finaliza actualizarea!";
        private string msg_ApplicationRunningOrHanged = "Aplicatia este pornita sau nu s-a inchis bine, fisierele actualizate nu pot fi copiate. Va rog inchideti programul, si incercati din nou. Daca nici atunci nu ati reusit incercati re-pornirea calculatorului.";
        private string msg_AvilysNotFound = "Pornire aplicatiei a produs o eroare. Instalarea poate fi corupta. Re-instalarea programului ar trebuie sa rezolve aceasta problema.";
        private string msg_LastKnownGoodConfigNotFound = "S-a produs o eroare la restaurarea ultimei versiuni functionale: acesta n-a fost gasit pe sistemul Dumneavoastra. Re-instalarea programului ar trebuie sa rezolve aceasta problema.";

        /// <summary>
        /// Shared by CopyFolderFiles, which appends "name; " for each file it cannot copy, and
        /// RestoreLastKnownGoodConfig, which resets it before copying and shows it afterwards.
        /// </summary>
        string error = "";
        public LogicBackground(string[] args)
        {
            mainArgs = args;

            // Example: an assembly at C:\Apps\Launcher.exe gives ApplicationName Launcher, appPath
            // C:\Apps and iniPath <AppData>\Launcher\Avilys.settings.
            ApplicationName = System.Reflection.Assembly.GetExecutingAssembly().Location;
            ApplicationName = Path.GetFileNameWithoutExtension(ApplicationName);

            appPath = new Uri(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)).LocalPath;
            // Uri.LocalPath turns the joined string into a plain local path; the settings file
            // lives in a folder named after the launcher, not beside the program.
            iniPath = new Uri(IncludeTrailingPathDelimiter(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)) + IncludeTrailingPathDelimiter(ApplicationName) + "Avilys.settings").LocalPath;
            // Both timers get 100 ms intervals and tick handlers but are not started here; the job
            // runs from the direct timerDoJob call below.
            tmrClose = new System.Windows.Forms.Timer();
            tmrDoJob = new System.Windows.Forms.Timer();
            tmrDoJob.Tick += new EventHandler(timerDoJob);
            tmrClose.Tick += new EventHandler(timer1_Tick);
            tmrDoJob.Interval = 100;
            tmrClose.Interval = 100;

            // instance stuff
            Process[] processes = Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location));
            // The process list includes this process, so a count above one means another launcher
            // with the same file name is running and the job is skipped; otherwise timerDoJob runs
            // at once on this thread with a dummy sender.
            if (processes.Count() > 1)
            {
                MessageBox.Show("another instance is running");
                Application.Exit();
            }
            else timerDoJob(new object(), new EventArgs());
        }

        /// <summary>
        /// Appends the platform separator only when it is missing, so "C:\Apps" and "C:\Apps\" both
        /// become "C:\Apps\"; callers rely on this to build paths by plain concatenation, and a
        /// null path throws.
        /// </summary>
        public string IncludeTrailingPathDelimiter(string path)
        {
            if (path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                return path;
            return path + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Moves every downloaded file listed in the Module, Library and Avilys sections into
        /// place. It returns false when the Library or Modules folder cannot be created or the
        /// settings file is missing. Otherwise it returns true after the loops, even when some
        /// files failed; those failures are collected in err and shown once in the finally block.
        /// </summary>
        private bool CopyDownloadedUpdates(string ApplicationName)
        {
            IniFile myini = new IniFile(iniPath);
            string mypath, mypath2, myfile, myfile2, err;
            bool success = false;


            // mypath is the Library target and mypath2 the Modules target, both ending in a
            // separator so a file name can be appended directly.
            mypath = new Uri(IncludeTrailingPathDelimiter(IncludeTrailingPathDelimiter(appPath) + LibraryFolder)).LocalPath;
            mypath2 = new Uri(IncludeTrailingPathDelimiter(IncludeTrailingPathDelimiter(appPath) + ModulesFolder)).LocalPath;

            err = "";

            try
            {
                if (!Directory.Exists(mypath))
                {
                    Directory.CreateDirectory(mypath);
                }
            }
            catch
            {
                return false;
            }
            try
            {
                if (!Directory.Exists(mypath2))
                {
                    Directory.CreateDirectory(mypath2);
                }
            }
            catch
            {
                return false;
            }
            // The folders are created before this check, so they exist even when there is nothing
            // to copy.
            if (!File.Exists(new Uri(iniPath).LocalPath)) return false;
            try
            {
                // Module

                string[] keynames = myini.GetKeyNames(ModuleSection);
                foreach (string key in keynames)
                {
                    // Only the file name of the stored path is kept for the target: a value ending
                    // in X.dll lands at <appPath>\Modules\X.dll.
                    myfile = myini.GetString(ModuleSection, key, "");
                    myfile2 = mypath2 + Path.GetFileName(myfile);
                    success = false;
                    try
                    {
                        if (File.Exists(myfile2))
                        {
                            // Clearing the attributes lets File.Copy overwrite a read-only target.
                            File.SetAttributes(myfile2, FileAttributes.Normal);
                        }
                        File.Copy(myfile, myfile2, true);
                        // The key is removed only after the copy succeeds, so a failed copy stays
                        // listed for NeedToCopyUpdates on a later run; a source that then cannot
                        // be deleted stays on disk but is no longer listed.
                        myini.DeleteKeyValue(ModuleSection, key);
                        success = true;
                    }
                    catch (Exception ex)
                    {
                        err += ex.Message;
                    }
                    if (success)
                    {
                        try
                        {
                            File.SetAttributes(myfile, FileAttributes.Normal);
                            File.Delete(myfile);
                        }
                        catch
                        {

                        }
                    }
                }
                // Library

                keynames = myini.GetKeyNames(LibrarySection);
                foreach (string key in keynames)
                {
                    myfile = myini.GetString(LibrarySection, key, "");
                    myfile2 = mypath + Path.GetFileName(myfile);
                    success = false;
                    try
                    {
                        if (File.Exists(myfile2))
                        {
                            File.SetAttributes(myfile2, FileAttributes.Normal);
                        }
                        File.Copy(myfile, myfile2, true);
                        myini.DeleteKeyValue(LibrarySection, key);
                        success = true;
                    }
                    catch (Exception ex)
                    {
                        err += ex.Message;
                    }
                    if (success)
                    {
                        try
                        {
                            File.SetAttributes(myfile, FileAttributes.Normal);
                            File.Delete(myfile);
                        }
                        catch
                        {

                        }
                    }
                }
                // Avilys

                mypath = new Uri(IncludeTrailingPathDelimiter(appPath)).LocalPath;
                keynames = myini.GetKeyNames(AvilysSection);
                foreach (string key in keynames)
                {
                    myfile = myini.GetString(AvilysSection, key, "");
                    myfile2 = mypath + Path.GetFileName(myfile);
                    success = false;
                    try
                    {
                        if (File.Exists(myfile2))
                        {
                            File.SetAttributes(myfile2, FileAttributes.Normal);
                        }
                        File.Copy(myfile, myfile2, true);
                        myini.DeleteKeyValue(AvilysSection, key);
                        success = true;
                    }
                    catch (Exception ex)
                    {
                        err = err + ex.Message + "; ";
                    }
                    if (success)
                    {
                        try
                        {
                            File.SetAttributes(myfile, FileAttributes.Normal);
                            File.Delete(myfile);
                        }
                        catch
                        {

                        }
                    }
                }
            }
            finally
            {
                // This runs even when an exception escapes the loops, so errors collected so far
                // are still shown.
                if (err != string.Empty)
                {
                    MessageBox.Show("Some error happened: " + err);
                }
            }
            return true;
        }
        /// <summary>
        /// Replaces the program files with the backup in
        /// &lt;AppData&gt;\&lt;ApplicationName&gt;\LastKnownGoodConfig. The backup counts as usable
        /// only if its root holds at least one .exe and its Library subfolder at least one .dll. If
        /// not, the user is told, RestoreFailed is set and no file is touched.
        /// </summary>
        private void RestoreLastKnownGoodConfig()
        {
            bool success = true;
            try
            {
                string fromPath = IncludeTrailingPathDelimiter(IncludeTrailingPathDelimiter(IncludeTrailingPathDelimiter(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)) + ApplicationName) + "LastKnownGoodConfig");
                if (!Directory.Exists(fromPath))
                {
                    // Returning from inside try still runs the finally block, which sees success
                    // false and reports the failure.
                    success = false;
                    return;
                }
                if (Directory.GetFiles(fromPath, "*.exe").Count() <= 0)
                {
                    success = false;
                    return;
                }
                fromPath = IncludeTrailingPathDelimiter(IncludeTrailingPathDelimiter(IncludeTrailingPathDelimiter(IncludeTrailingPathDelimiter(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)) + ApplicationName) + "LastKnownGoodConfig") + LibraryFolder);
                if (!Directory.Exists(fromPath))
                {
                    success = false;
                    return;
                }
                if (Directory.GetFiles(fromPath, "*.dll").Count() <= 0)
                {
                    success = false;
                    return;
                }
            }
            finally
            {
                if (!success)
                {
                    MessageBox.Show(msg_LastKnownGoodConfigNotFound, mtError);
                    RestoreFailed = true;
                    // Application.Exit does not stop this thread, so the caller stops on
                    // RestoreFailed.
                    Application.Exit();
                }
            }
            // error is reset so that only failures from this restore are reported below.
            error = "";
            string toPath = appPath;
            toPath = new Uri(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)).LocalPath;
            // For the main, Library and Modules folders in turn, .dll and .exe files are deleted
            // before the backup is copied in, so such files absent from the backup do not survive;
            // files that cannot be deleted are left, and copy failures go into error.
            string fromPath1 = IncludeTrailingPathDelimiter(IncludeTrailingPathDelimiter(IncludeTrailingPathDelimiter(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)) + ApplicationName) + "LastKnownGoodConfig");

            // main folder
            ClearFolder(toPath);
            CopyFolderFiles(fromPath1, toPath);
            // library folder
            string toPath1 = new Uri(IncludeTrailingPathDelimiter(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)) + LibraryFolder).LocalPath;
            // The target folder is created first because ClearFolder and Directory.GetFiles need
            // it to exist.
            if (!Directory.Exists(toPath1))
            {
                Directory.CreateDirectory(toPath1);
            }
            ClearFolder(toPath1);
            string fromPath2 = ToLocalUri(IncludeTrailingPathDelimiter(IncludeTrailingPathDelimiter(IncludeTrailingPathDelimiter(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)) + ApplicationName) + "LastKnownGoodConfig") + LibraryFolder);
            CopyFolderFiles(fromPath2, toPath1);
            // module folder
            toPath1 = new Uri(IncludeTrailingPathDelimiter(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)) + ModulesFolder).LocalPath;
            if (!Directory.Exists(toPath1))
            {
                Directory.CreateDirectory(toPath1);
            }
            ClearFolder(toPath1);
            fromPath2 = ToLocalUri(IncludeTrailingPathDelimiter(IncludeTrailingPathDelimiter(IncludeTrailingPathDelimiter(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)) + ApplicationName) + "LastKnownGoodConfig") + ModulesFolder);
            CopyFolderFiles(fromPath2, toPath1);
            if (error != "")
            {
                // The message receives the list of failed file names, for example "A.dll; B.exe;
                // ".
                MessageBox.Show(string.Format(msg_ErrorCopyingUpdate,error));
            }
            try
            {
                // postpone the updates for a while after a restore
                IniFile myini = new IniFile(iniPath);
                // Seven days from now, written with the invariant culture so the stored text does
                // not depend on the machine's date settings; a failed write is ignored.
                DateTime dtAddDays = DateTime.Now.AddDays(7);
                myini.WriteValue(GlobalSection, SkipUpdatesUntilName, dtAddDays.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
            }
            catch { }
        }

        /// <summary>
        /// Builds a newline-separated key=path list of the Library .dll files (library0, library1,
        /// ...) and of the .exe files in the launcher folder (app&lt;n&gt;), leaving out the
        /// launcher's own executable. The app index advances for every .exe, skipped or not: if
        /// GetFiles lists Launcher.exe first and Avilys.exe second, the output holds only
        /// app1=...\Avilys.exe.
        /// </summary>
        private string CreateCopyPaths()
        {
            string myfilespath = IncludeTrailingPathDelimiter(appPath) + LibraryFolder;
            string fileName;
            string lst = "";
            int myindex = 0;
            // library
            string[] myfilelist = Directory.GetFiles(ToLocalUri(myfilespath), "*.dll");
            foreach (string myfile in myfilelist)
            {
                fileName = Path.GetFileName(myfile);
                lst += "library" + myindex + "=" + Path.Combine(IncludeTrailingPathDelimiter(myfilespath), fileName) + "\n";
                myindex++;
            }

            // main
            myfilespath = IncludeTrailingPathDelimiter(appPath);
            myfilelist = Directory.GetFiles(ToLocalUri(myfilespath), "*.exe");
            myindex = 0;
            foreach (string myfile in myfilelist)
            {
                fileName = Path.GetFileName(myfile);
                if (fileName != ApplicationName + ".exe")
                {
                    lst += "app" + myindex + "=" + Path.Combine(IncludeTrailingPathDelimiter(myfilespath), fileName) + "\n";
                }
                myindex++;
            }
            return lst;
        }


        /// <summary>
        /// Copies every .dll and .exe from fromPath into toPath, overwriting existing files, except
        /// an .exe named like the launcher. A file that cannot be copied is added to the shared
        /// error field as "name; " and the loop goes on.
        /// </summary>
        private void CopyFolderFiles(string fromPath, string toPath)
        {
            string source, destination, fileName;
            string[] myfilelist = Directory.GetFiles(ToLocalUri(fromPath), "*.dll");
            foreach (string myfile in myfilelist)
            {
                fileName = Path.GetFileName(myfile);
                source = Path.Combine(IncludeTrailingPathDelimiter(fromPath), fileName);
                destination = Path.Combine(IncludeTrailingPathDelimiter(toPath), fileName);
                try
                {
                    File.Copy(source, destination, true);
                }
                catch
                {
                    error = error + fileName + "; ";
                }
            }
            myfilelist = Directory.GetFiles(ToLocalUri(fromPath), "*.exe");
            foreach (string myfile in myfilelist)
            {
                fileName = Path.GetFileName(myfile);
                source = Path.Combine(IncludeTrailingPathDelimiter(fromPath), fileName);
                destination = Path.Combine(IncludeTrailingPathDelimiter(toPath), fileName);
                if (fileName != ApplicationName + ".exe")
                {
                    try
                    {
                        File.Copy(source, destination, true);
                    }
                    catch
                    {
                        error = error + fileName + "; ";
                    }
                }
            }
        }

        /// <summary>
        /// The Uri constructor throws on a relative path, so callers pass absolute paths.
        /// </summary>
        private string ToLocalUri(string path)
        {
            return new Uri(path).LocalPath;
        }

        /// <summary>
        /// Deletes each .dll and .exe directly in myPath, clearing attributes first so read-only
        /// files can go. Each failure is swallowed, so a locked file simply remains, and other file
        /// types and subfolders are left alone. myPath must exist, or Directory.GetFiles throws.
        /// </summary>
        private void ClearFolder(string myPath)
        {
            string fileName, destinationFile;

            string[] myfilelist = Directory.GetFiles(myPath, "*.dll");
            foreach (string fullFileName in myfilelist)
            {
                try
                {
                    fileName = Path.GetFileName(fullFileName);
                    destinationFile = Path.Combine(myPath, fileName);
                    File.SetAttributes(destinationFile, FileAttributes.Normal);
                    File.Delete(destinationFile);
                }
                catch
                {
                }
            }
            myfilelist = Directory.GetFiles(myPath, "*.exe");
            foreach (string fullFileName in myfilelist)
            {
                try
                {
                    fileName = Path.GetFileName(fullFileName);
                    destinationFile = Path.Combine(myPath, fileName);
                    File.SetAttributes(destinationFile, FileAttributes.Normal);
                    File.Delete(destinationFile);
                }
                catch
                {
                }
            }
        }
        private void Wait_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// True when any of the Module, Library or Avilys sections lists at least one key; a
        /// missing settings file or any exception while reading gives false. It also replaces the
        /// shared myini.
        /// </summary>
        private bool NeedToCopyUpdates()
        {
            // Check if we have to do Updates
            if (!File.Exists(iniPath)) return false;

            try
            {
                myini = new IniFile(iniPath);
                if (myini.GetKeyNames(ModuleSection).Count() > 0)
                {
                    return true;
                }
                if (myini.GetKeyNames(LibrarySection).Count() > 0)
                {
                    return true;
                }
                if (myini.GetKeyNames(AvilysSection).Count() > 0)
                {
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Reports whether a process named exename runs from the launcher's folder. Both folder
        /// paths are unescaped and upper-cased before comparing, so C:\Apps and c:\apps match; a
        /// process whose module list cannot be read is skipped.
        /// </summary>
        private bool ProcessExists(string exename)
        {
            string appPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            appPath = Uri.UnescapeDataString(new Uri(appPath).LocalPath);
            appPath = appPath.ToUpper() ;

            Process[] myprocesses = Process.GetProcessesByName(exename);
            string spath;
            foreach (Process p in myprocesses)
            {
                try
                {
                    spath = p.Modules[0].FileName;
                    // Under Mono the first module is the runtime itself; the program's own path
                    // is then found on the process's command line.
                    string cmdline = "/proc/" + p.Id + "/cmdline";
                    // If no command-line entry ends in exename.exe, the first module's path is
                    // kept.
                    if (File.Exists(cmdline))
                        spath = File.ReadAllText(cmdline).Split('\0').FirstOrDefault(s => s.EndsWith(exename + ".exe", StringComparison.OrdinalIgnoreCase)) ?? spath;
                    spath = Path.GetDirectoryName(spath);
                }
                catch
                {
                    continue;
                }
                spath = Uri.UnescapeDataString(new Uri(spath).LocalPath);
                spath = spath.ToUpper();
                if (spath == appPath)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A missing Library folder, a Library folder without any .dll, or a missing Modules folder
        /// each asks for a restore; an empty Modules folder is accepted.
        /// </summary>
        private bool NeedRestore()
        {
            string MyFolder = Path.Combine(IncludeTrailingPathDelimiter(appPath), LibraryFolder);
            if (!Directory.Exists(MyFolder))
            {
                return true;
            }
            if (Directory.GetFiles(MyFolder, "*.dll").Count() <= 0)
            {
                return true;
            }
            MyFolder = Path.Combine(IncludeTrailingPathDelimiter(appPath), ModulesFolder);
            if (!Directory.Exists(MyFolder))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Runs the launch sequence. The restore decision checks, in order, an explicit restore
        /// argument, a missing Avilys.exe, a previous launch still marked "0" (with the user's
        /// choice) and NeedRestore. Each later check can add a restore but never cancels one.
        /// Pending updates are then applied once Avilys.exe from this folder has exited, and
        /// finally Avilys.exe is started.
        /// </summary>
        private void timerDoJob(object sender, EventArgs e)
        {
            // Stops tmrDoJob if it is running, so the job is not repeated by a tick.
            if (tmrDoJob.Enabled) tmrDoJob.Stop();

            string mystartup = "", runpath, copystring, approot;

            // create settings folder if needed
            if (!File.Exists(iniPath))
            {
                string mypath = Path.GetDirectoryName(iniPath);
                if (!Directory.Exists(mypath))
                {
                    Directory.CreateDirectory(mypath);
                }
            }

            approot = ApplicationName;
            // Avilys.exe is expected beside the launcher; File.Exists and Process.Start receive
            // its unescaped local form.
            runpath = IncludeTrailingPathDelimiter(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)) + "Avilys.exe";
            runpath = Uri.UnescapeDataString(new Uri(runpath).LocalPath);
            myini = new IniFile(iniPath);
            bool exists = false;
            string folder;

            if (mainArgs.Count() > 0)
            {
                foreach (string a in mainArgs)
                {
                    // Arguments are matched case-insensitively. Anything else, including the
                    // window handle text that Program passes first, is appended to mystartup with
                    // a leading space, so 1234 and -x give " 1234 -x".
                    switch (a.ToLower())
                    {
                        case "/restore":
                        case "restore":
                            WantRestore = true;
                            break;
                        case "/clear":
                        case "clear":
                            // module folder
                            folder = IncludeTrailingPathDelimiter(Path.GetDirectoryName(runpath)) + ModulesFolder;
                            if (Directory.Exists(folder)) ClearFolder(folder);
                            break;
                        default:
                            mystartup = mystartup + " " + a;
                            break;
                    }
                }
            }

            // if the application does not exist, we want to restore
            if (!WantRestore)
            {
                if (!File.Exists(runpath)) WantRestore = true;
            }

            if (!WantRestore)
            {
                // "0" is the value written just before each launch below. Yes carries on normally,
                // No asks for a restore and Cancel quits.
                if (myini.GetString(GlobalSection, LastStartupStatusName, "1") == "0")
                {
                    switch (MessageBox.Show(msg_StartupProblemDetected_AsfForRestart, mtError, MessageBoxButtons.YesNoCancel))
                    {
                        case DialogResult.No:
                            WantRestore = true;
                            break;
                        case DialogResult.Cancel:
                            Application.Exit();
                            return;
                    }
                }
            }

            // Checked even after a Yes, so a broken folder layout is restored without asking.
            if (NeedRestore())
            {
                WantRestore = true;
            }
            if (WantRestore)
            {
                RestoreLastKnownGoodConfig();
                if (RestoreFailed) return;
            }


            if (NeedToCopyUpdates())
            {
                // is the application running ?
                // we sleep here to give it some time to close
                int loopindex = 0;
                // Polls up to 200 times at 100 ms, about 20 seconds, for an Avilys.exe from this
                // folder to exit; exists keeps the last result.
                while ((exists = ProcessExists(Path.GetFileNameWithoutExtension(runpath))) && loopindex < 200)
                {
                    Thread.Sleep(100);
                    loopindex++;
                }

                if (exists)
                {
                    MessageBox.Show(msg_ApplicationRunningOrHanged, mtError);
                    Application.Exit();
                    return;
                }

                // The launch goes on whatever this returns.
                CopyDownloadedUpdates(ApplicationName);
            }

            if (File.Exists(runpath) == false)
            {
                MessageBox.Show(msg_AvilysNotFound, mtError);
                Application.Exit();
            }
            else
            {
                // The arguments are the quoted launcher name, six fixed words, the quoted launcher
                // .exe name and the collected extras; for a launcher named Launcher with mystartup
                // " 1234" they read "Launcher" username userkey daysleft usesleft fingerprint
                // enhfingerprint "Launcher.exe" 1234.
                copystring = "\"" + ApplicationName + "\" username userkey daysleft usesleft fingerprint enhfingerprint \"" + approot + ".exe\"" + mystartup;
                // Set to "0" before the start, so if it still reads "0" at the next launcher run
                // the startup prompt appears.
                myini.WriteValue(GlobalSection, LastStartupStatusName, "0");
                Process.Start(new ProcessStartInfo(){  FileName = runpath, Arguments = copystring });
                // This thread waits 30 seconds after starting Avilys.exe before exiting the
                // launcher.
                Thread.Sleep(30000);
                Application.Exit();
            }
        }

        /// <summary>
        /// Stops tmrClose so it fires once, then exits the application.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            tmrClose.Stop();
            Application.Exit();
        }

    }
}
