/*
 * Sends each line of the download list file to the NAS service as a download request and returns
 * how many lines it sent.
 */
using System;
using System.Linq;
using System.IO;
using Bellera.NAS.Downloader.Properties;

namespace Bellera.NAS.Downloader.TUI
{
    /// <summary>
    /// Downloader class
    /// </summary>
    class Downloader
    {
        /// <summary>
        /// Scheduleds the downloads.
        /// </summary>
        /// <param name="silent">if set to <c>true</c> [silent].</param>
        /// <param name="config"></param>
        public int ScheduleDownloads(bool silent, SettingsManager config)
        {
            // Counts every line, whether or not its request succeeded; an empty file gives 0.
            int downloadCount = 0;
            string[] links = File.ReadAllLines(Resources.FILE_Download);
            bool success;
            foreach (string link in links)
            {
                success = NASService.RequestDownload(link, config);
                downloadCount++;
                if (success == true && silent == false)
                {
                    // Prints at most 20 characters of the link, so a 60-character link is cut to
                    // its first 20.
                    Console.WriteLine(string.Format(Resources.DOWNLOAD_Update, link.Substring(0, Math.Min(20, link.Length))));
                }
            }

            return downloadCount;
        }
    }
}
