/*
 * The outcome of a Worker: an error code (NoError on success) and the message shown to the user.
 * Each worker derives its own result that adds the data it fetched.
 */
namespace PictureItPostageDesigner
{
    public class WorkerResult
    {
        public ErrorCode ErrorCode;
        public string ErrorMessage;

        public WorkerResult(ErrorCode errorCode, string errorMessage)
        {
            this.ErrorCode = errorCode;
            this.ErrorMessage = errorMessage;
        }
    }
}
