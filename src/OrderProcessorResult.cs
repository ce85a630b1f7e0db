/*
 * Carries the outcome of an order attempt: the error code and message from WorkerResult, plus the
 * deserialized order reply, which is null when submission failed.
 */
namespace PictureItPostageDesigner
{
    public class OrderProcessorResult : WorkerResult
    {
        public OrderProcessorResult(ErrorCode errorCode, string errorMessage, QuatalixIBIResponse quatalixIBIResponse) 
            : base(errorCode, errorMessage)
        {
            this.QuatalixIBIResponse = quatalixIBIResponse;
        }

        public QuatalixIBIResponse QuatalixIBIResponse;
    }
}
