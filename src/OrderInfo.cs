/*
 * Holds one stamp's postage order as public mutable fields (counts, money amounts, coupon and
 * shipping text, addresses, order type and payment), all set by the constructor to zero, empty or
 * fresh defaults.
 */
using System;

namespace PictureItPostageDesigner
{
    public class OrderInfo
    {
        /// <summary>
        /// Readonly, so only the constructor sets it; the stamp object itself can still change.
        /// </summary>
        public readonly Stamp Stamp;

        public int NumberIndicia;
        public int Quantity;
        public decimal CouponSavings;
        public decimal ItemValue;
        public decimal OrderTotal;
        public decimal SalesTax;
        public decimal ShippingCharge;
        public decimal TaxableAmount;
        public decimal UnitDiscountedPrice;
        public decimal UnitPrice;
        public decimal UnitTaxableAmount;
        public string CouponCode;
        public string MailClass;
        public string ProductID;
        public string ShippingOption;
        public Address BillingAddress;
        public Address ShippingAddress;
        public OrderType OrderType;
        public PaymentInfo PaymentInfo;

        public OrderInfo(Stamp stamp)
        {
            Stamp = stamp;

            // These zero assignments only restate the language defaults for int and decimal.
            NumberIndicia = 0;
            Quantity = 0;
            CouponSavings = 0.0M;
            ItemValue = 0.0M;
            ShippingCharge = 0.0M;
            SalesTax = 0.0M;
            TaxableAmount = 0.0M;
            OrderTotal = 0.0M;
            UnitPrice = 0.0M;
            UnitDiscountedPrice = 0.0M;
            UnitTaxableAmount = 0.0M;
            // Strings start empty rather than null, so callers can compare or append them without
            // null checks.
            CouponCode = String.Empty;
            MailClass = String.Empty;
            ProductID = String.Empty;
            ShippingOption = String.Empty;

            // Each order gets its own Address and PaymentInfo objects, so editing one order's
            // details leaves other orders unchanged.
            BillingAddress = new Address();
            ShippingAddress = new Address();

            OrderType = OrderType.Personal;
            PaymentInfo = new PaymentInfo();
        }
    }
}
