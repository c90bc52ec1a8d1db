using System;
using System.Windows.Forms;

namespace Jalvorio.Oblenex
{
    static class Program
    {
        /// <summary>
        /// Touches no type of Library/ or Modules/: the InternalLauncher constructor first hooks the
        /// resolver and loads those files, Execute then creates the main window and the login.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            new InternalLauncher().Execute();
        }
    }
}
