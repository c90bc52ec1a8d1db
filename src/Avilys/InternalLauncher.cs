/*
 * Loads every DLL found in the Library and Modules folders beside the executable when the launcher
 * is built, and answers the runtime's assembly resolve requests from that preloaded list. Execute
 * creates the main form and hooks its exception handlers. It then registers four English message
 * texts with the multilanguage service and shows the login form. The main form's message loop runs
 * only when the login returns OK. Most steps have their own try/catch, which shows the error in a
 * message box and lets the sequence go on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.MessageBox;
using DevComponents.DotNetBar.SuperGrid;
using Jalvorio.Oblenex.Common.Types;


namespace Jalvorio.Oblenex
{
    internal class InternalLauncher
    {
        /// <summary>
        /// Owner key under which Execute exports the message texts below.
        /// </summary>
        const string _LanguageOwner = "Avilys.Global";

        /// <summary>
        /// Each message is a key constant paired with its English default text, and Execute exports
        /// both.
        /// </summary>
        const string Msg_Error = "Msg_Error";
        static string Msg_Error_Text = "Error";

        const string Msg_NoKeyFiles = "Msg_NoKeyFiles";
        static string Msg_NoKeyFiles_Text = "No key files have been found! The application cannot continue.";

        const string Msg_WrongExe = "Msg_WrongExe";
        const string Msg_WrongExe_Text = "This executable cannot be run as a standalone application. In order to use the product please run the application provided by the Software vendor.";

        const string Msg_AssemblyNotFound = "Msg_AssemblyNotFound";
        const string Msg_AssemblyNotFound_Text = "The system cannot find the assembly '{0}'. Please try to fix the problem as the application cannot start without it.";

        /// <summary>
        /// Filled by LoadAssemblies, and the only place the resolve handler looks for a match.
        /// </summary>
        List<System.Reflection.Assembly> assemblyList;
        List<string> notFoundAssemblies;

        public InternalLauncher()
        {
            // The handler stays attached for the life of the app domain and answers from
            // assemblyList, which LoadAssemblies fills two lines later.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve); 
            assemblyList = new List<System.Reflection.Assembly>();
            notFoundAssemblies = new List<string>();
            LoadAssemblies();
        }

        System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, System.ResolveEventArgs args)
        {
            try
            {
                string myName = GetNameFromFullName(args.Name); 
                
                // Find returns the first match, so when Library and Modules hold assemblies with
                // the same name, the Library one is used because it is loaded first.
                System.Reflection.Assembly result = assemblyList.Find(a => a.GetName().Name == myName);
                if (result == null)
                {
                    if (notFoundAssemblies.Find(s => s == args.Name) != null)
                    {
                        notFoundAssemblies.Add(args.Name);

                        System.Windows.Forms.MessageBox.Show(string.Format(Msg_AssemblyNotFound_Text, args.Name), Msg_Error_Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Exception on AssemblyResolve '" + ex.Message + "'");
                return null;
            }
        }

        /// <summary>
        /// Keeps the text before the first comma and trims it, so "Foo.Bar , Version=2.0" gives
        /// "Foo.Bar". A name without a comma is returned unchanged and untrimmed.
        /// </summary>
        private string GetNameFromFullName(string fullName) 
        { 
            if (fullName.IndexOf(',') == -1) 
            { 
                return fullName; 
            } 
            else 
            { 
                return fullName.Substring(0, fullName.IndexOf(',')).Trim();
            } 
        }

        /// <summary>
        /// Adds a trailing separator when missing so the folder constants can be appended directly,
        /// for example "C:\App" becomes "C:\App\".
        /// </summary>
        private static string AppPath()
        {
            string result = System.IO.Path.GetDirectoryName(Application.ExecutablePath);

            if (!result.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                result += Path.DirectorySeparatorChar;
            }
            
            return result;
        }

        const string _libraryFolder = "Library\\";
        const string _moduleFolder = "Modules\\";
        const string _moduleFileExtFilter = "*.dll";

        /// <summary>
        /// Scans Library before Modules. A file that fails to load is skipped without notice. A
        /// missing folder throws out of GetFiles into the outer catch, so a missing Library folder
        /// also stops Modules from being scanned.
        /// </summary>
        private void LoadAssemblies()
        {
            try
            {
                string[] libFiles = Directory.GetFiles(AppPath() + _libraryFolder, _moduleFileExtFilter);
                foreach (string file in libFiles)
                {
                    // Assembly.LoadFile needs an absolute path, which FileInfo.FullName supplies.
                    string fullFilePath = new FileInfo(file).FullName;
                    try {
                        System.Reflection.Assembly asm = System.Reflection.Assembly.LoadFile(fullFilePath);
                        assemblyList.Add(asm);
                    }
                    catch
                    {
                    }
                }

                libFiles = Directory.GetFiles(AppPath() + _moduleFolder, _moduleFileExtFilter);
                foreach (string file in libFiles)
                {
                    string fullFilePath = new FileInfo(file).FullName;
                    try
                    {
                        System.Reflection.Assembly asm = System.Reflection.Assembly.LoadFile(fullFilePath);
                        assemblyList.Add(asm);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error in LoadAssemblies '" + ex.Message + "'");
            }
        }

        /// <summary>
        /// Static so other code can reach the main form that Execute creates.
        /// </summary>
        public static MainForm mainForm = null;

        public void Execute()
        {
            try
            {
                mainForm = new MainForm();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error creating MainForm '" + ex.Message + "'");
            }

            try
            {
                // Attached before Application.Run so exceptions raised on the UI thread inside the
                // message loop reach the main form's handler.
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(mainForm.UnhandledThreadExceptionHandler);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error creating/adding ThreadException event handler '" + ex.Message + "'");
            }

            // Unlike its neighbours this line is not wrapped, so an exception here leaves Execute.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(mainForm.UnhandledExceptionEventHandler);

            try
            {
                if (!mainForm.AvilysManager.CanStart())
                {
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error calling CanStart '" + ex.Message + "'");
            }

            try
            {
                // Each call passes the main form assembly's CodeBase, the owner, the key, the
                // English text and the language name.
                mainForm.AvilysManager.MultiLanguage.Export(mainForm.GetType().Assembly.CodeBase, _LanguageOwner, Msg_Error, Msg_Error_Text, "English");
                mainForm.AvilysManager.MultiLanguage.Export(mainForm.GetType().Assembly.CodeBase, _LanguageOwner, Msg_NoKeyFiles, Msg_NoKeyFiles_Text, "English");
                mainForm.AvilysManager.MultiLanguage.Export(mainForm.GetType().Assembly.CodeBase, _LanguageOwner, Msg_WrongExe, Msg_WrongExe_Text, "English");
                mainForm.AvilysManager.MultiLanguage.Export(mainForm.GetType().Assembly.CodeBase, _LanguageOwner, Msg_AssemblyNotFound, Msg_AssemblyNotFound_Text, "English");
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error exporting some messages as mainform message '" + ex.Message + "'");
            }

            EnhLoginForm enhLogin = null;

            try
            {
                enhLogin = new EnhLoginForm(mainForm.AvilysManager);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error creating login form '" + ex.Message + "'");
            }

            try
            {
                try
                {
                    // With no entries in the key info list, the login form is told that no login
                    // is needed.
                    if (mainForm.AvilysManager.KeyInfoList.Items.Count == 0)
                    {
                        enhLogin.NoLoginNeeded = true;
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("Error setting nologinneeded '" + ex.Message + "'");
                }

                try
                {
                    // Under a debugger the form is shown modeless and pumped with DoEvents every
                    // 10 ms until it gets a dialog result or is hidden. Otherwise it is a normal
                    // modal dialog.
                    if (Debugger.IsAttached)
                    {
                        enhLogin.Opacity = 0.95;
                        enhLogin.Show();
                        do
                        {
                            Application.DoEvents();
                            System.Threading.Thread.Sleep(10);
                        }
                        while (enhLogin.DialogResult == DialogResult.None && enhLogin.Visible);
                    }
                    else
                        enhLogin.ShowDialog();
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("Error showing login form '" + ex.Message + "'");
                }

                // Any result other than OK, including closing the form, ends the application
                // before the main form is run.
                if (enhLogin.DialogResult != DialogResult.OK)
                {
                    Application.Exit();

                    return;
                }

                Screen screen = null;
                try
                {
                    screen = Screen.FromControl(enhLogin);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("Error getting login form's screen '" + ex.Message + "'");
                }
            }
            finally
            {
                // Runs on every way out of the try block, including the early return after a
                // failed login.
                enhLogin.Dispose();
            }

            try
            {
                // Blocks until the main form closes, and then Execute returns.
                Application.Run(mainForm);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error on Application.Run(mainForm) '" + ex.Message + "'");
            }


        }
    }
}
