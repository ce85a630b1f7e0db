/*
 * Builds the XML request sent to the ZIP lookup service to verify an address, using XmlSerializer
 * attributes to produce a VERIFYAddress element that holds fixed command, serial and user fields
 * and four address lines. The Address constructor URL-encodes each part that is not null, with
 * spaces encoded as %20.
 */
using System;
using System.Xml.Serialization;
using System.Web;

namespace PictureItPostageDesigner
{
    [XmlRoot(ElementName = "VERIFYAddress")]
    public class DialAZipRequest
    {
        /// <summary>
        /// Every address line starts as String.Empty rather than null, so XmlSerializer still
        /// writes the empty ADDRESS elements; it would omit null fields.
        /// </summary>
        public DialAZipRequest()
        {
            Command = "ZIP1";
            Serial = "12345";
            User = "Quatalix";
            Address0 = String.Empty;
            Address1 = String.Empty;
            Address2 = String.Empty;
            Address3 = String.Empty;
        }

        /// <summary>
        /// Maps Company, AddressLine1, AddressLine2 and CityStateZipLine to ADDRESS0 through
        /// ADDRESS3 in that order. The address must not be null.
        /// </summary>
        public DialAZipRequest(Address address)
            : this()
        {
            if (address.Company != null)
            {
                Address0 = HttpUtility.UrlEncode(address.Company);
                // HttpUtility.UrlEncode turns spaces into '+', and this replaces them with %20. A
                // literal '+' was already encoded as %2b, so only spaces change: "12 Main St"
                // becomes "12+Main+St" and then "12%20Main%20St".
                Address0 = Address0.Replace("+", "%20");
            }
            if (address.AddressLine1 != null)
            {
                Address1 = HttpUtility.UrlEncode(address.AddressLine1);
                Address1 = Address1.Replace("+", "%20");
            }
            if (address.AddressLine2 != null)
            {
                Address2 = HttpUtility.UrlEncode(address.AddressLine2);
                Address2 = Address2.Replace("+", "%20");
            }
            if (address.CityStateZipLine != null)
            {
                Address3 = HttpUtility.UrlEncode(address.CityStateZipLine);
                Address3 = Address3.Replace("+", "%20");
            }
        }

        [XmlElement(ElementName = "COMMAND")]
        public string Command = null;

        [XmlElement(ElementName = "SERIAL")]
        public string Serial = null;

        [XmlElement(ElementName = "USER")]
        public string User = null;

        [XmlElement(ElementName = "ADDRESS0")]
        public string Address0 = null;

        [XmlElement(ElementName = "ADDRESS1")]
        public string Address1 = null;

        [XmlElement(ElementName = "ADDRESS2")]
        public string Address2 = null;

        [XmlElement(ElementName = "ADDRESS3")]
        public string Address3 = null;
    }
}
