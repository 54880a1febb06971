/*
 * Console entry point that reads switches, runs the setup questions when settings are missing or a
 * reset is asked for, and then hands off to Downloader to request every listed link. Main owns a
 * single SettingsManager, which Configure fills in and ScheduleDownloads reads, so configuration
 * has to finish before downloads start. The silent and non-stop switches only change what is
 * printed and whether the program waits for Enter.
 */
using System;
using System.Linq;
using Bellera.NAS.Downloader.Properties;

namespace Bellera.NAS.Downloader.TUI
{
    class Program
    {
        static void Main(string[] args)
        {
            bool reconfigure = false;
            bool nonStop = false;
            bool silent = false;
            bool showHelp = false;

            // Flags start false and are only ever set true, so repeating a switch changes nothing.
            ReadParameters(args, ref reconfigure, ref nonStop, ref silent, ref showHelp);

            // Help takes precedence over every other switch: nothing is configured or downloaded.
            if (showHelp == true)
            {
                DisplayHelp();
                return;
            }

            SettingsManager config = new SettingsManager();
            // A reset reruns the same questions on this settings object.
            if (config.IsConfigured == false || reconfigure == true)
            {
                Configure(config);
            }

            // Rechecked here instead of using Configure's return value; if settings are still
            // incomplete after setup, the program ends without downloading.
            if (config.IsConfigured)
            {
                // Get data started
                Console.Clear();

                if (silent == false)
                {
                    Console.WriteLine(Resources.DOWNLOAD_Introduction);
                }

                // Without /nonstop the program blocks here until a line is entered on the console.
                if (nonStop == false)
                {
                    Console.WriteLine(Resources.DOWNLOAD_Start);
                    Console.ReadLine();
                }

                Downloader downloader = new Downloader();
                int downloadCount = downloader.ScheduleDownloads(silent, config);

                // Summarize and exit
                if (silent == false)
                {
                    Console.WriteLine(string.Format(Resources.DOWNLOAD_Summary, downloadCount.ToString()));
                }

                // The completion message is printed even in silent mode.
                Console.WriteLine(Resources.DOWNLOAD_Complete);
            }
        }

        /// <summary>
        /// Read the parameters.
        /// </summary>
        /// <param name="args">The args.</param>
        /// <param name="reconfigure">if set to <c>true</c> [reconfigure].</param>
        /// <param name="nonStop">if set to <c>true</c> [non stop].</param>
        /// <param name="silent">if set to <c>true</c> [silent].</param>
        /// <param name="showHelp">if set to <c>true</c> [show help].</param>
        static void ReadParameters(string[] args, ref bool reconfigure, ref bool nonStop, ref bool silent, ref bool showHelp)
        {
            foreach (string arg in args)
            {
                // Matching ignores case and surrounding spaces, so " /SILENT " counts as /silent;
                // unknown arguments are skipped.
                switch (arg.ToLower().Trim())
                {
                    case @"/reset":
                        // Reset requires a little work, so surface it as an reconfigure.
                        reconfigure = true;
                        break;

                    case @"/nonstop":
                        nonStop = true;
                        break;

                    case @"/silent":
                        silent = true;
                        break;

                    case @"/?":
                    case @"/h":
                        showHelp = true;
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Configures the specified config.
        /// </summary>
        /// <param name="config">The config.</param>
        static bool Configure(SettingsManager config)
        {
            // Introduction
            Console.WriteLine("Thank you for downloading a copy of the NAS Downloader.\nPlease set up your NAS downloader now.\nAnswer each question or press ENTER to use the defaults.\n");

            // IP Address
            Console.Write("\n1) IP Address of your NAS (192.168.1.100 default):");
            string answer = Console.ReadLine();
            // An empty reply keeps the default address; any other text is stored as typed, without
            // checking its format.
            if (string.IsNullOrEmpty(answer) == true)
            {
                config.IP = "192.168.1.100";
            }
            else
            {
                config.IP = answer;
            }

            // Using RapidShare or other hosting.
            Console.Write("\n2) Do you use RapidShare or a file hosting system requiring a username and password? (Y/N default):");
            // Only an answer whose lowercased text starts with the yes answer asks for
            // credentials; any other reply, including an empty one, leaves the username and
            // password unassigned.
            bool requireUsername = Console.ReadLine().ToLower().StartsWith(Resources.ANSWER_Yes);
            if (requireUsername == true)
            {
                Console.Write("\t- Username:");
                config.Username = Console.ReadLine();
                Console.Write("\t- Password:");
                config.Password = Console.ReadLine();
            }

            // Automatic
            Console.Write("\n3) Would you like start your downloads automatically? (Y default/N):");
            // The default here is the opposite: anything that does not start with the no answer,
            // including an empty reply, turns automatic mode on.
            bool manualDownload = Console.ReadLine().ToLower().StartsWith(Resources.ANSWER_No);
            if (manualDownload == true)
            {
                config.IsAutomatic = false;
            }
            else
            {
                config.IsAutomatic = true;
            }

            Console.WriteLine("\nThank you. Your NAS Downloader is now configured.");

            // Main ignores this result and reads IsConfigured itself.
            return config.IsConfigured;
        }

        /// <summary>
        /// Displays the help.
        /// </summary>
        static void DisplayHelp()
        {
            Console.WriteLine("The NAS Downloader is developed independently by Bellera and is not related to Western Digital in any way.\nThis software supercedes the downloader functionality provided with the Western Digital ShareSpace storage systems.\nThis software is guaranteed to work with RapidShare and Western Digital ShareSpace");

            // Lists the switches that ReadParameters recognises.
            Console.WriteLine("\n/reset\t- Reset configuration information");
            Console.WriteLine("/nonstop\t - Go non-stop from start to end. Perfect for scheduled tasks");
            Console.WriteLine("/silent\t - Don't show anything in the console");
            Console.WriteLine("/? or /h\t - Help! Show this.");
        }
    }
}
