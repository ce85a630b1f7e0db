/*
 * Typed form of the shipping-cost reply: XmlSerializer creates one ShipCost for each repeated
 * ShipCost element and matches fields to child elements by name.
 */
namespace PictureItPostageDesigner
{
    public class QuatalixShippingResponse
    {
        /// <summary>
        /// Initializer rejects the reply when this array is null or empty.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ShipCost")]
        public ShipCost[] QuatalixShippingCosts;
        public string ServerName;

        public QuatalixShippingResponse()
        {
            this.QuatalixShippingCosts = null;
            this.ServerName = null;
        }
    }

    public class ShipCost
    {
        public string DeliveryTime;
        public string Description;
        public string MailClass;
        public int Max;
        public int Min;
        public string ShippingOption;
        /// <summary>
        /// Value is decimal, so costs add up without binary rounding. A non-numeric element makes
        /// deserialization fail.
        /// </summary>
        public decimal Value;

        public ShipCost()
        {
            this.DeliveryTime = null;
            this.Description = null;
            this.MailClass = null;
            this.Max = 0;
            this.Min = 0;
            this.ShippingOption = null;
            this.Value = 0.0m;
        }
    }
}
