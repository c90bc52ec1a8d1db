using System;

namespace Jalvorio.Oblenex.Common
{
    public partial class AvilysManager
    {
        /// <summary>
        /// When the module manager has downloaded the chosen files, each file that is still to be
        /// saved is handed to the launcher: its path goes into the settings file under a numbered
        /// key (ModuleUpdate1, ModuleUpdate2, ... as CopyDownloadedUpdates reads them) of
        /// [ModuleUpdate] (modules and icon libraries, copied into Modules\), [LibraryUpdate]
        /// (Library\) or [AvilysUpdate] (the program folder). The launcher copies them at the next
        /// start. Language files have no place there and stay where they were downloaded.
        /// </summary>
        private void moduleManager_DownloadFinished(int downloadedFiles, int errors, string notDownloadedFiles)
        {
            foreach (DownloadListItem item in moduleManager.DownloadList)
            {
                if (!item.Successful || item.Cancelled || !item.NeedsToBeSaved)
                    continue;

                string section;
                switch (item.DownloadType)
                {
                    case DownloadItemType.Library:
                        section = "LibraryUpdate";
                        break;
                    case DownloadItemType.AvilysFile:
                        section = "AvilysUpdate";
                        break;
                    case DownloadItemType.LanguageFile:
                        section = null;
                        break;
                    default:
                        section = "ModuleUpdate";
                        break;
                }

                if (section != null)
                {
                    int cnt = 1;
                    string value = avilysGlobal.AvilysSettings.ReadValue(section, section + cnt, "");
                    while (value != "" && !string.Equals(value, item.FilePath, StringComparison.OrdinalIgnoreCase))
                    {
                        cnt++;
                        value = avilysGlobal.AvilysSettings.ReadValue(section, section + cnt, "");
                    }
                    avilysGlobal.AvilysSettings.WriteValue(section, section + cnt, item.FilePath);
                }
                item.NeedsToBeSaved = false;
            }
        }
    }
}
