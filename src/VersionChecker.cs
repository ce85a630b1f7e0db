/*
 * Asks the version web service about the running program's version, as a background job that
 * reports percentage progress. The reply gives the newest and the oldest supported version; the
 * program's own assembly version is compared with both. Any failure ends as CheckVersionFailed
 * with the detail in the message.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using PictureItPostageDesigner.VersionControlProxy;

namespace PictureItPostageDesigner
{
    public class VersionChecker : Worker
    {
        public VersionChecker(BackgroundWorker backgroundWorker)
            : base(backgroundWorker)
        {
        }

        /// <summary>
        /// Runs on the BackgroundWorker's thread and reports 0, 10, 60 and 100 percent, with a
        /// message at each step. Exceptions in the try become CheckVersionFailed, and both flags
        /// stay false unless both comparisons finish.
        /// </summary>
        public override WorkerResult DoWork()
        {
            ErrorCode            errorCode = ErrorCode.NoError;
            string               errorMessage = String.Empty;
            CheckVersionResponse checkVersionResponse = null;
            bool                 mustUpdate = false;
            bool                 newVersionAvailable = false;

            VersionControl versionControlService = null;
            StringReader   reader = null;

            try
            {
                // An assembly version has four parts, so the service receives a string such as
                // 1.2.0.0.
                Version version = Assembly.GetExecutingAssembly().GetName().Version;

                BackgroundWorker.ReportProgress(0, "Initializing version control web service...");
                versionControlService = new VersionControl(Globals.Instance.VersionControlServiceUrl);

                BackgroundWorker.ReportProgress(10, "Checking for updates...");
                XmlNode xmlResponse = versionControlService.CheckVersion(version.ToString());

                BackgroundWorker.ReportProgress(60, "Processing response...");
                // The reply node is parsed again through its OuterXml; its root element must match
                // what XmlSerializer expects for CheckVersionResponse, or Deserialize throws.
                reader = new StringReader(xmlResponse.OuterXml);
                XmlSerializer serializer = new XmlSerializer(typeof(CheckVersionResponse));
                checkVersionResponse = (CheckVersionResponse)serializer.Deserialize(reader);

                mustUpdate = version < new Version(checkVersionResponse.MinimumVersion);
                newVersionAvailable = version < new Version(checkVersionResponse.CurrentVersion);

                BackgroundWorker.ReportProgress(100, "Version checked!");
            }
            catch (Exception ex)
            {
                errorCode = ErrorCode.CheckVersionFailed;
                // The exception is only built, not thrown, to take its Message for the code and
                // the caught exception.
                errorMessage = new PictureItPostageDesignerException(ErrorCode.CheckVersionFailed, ex).Message;
            }
            finally
            {
                // Runs on success and failure alike; the service object is disposed whenever it
                // was created.
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }

                if (versionControlService != null)
                {
                    versionControlService.Dispose();
                }
            }

            // If the failure came after deserialization, the result carries the reply with both
            // flags false.
            return new VersionCheckerResult(errorCode, errorMessage, checkVersionResponse, mustUpdate, newVersionAvailable);
        }
    }
}
