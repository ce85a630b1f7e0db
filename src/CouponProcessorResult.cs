/*
 * Adds the deserialized coupon response to a worker result; the response may be null, or may be
 * present despite a failure code.
 */
namespace PictureItPostageDesigner
{
    public class CouponProcessorResult : WorkerResult
    {
        public QuatalixCouponResponse QuatalixCouponResponse;

        public CouponProcessorResult(ErrorCode errorCode, string errorMessage, QuatalixCouponResponse quatalixCouponResponse)
            : base (errorCode, errorMessage)
		{
            this.QuatalixCouponResponse = quatalixCouponResponse;
        }
    }
}
