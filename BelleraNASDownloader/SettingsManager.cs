/*
 * Wraps the application's persisted settings as properties, and each setter writes its value and
 * saves the whole settings store at once, so assignments survive restarts without a separate save
 * call.
 */
using System;

namespace Bellera.NAS.Downloader
{
    public class SettingsManager
    {
        /// <summary>
        /// Only IP is checked, so the URL, credentials and other values may still be empty when
        /// this is true.
        /// </summary>
        public bool IsConfigured { get { return !String.IsNullOrEmpty(IP); } }
        public string IP
        {
            get { return Properties.Settings.Default.NAS_IP; }
            set { Properties.Settings.Default.NAS_IP = value; Properties.Settings.Default.Save(); }
        }
        public string Url
        {
            get { return Properties.Settings.Default.NAS_Url; }
            set { Properties.Settings.Default.NAS_Url = value; Properties.Settings.Default.Save(); }
        }
        public string PostToUrl
        {
            get { return String.Format(Url, IP); }
        }

        public string Username
        {
            get { return Properties.Settings.Default.Username; }
            set { Properties.Settings.Default.Username = value; Properties.Settings.Default.Save(); }
        }
        public string Password
        {
            get { return Properties.Settings.Default.Password; }
            set { Properties.Settings.Default.Password = value; Properties.Settings.Default.Save(); }
        }
        public string SaveLocation
        {
            get { return Properties.Settings.Default.SaveLocation; }
            set { Properties.Settings.Default.SaveLocation = value; Properties.Settings.Default.Save(); }
        }
        public bool IsAutomatic
        {
            get { return Properties.Settings.Default.IsAutomatic; }
            set { Properties.Settings.Default.IsAutomatic = value; Properties.Settings.Default.Save(); }
        }

        public string SuccessToken
        {
            get { return Properties.Settings.Default.SuccessToken; }
            set { Properties.Settings.Default.SuccessToken = value; Properties.Settings.Default.Save(); }
        }
    }
}
