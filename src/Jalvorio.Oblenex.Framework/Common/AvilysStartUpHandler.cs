/*
 * Reads the values a launcher passes on the command line, sets up the module from them and talks
 * back to that launcher. The constructor picks up positional arguments, decodes each through
 * OblenexWSCommHelper.Decrypt and loads an optional icon named after the application. Execute then
 * reports whether those arguments were present and, if so, tells the launcher window to close.
 * Restart relaunches the application executable, elevated if the current user is not an
 * administrator, and exits the current instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Security.Principal;
using System.IO;
using System.Security.Cryptography;
using Jalvorio.Oblenex.Security;
using Jalvorio.Oblenex.Common.Interfaces;

namespace Jalvorio.Oblenex.Common
{
    public class AvilysStartUpHandler
    {
        /// <summary>
        /// Index 0 holds the executable path, so nine entries carry the eight required values at
        /// indices 1 to 8. Index 9 is an optional launcher window handle.
        /// </summary>
        const int paramCount = 9;
        private string[] args;

        public Icon AppIcon;
        public string ApplicationName = string.Empty;
        public string UserName = string.Empty;
        public string UserKey = string.Empty;
        public string DaysLeft = string.Empty;
        public string UsesLeft = string.Empty;
        public string FingerPrint = string.Empty;
        public string EnhFingerPrint = string.Empty;
        public string LauncherAssembly = string.Empty;
        public string LauncherHandler = string.Empty;

        public AvilysStartUpHandler(Type moduleType)
        {
            // Only the exact type IAvilysModule proceeds. Any other type leaves every field at its
            // default.
            if (moduleType != typeof(IAvilysModule))
            {
                return;
            }

            args = Environment.GetCommandLineArgs();
            bool isModuleAttachedToDebugger = Debugger.IsAttached;
            if (args.Length >= paramCount)
            {
                ApplicationName = args[1];
                UserName = args[2];
                UserKey = args[3];
                DaysLeft = args[4];
                UsesLeft = args[5];
                FingerPrint = args[6];
                EnhFingerPrint = args[7];
                LauncherAssembly = args[8];

                // LauncherHandler is stored as given and never decoded. CloseLauncher parses it as
                // a decimal integer.
                if(args.Length>9)
                    LauncherHandler=args[9];

                byte[] b;
                // The same time variable is passed by reference to every Decrypt call in turn, so
                // each call sees whatever the previous one left in it.
                DateTime time = DateTime.UtcNow;
                try
                {
                    b = AvilysGlobal.StringToByteArray(ApplicationName);
                    ApplicationName = OblenexWSCommHelper.Decrypt(b, ref time);
                    b = AvilysGlobal.StringToByteArray(UserName);
                    UserName = OblenexWSCommHelper.Decrypt(b, ref time);
                    b = AvilysGlobal.StringToByteArray(UserKey);
                    UserKey = OblenexWSCommHelper.Decrypt(b, ref time);
                    b = AvilysGlobal.StringToByteArray(DaysLeft);
                    DaysLeft = OblenexWSCommHelper.Decrypt(b, ref time);
                    b = AvilysGlobal.StringToByteArray(UsesLeft);
                    UsesLeft = OblenexWSCommHelper.Decrypt(b, ref time);
                    b = AvilysGlobal.StringToByteArray(FingerPrint);
                    FingerPrint = OblenexWSCommHelper.Decrypt(b, ref time);
                    b = AvilysGlobal.StringToByteArray(EnhFingerPrint);
                    EnhFingerPrint = OblenexWSCommHelper.Decrypt(b, ref time);
                    b = AvilysGlobal.StringToByteArray(LauncherAssembly);
                    LauncherAssembly = OblenexWSCommHelper.Decrypt(b, ref time);
                }
                catch
                {
                    // If any single value fails to decode, the partly decoded results are
                    // discarded. The name and launcher assembly fall back to their raw argument
                    // text, and the other values are cleared.
                    ApplicationName = args[1];
                    LauncherAssembly = args[8];
                    UserName = string.Empty;
                    UserKey = string.Empty;
                    DaysLeft = string.Empty;
                    UsesLeft = string.Empty;
                    FingerPrint = string.Empty;
                    EnhFingerPrint = string.Empty;
                }
            }

            #region Load application icon

            string imageFileName;
            try
            {
                // The icon is looked up next to the executable, for example "<exe folder>\Foo.ico"
                // when ApplicationName is "Foo". Any failure is swallowed and leaves AppIcon null.
                imageFileName = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + ApplicationName + ".ico";
                if (File.Exists(imageFileName))
                {
                    AppIcon = new Icon(imageFileName);
                }
            }            
            catch { }
            #endregion
        }

        /// <returns>True is Modudle was called from Launcher</returns>
        public bool Execute()
        {

            // With fewer than nine arguments, the module was started directly rather than through
            // the launcher, and nothing is closed.
            if (args.Length < paramCount)
            {
                return false;
            }
            CloseLauncher();
            

            return true;
        }

        public static bool RunElevated(string fileName)
        {
            ProcessStartInfo processInfo = new ProcessStartInfo();
            // The "runas" verb asks the shell to start the process elevated. Declining the prompt
            // raises Win32Exception, which is reported here as false.
            processInfo.Verb="runas";
            processInfo.FileName = fileName;
            try
            {
                Process.Start(processInfo);
                return true;
            }
            catch (System.ComponentModel.Win32Exception)
            {
                return false;
            }
        }
        public static bool Run(string fileName)
        {
            ProcessStartInfo processInfo = new ProcessStartInfo();
            processInfo.FileName = fileName;
            try
            {
                Process.Start(processInfo);
                return true;
            }
            catch (System.ComponentModel.Win32Exception)
            {
                return false;
            }
        }
        public void Restart()
        {
            WindowsPrincipal pricipal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            bool hasAdministrativeRight = pricipal.IsInRole(WindowsBuiltInRole.Administrator);
            string fileName = string.Empty;

            // With no application name, the currently running executable is restarted. Otherwise
            // "<name>.exe" in the same folder is started.
            if (ApplicationName == string.Empty)
                fileName = Application.ExecutablePath;
            else
                fileName = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),ApplicationName+ ".exe");

            if (!hasAdministrativeRight)
            {
                RunElevated(fileName);
            }
            else
                Run(fileName);
            // The exit runs whether or not the new process started, so a refused elevation prompt
            // still closes the application.
            Application.Exit();
        }

        private void CloseLauncher()
        {
            try
            {

                MessageHelper mh = new MessageHelper();
                int forwHandle = 0;
                // Without a handle argument, the launcher window is located by a fixed window
                // title and class name. Otherwise the passed number is used directly.
                if (string.IsNullOrWhiteSpace(LauncherHandler))
                    forwHandle = mh.GetWindowId("Avilys Launcher created by jalvorio inc", "AvilysLauncherForm");
                else
                    forwHandle = int.Parse(LauncherHandler);
                
                // A zero or negative handle means no window was found or given, so no message is
                // sent. Parse errors and messaging errors are swallowed by the catch below.
                if (forwHandle > 0)
                {
                    mh.SendWindowsMessage(forwHandle, AvilysGlobal.WM_CLOSE, 0, 0);
                }
            }
            catch 
            {
            }
        }
    }
}
