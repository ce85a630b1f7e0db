namespace PictureItPostageDesigner
{
    public class VersionCheckerResult : WorkerResult
    {
        public CheckVersionResponse CheckVersionResponse;

        /// <summary>
        /// The running version is older than the oldest supported one.
        /// </summary>
        public bool MustUpdate;

        /// <summary>
        /// The running version is older than the newest one.
        /// </summary>
        public bool NewVersionAvailable;

        public VersionCheckerResult(ErrorCode errorCode, string errorMessage, CheckVersionResponse checkVersionResponse, bool mustUpdate, bool newVersionAvailable)
            : base(errorCode, errorMessage)
        {
            this.CheckVersionResponse = checkVersionResponse;
            this.MustUpdate = mustUpdate;
            this.NewVersionAvailable = newVersionAvailable;
        }
    }
}
