/*
 * Builds and sends a URL-encoded form POST: the constructor creates the request, Add collects
 * key=value pairs in order, and GetResponse writes the joined body, sends it and returns the reply
 * text. GetResponse can run only once per instance, because a WebRequest's body can be written and
 * sent only once.
 */
using System.IO;
using System.Net;
using System.Web;

namespace Bellera.NAS.Downloader
{
    public class WebPostRequest
    {
        private WebRequest request;
        private HttpWebResponse response;

        private System.Collections.ArrayList parameters;

        public WebPostRequest(string url)
        {
            request = WebRequest.Create(url);
            request.Method = "POST";

            parameters = new System.Collections.ArrayList();
        }

        public void Add(string key, string value)
        {
            // Only the value is encoded and the key goes in as given, and duplicate keys are kept
            // as separate pairs.
            parameters.Add(string.Format("{0}={1}", key, HttpUtility.UrlEncode(value)));
        }

        public string GetResponse()
        {
            request.ContentType = "application/x-www-form-urlencoded";
            string s = string.Join("&", (string[])parameters.ToArray(typeof(string)));
            request.ContentLength = s.Length;


            StreamWriter requestWriter = new StreamWriter(request.GetRequestStream());
            requestWriter.Write(s);
            requestWriter.Close();

            // post the request
            response = (HttpWebResponse)(request.GetResponse());

            // Closing the reader closes the response stream, which frees the connection.
            using (StreamReader responseReader = new StreamReader(response.GetResponseStream()))
            {
                return responseReader.ReadToEnd();
            }
        }
    }
}
