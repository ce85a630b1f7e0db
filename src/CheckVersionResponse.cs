/*
 * Typed form of the version service's reply: the newest version, the oldest version still
 * supported and the address to download the newest one from.
 */
namespace PictureItPostageDesigner
{
    public class CheckVersionResponse
    {
        public string CurrentVersion;
        public string MinimumVersion;
        public string CurrentVersionDownloadUrl;

        public CheckVersionResponse()
        {
            this.CurrentVersion = null;
            this.MinimumVersion = null;
            this.CurrentVersionDownloadUrl = null;
        }
    }
}
