/*
 * Posts a download request for a URL to the configured endpoint and reports success when the reply
 * contains the stored token.
 */
using Bellera.NAS.Downloader.Properties;

namespace Bellera.NAS.Downloader
{
    public class NASService
    {
        public static bool RequestDownload(string url, SettingsManager config)
        {
            WebPostRequest request = new WebPostRequest(config.PostToUrl);
            request.Add("p_url", url);
            request.Add("p_user", config.Username);
            request.Add("p_passwd", config.Password);
            request.Add("p_save_as", config.SaveLocation);
            if (config.IsAutomatic) request.Add("p_start", "1");

            request.Add("submit", "Submit");

            // The reply is lowercased first, so a token with capitals never matches.
            return request.GetResponse().ToLower().Contains(Settings.Default.SuccessToken);
        }

    }
}
