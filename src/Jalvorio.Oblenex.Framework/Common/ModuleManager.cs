using System.Xml.Serialization;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Common
{
    /// <summary>
    /// Event handler for the DownloadFinished event of the AvilysModuleManager class
    /// </summary>
    /// <param name="downloadedFiles">The amount of successfully downloaded files</param>
    /// <param name="errors">The amount of unsuccessfully downloaded files</param>
    /// <param name="notDownloadedFiles">A string consisting of the not downloaded files</param>
    public delegate void AvilysModuleManagerDownloadFinishedEventHandler(int downloadedFiles, int errors, string notDownloadedFiles);

    /// <summary>
    /// Event handler for the DownloadProgress event of the AvilysModuleManager class
    /// </summary>
    /// <param name="progressBytes">The total downloaded progress size in bytes</param>
    /// <param name="totalBytes">The total ammount of bytes that need to be downloaded</param>
    public delegate void AvilysModuleManagerDownloadProgressEventHandler(long progressBytes, long totalBytes);

    /// <summary>
    /// Values are numbered from zero in declaration order, so inserting or reordering members
    /// changes the numbers of those after them.
    /// </summary>
    public enum DownloadItemType
    {
        /// <summary>
        /// Zero is the default, so an unset item type reads as None.
        /// </summary>
        None = 0,
        ModuleUpdate,
        ModuleCriticalUpdate,
        ModuleNew,
        LanguageFile,
        Library,
        IcoLibrary,
        AvilysFile
    }
}
