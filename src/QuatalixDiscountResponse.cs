/*
 * Typed form of the discount reply: XmlSerializer creates one Discount for each repeated Discount
 * element, and FreeShipping holds the text of the free-shipping flag.
 */
namespace PictureItPostageDesigner
{
    public class QuatalixDiscountResponse
    {
        [System.Xml.Serialization.XmlElementAttribute("Discount")]
        public Discount[] QuatalixDiscounts;
        public string FreeShipping;
        public string ServerName;

        public QuatalixDiscountResponse()
        {
            this.QuatalixDiscounts = null;
            this.FreeShipping = null;
            this.ServerName = null;
        }
    }

    /// <summary>
    /// Value is taken off the price of each pack when the number of packs ordered lies between Min
    /// and Max, both included.
    /// </summary>
    public class Discount
    {
        public decimal Min;
        public decimal Max;
        public decimal Value;

        public Discount()
        {
            this.Min = 0.0m;
            this.Max = 0.0m;
            this.Value = 0.0m;
        }
    }
}
