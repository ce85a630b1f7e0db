/*
 * Typed form of the coupon reply: XmlSerializer fills it from a QuatalixCouponResponse element and
 * matches fields to child elements by name. CouponProcessor checks it and OrderDialog applies it.
 */
namespace PictureItPostageDesigner
{
    /// <summary>
    /// Fields missing from the reply stay null or zero; a DiscountID of 0 marks an unknown coupon.
    /// CouponDiscount and DiscountID must parse as numbers or deserialization fails.
    /// </summary>
    public class QuatalixCouponResponse
    {
        public string CouponCode;
        public string Category;
        public decimal CouponDiscount;
        /// <summary>
        /// ITEMMN (off per pack), ORDERMN (off the order) or SHIPMN (off shipping).
        /// </summary>
        public string DiscountCode;
        public int DiscountID;
        /// <summary>
        /// "Y" or "N".
        /// </summary>
        public string Active;
        public string Expiration;
        public string TimeStamp;
    }
}
