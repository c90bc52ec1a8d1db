using System.Windows.Forms;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.MessageBox;

namespace Jalvorio.Oblenex
{
    public partial class MainForm
    {
        #region Translatable members

        [Translatable]
        public string Msg_UpdatesDownloaded = "The updates have been downloaded. The program restarts now to install them.";
        [Translatable]
        public string Msg_UpdatesNotDownloaded = "These files could not be downloaded: {0}";

        #endregion

        /// <summary>
        /// The modules' licence requests go to a LicenseRequestHandler. When the module manager's
        /// downloads are finished (AvilysManager has then handed the files to the launcher through
        /// the settings file), the program restarts through the launcher, which copies them.
        /// </summary>
        private void HookModuleManager()
        {
            new LicenseRequestHandler(avilysManager);
            avilysManager.ModuleManager.AvilysModuleManagerDownloadFinished += new AvilysModuleManagerDownloadFinishedEventHandler(ModuleManager_DownloadFinished);
        }

        /// <summary>
        /// Runs after the module manager's OK has returned (downloads from a web server finish on
        /// another thread, a folder's copies while OK runs), so the restart closes no dialog in use.
        /// </summary>
        private void ModuleManager_DownloadFinished(int downloadedFiles, int files, string notDownloadedFiles)
        {
            BeginInvoke((MethodInvoker)delegate
            {
                if (!string.IsNullOrEmpty(notDownloadedFiles))
                {
                    MessageBoxAvilys.Show(string.Format(Msg_UpdatesNotDownloaded, notDownloadedFiles), Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                if (downloadedFiles > 0)
                {
                    MessageBoxAvilys.Show(Msg_UpdatesDownloaded, AvilysGlobal.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    avilysManager.IsRestarting = true;
                    avilysManager.AvilysStartUpHandler.Restart();
                }
            });
        }
    }
}
