/*
 * Adds fetched data in public fields to the base error code and message; callers fill the fields
 * after construction.
 */
namespace PictureItPostageDesigner
{
    public class InitializerResult : WorkerResult
    {
        /// <summary>
        /// Sets only the error details, so the arrays stay null and FreeShipping stays false until
        /// assigned.
        /// </summary>
        public InitializerResult(ErrorCode errorCode, string errorMessage)
            : base(errorCode, errorMessage)
        {

        }

        public Discount[] QuatalixDiscounts;

        public Product[] QuatalixProducts;

        public ShipCost[] QuatalixShippingCosts;

        public bool FreeShipping;

        public Product[] SpecialProducts;
    }
}
