/*
 * The program's shared settings: the INI-backed AppSettings in the user's application data
 * folder, and the web service addresses read from the program's App.config.
 */
using System;
using System.Configuration;
using System.IO;

namespace PictureItPostageDesigner
{
    /// <summary>
    /// There is one instance for the whole program. It is built when the class is first used, and
    /// the private constructor keeps any other instance from being made.
    /// </summary>
    public class Globals
    {
        private static readonly Globals _instance = new Globals();

        private readonly AppSettings _appSettings;

        private Globals()
        {
            // Creates the folder under the user's application data folder before AppSettings is
            // given the INI path inside it. CreateDirectory does nothing when the folder already
            // exists.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PictureItPostageDesigner");
            Directory.CreateDirectory(folder);
            _appSettings = new AppSettings(Path.Combine(folder, "PictureItPostageDesigner.ini"));
        }

        public static Globals Instance
        {
            get { return _instance; }
        }

        public AppSettings AppSettings
        {
            get { return _appSettings; }
        }

        /// <summary>
        /// Each address is read from the config file on every call. A key that is missing gives
        /// null, so the caller gets null in place of an address.
        /// </summary>
        public string CompleteOrderServiceUrl
        {
            get { return ConfigurationManager.AppSettings["CompleteOrderServiceUrl"]; }
        }

        public string VersionControlServiceUrl
        {
            get { return ConfigurationManager.AppSettings["VersionControlServiceUrl"]; }
        }

        public string AddressVerificationServiceUrl
        {
            get { return ConfigurationManager.AppSettings["AddressVerificationServiceUrl"]; }
        }
    }
}
