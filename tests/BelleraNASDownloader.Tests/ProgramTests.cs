using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Resources;
using NASStandIn;
using Xunit;

namespace Bellera.NAS.Downloader.Tests
{
    /// <summary>
    /// Runs the built program as a user would: a process with a HOME and a working folder of its
    /// own, answers typed on stdin, sending to the NAS stand-in from stubs/ on 127.0.0.1.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// Reads the program's own resources, so the assertions follow the text it prints rather
        /// than copies of it.
        /// </summary>
        static readonly ResourceManager Text = new ResourceManager("Bellera.NAS.Downloader.Properties.Resources", typeof(SettingsManager).Assembly);
        const string Link = "http://example.com/one.zip";

        readonly string home = Directory.CreateTempSubdirectory().FullName;
        readonly string address;
        readonly DownloadManager nas;

        public ProgramTests()
        {
            // With XDG_DATA_HOME removed, .NET puts LocalApplicationData, where user.config is
            // kept, under HOME/.local/share, and this folder must exist for it to be used.
            Directory.CreateDirectory(Path.Combine(home, ".local", "share"));
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            address = "127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            nas = new DownloadManager(address);
            nas.Start();
        }

        public void Dispose()
        {
            nas.Dispose();
            Directory.Delete(home, true);
        }

        /// <summary>
        /// Starts the program in HOME with the download list given, types the input and closes
        /// stdin; returns what it printed once it has exited without an error.
        /// </summary>
        string Run(string links, string input, params string[] args)
        {
            // The list goes into HOME, which is also the working folder, under the file name the
            // program's resources give.
            File.WriteAllText(Path.Combine(home, Text.GetString("FILE_Download")), links);
            ProcessStartInfo start = new ProcessStartInfo("dotnet") { WorkingDirectory = home, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "BelleraNASDownloader.dll"));
            foreach (string arg in args) start.ArgumentList.Add(arg);
            start.Environment["HOME"] = home;
            start.Environment.Remove("XDG_DATA_HOME");
            using Process program = Process.Start(start);
            program.StandardInput.Write(input);
            program.StandardInput.Close();
            // Stderr is read in the background while stdout is read to its end, so neither pipe
            // fills and stalls the child; stderr then becomes the failure message.
            var errors = program.StandardError.ReadToEndAsync();
            string output = program.StandardOutput.ReadToEnd();
            program.WaitForExit();
            Assert.True(program.ExitCode == 0, errors.Result);
            return output;
        }

        /// <summary>Setup on first use: the stand-in's address, no login, automatic start.</summary>
        void Configure() => Run("", address + "\n\n\n", "/nonstop");

        [Fact]
        public void HelpOnFirstUseAsksNothing()
        {
            // Help on first use must print and exit before setup, so no user.config may appear.
            string output = Run("", "", "/h");

            Assert.Contains("/nonstop", output);
            Assert.DoesNotContain(Text.GetString("CONFIG_QN_One"), output);
            Assert.Empty(Directory.GetFiles(home, "user.config", SearchOption.AllDirectories));
        }

        [Fact]
        public void FirstUseSetupKeepsDefaultsAndIsAskedOnce()
        {
            // Blank answers keep every default, so the login is declined and the username question
            // never comes; the second run must then skip setup.
            string first = Run("", "\n\n\n\n");
            string second = Run("", "", "/nonstop");

            Assert.Contains(Text.GetString("CONFIG_QN_Three"), first);
            Assert.DoesNotContain(Text.GetString("CONFIG_QN_TwoUsername"), first);
            string saved = File.ReadAllText(Directory.GetFiles(home, "user.config", SearchOption.AllDirectories).Single());
            Assert.Contains("<value>192.168.1.100</value>", saved);
            Assert.Contains("<value>True</value>", saved);
            Assert.DoesNotContain(Text.GetString("CONFIG_QN_One"), second);
            Assert.Contains(Text.GetString("DOWNLOAD_Complete"), second);
        }

        [Fact]
        public void DownloadRunSendsEveryLineAndReportsAcceptedOnes()
        {
            string[] links = { Link, "http://example.com/a-name-longer-than-twenty.zip", "", "ftp://example.com/last.iso" };

            // Answers: address, no login, two defaults, then the ENTER that starts the run.
            string output = Run(string.Join("\n", links), address + "\nn\n\n\n");

            string[] expected =
            {
                Text.GetString("DOWNLOAD_Introduction"), Text.GetString("DOWNLOAD_Start"),
                string.Format(Text.GetString("DOWNLOAD_Update"), "http://example.com/o"),
                string.Format(Text.GetString("DOWNLOAD_Update"), "http://example.com/a"),
                string.Format(Text.GetString("DOWNLOAD_Update"), "ftp://example.com/la"),
                string.Format(Text.GetString("DOWNLOAD_Summary"), 4), Text.GetString("DOWNLOAD_Complete"), ""
            };
            // Setup prompts come before the introduction and are skipped; the trailing newline
            // leaves the final empty element.
            Assert.Equal(expected, output.Split('\n').SkipWhile(line => line != expected[0]));
            Assert.Equal(links.Where(link => link != ""), nas.Queue.Select(form => form["p_url"]));
            Assert.All(nas.Queue, form => Assert.Equal(("Download", "", "", "1"), (form["p_save_as"], form["p_user"], form["p_passwd"], form["p_start"])));
        }

        [Fact]
        public void ResetAsksAgainAndNewAnswersReplaceOld()
        {
            Run(Link, address + "\n\n\n\n");
            string output = Run(Link, address + "\ny\nbob\nsecret\nn\n\n", "/RESET");

            Assert.Contains(Text.GetString("CONFIG_QN_TwoUsername"), output);
            NameValueCollection[] sent = nas.Queue.ToArray();
            Assert.Equal(("", "1"), (sent[0]["p_user"], sent[0]["p_start"]));
            Assert.Equal(("bob", "secret", null), (sent[1]["p_user"], sent[1]["p_passwd"], sent[1]["p_start"]));
        }

        [Fact]
        public void NonStopRunsWithoutStdin()
        {
            Configure();
            string output = Run(Link, "", "/nonstop");

            // With /nonstop and an empty stdin the run must not stop at the ENTER prompt.
            Assert.DoesNotContain(Text.GetString("DOWNLOAD_Start"), output);
            Assert.Equal(Link, nas.Queue.Single()["p_url"]);
        }

        [Fact]
        public void SilentPrintsOnlyCompleteAndSendsEveryLink()
        {
            // Without /nonstop the ENTER prompt is still shown, since the run waits for it.
            Configure();
            string output = Run(Link + "\nhttp://example.com/two.zip", "", "/silent", "/nonstop");

            // /silent leaves only the completion line.
            Assert.Equal(Text.GetString("DOWNLOAD_Complete") + "\n", output);
            Assert.Equal(2, nas.Queue.Count);
        }
    }
}
