/*
 * Wraps download helpers: EnsureLocalFile fetches an archive only when it is not yet on disk.
 * StartItem and StopItem pass 0 and 1 respectively to ShowDownloadPrompt.
 */
namespace Study.Paths
{
    using ExamFiles;
    using FileSync;
    using global::Downloads;
    using System.Runtime.CompilerServices;

    public class PathHelper
    {
        /// <summary>
        /// The data folder path is returned whatever the download's result.
        /// </summary>
        public static string EnsureLocalFile(string qcName, string c_path, int jtask = 0)
        {
            string path = ExamFilePaths.GetDataFolder(c_path);
            if (!System.IO.File.Exists(ExamFilePaths.BuildArchivePath(qcName, c_path)))
            {
                FileDownloader.DownloadFile(qcName, c_path, jtask);
            }
            return path;
        }

        public void StartItem(string drivers)
        {
            new DownloadHelper().ShowDownloadPrompt(drivers, 0);
        }

        public void StopItem(string drivers)
        {
            new DownloadHelper().ShowDownloadPrompt(drivers, 1);
        }

        public string GetStatus()
        {
            return new DownloadHelper().GetDownloadUrl(0);
        }
    }
}
