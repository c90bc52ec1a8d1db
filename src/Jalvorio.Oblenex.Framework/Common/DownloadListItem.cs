/*
 * Holds the state of a single file download as a mutable record: where the file comes from and
 * goes, its size and progress counters, its kind, status flags and the WebClient doing the
 * transfer. Every property reads and writes its backing field directly, without checks.
 */
using System.Net;

namespace Jalvorio.Oblenex.Common
{
    public class DownloadListItem
    {
        // private attributes
        private string fileVersion;
        private long fileSize;
        private long downloadProgress;
        private string fileURL;
        private string filePath;
        private string copyToPath;
        private string fileDescription;
        private DownloadItemType downloadType;
        /// <summary>
        /// Successful, Finished and Cancelled are independent flags; nothing in this class keeps
        /// them consistent with one another.
        /// </summary>
        private bool successful;
        private bool finished;
        private bool cancelled;
        private bool needsToBeSaved;
        private WebClient wc;


        /// <summary>
        /// Starts with empty strings, zero counters and type None, with every status flag false
        /// except NeedsToBeSaved, which starts true, and no WebClient attached.
        /// </summary>
        public DownloadListItem()
        {
            fileVersion = "";
            fileSize = 0;
            downloadProgress = 0;
            fileURL = "";
            filePath = "";
            copyToPath = "";
            fileDescription = "";
            downloadType = DownloadItemType.None;
            successful = false;
            finished = false;
            cancelled = false;
            needsToBeSaved = true;
            wc = null;
        }


        public string FileVersion { get { return fileVersion; } set { fileVersion = value; } }

        public long FileSize { get { return fileSize; } set { fileSize = value; } }

        public long DownloadProgress { get { return downloadProgress; } set { downloadProgress = value; } }

        public string FileURL { get { return fileURL; } set { fileURL = value; } }

        public string FilePath { get { return filePath; } set { filePath = value; } }

        public string CopyToPath { get { return copyToPath; } set { copyToPath = value; } }

        public string FileDescription { get { return fileDescription; } set { fileDescription = value; } }

        public DownloadItemType DownloadType { get { return downloadType; } set { downloadType = value; } }

        public bool Successful { get { return successful; } set { successful = value; } }

        public bool Finished { get { return finished; } set { finished = value; } }

        public bool Cancelled { get { return cancelled; } set { cancelled = value; } }

        public bool NeedsToBeSaved { get { return needsToBeSaved; } set { needsToBeSaved = value; } }

        /// <summary>
        /// WC hands out the stored WebClient as is; this class neither creates nor disposes it.
        /// </summary>
        public WebClient WC { get { return wc; } set { wc = value; } }
    }
}
