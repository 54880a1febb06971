// Stand-in for the download manager of the home NAS, a device these machines lack: it is not
// rebuilt, only its web form is served so that the NAS Downloader can run against it. It listens
// on a loopback address, queues each link it is sent and answers with the word that the program's
// SuccessToken setting looks for; it makes no request of its own and downloads nothing.
using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;

namespace NASStandIn
{
    public class DownloadManager : IDisposable
    {
        /// <summary>
        /// The path of the form, as in the program's NAS_Url default.
        /// </summary>
        public const string FormPath = "/download/";

        /// <summary>
        /// The forms of the accepted jobs, in the order they came.
        /// </summary>
        public readonly ConcurrentQueue<NameValueCollection> Queue = new ConcurrentQueue<NameValueCollection>();

        private readonly HttpListener listener = new HttpListener();

        /// <param name="address">Loopback host and port, e.g. 127.0.0.1:8080.</param>
        public DownloadManager(string address)
        {
            listener.Prefixes.Add("http://" + address + FormPath);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        private void Listen()
        {
            try
            {
                while (true)
                {
                    Answer(listener.GetContext());
                }
            }
            catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException)
            {
                // The listener was closed.
            }
        }

        private void Answer(HttpListenerContext context)
        {
            NameValueCollection form;
            using (StreamReader reader = new StreamReader(context.Request.InputStream))
            {
                form = HttpUtility.ParseQueryString(reader.ReadToEnd());
            }

            string page;
            if (string.IsNullOrEmpty(form["p_url"]))
            {
                // Still status 200: the program reads only the body.
                page = "<html><body>Error: no URL was given.</body></html>";
            }
            else
            {
                Queue.Enqueue(form);
                string user = string.IsNullOrEmpty(form["p_user"]) ? "" : " as " + form["p_user"];
                string start = form["p_start"] == "1" ? "starts now" : "waits to be started";
                Console.WriteLine("{0} into {1}{2}, {3}", form["p_url"], form["p_save_as"], user, start);
                page = "<html><body>Download queued.</body></html>";
            }

            byte[] body = System.Text.Encoding.UTF8.GetBytes(page);
            context.Response.ContentType = "text/html";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }

        /// <summary>
        /// Serves the form at the address given, e.g. 127.0.0.1:8080, until stopped with Ctrl+C.
        /// </summary>
        static void Main(string[] args)
        {
            new DownloadManager(args[0]).Start();
            Console.WriteLine("NAS stand-in at http://{0}{1}; Ctrl+C stops it.", args[0], FormPath);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
