/*
 * The order request sent to the order web service: one public field for each value of the order,
 * the billing and shipping addresses as BillTo and ShipTo fields, and the final stamp image as a
 * base64 PNG. ToXml serializes it to a QuatalixIBIRequest element.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace PictureItPostageDesigner
{
    /// <summary>
    /// Built from an OrderInfo and then turned into text by ToXml. XmlSerializer writes each public
    /// field as a child element named after the field, so renaming a field changes the XML the
    /// order service receives; string fields left null are omitted from it.
    /// </summary>
    public class QuatalixIBIRequest
    {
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
        /// <summary>
        /// XmlSerializer writes the enum as the name of its member, not as its number.
        /// </summary>
        public OrderType OrderType;

        public string BillToFirstName;
        public string BillToLastName;
        public string BillToCompany;
        public string BillToAddress;
        public string BillToAddress2;
        public string BillToCity;
        public string BillToState;
        public string BillToZIP;
        public string BillToPhone;
        public string BillToExtension;
        public string BillToEmail;

        public string ShipToFirstName;
        public string ShipToLastName;
        public string ShipToCompany;
        public string ShipToAddress;
        public string ShipToAddress2;
        public string ShipToCity;
        public string ShipToState;
        public string ShipToZIP;
        public string ShipToPhone;
        public string ShipToExtension;
        public string ShipToEmail;

        /// <summary>
        /// The ZIP code of the address the stamps are used from; it starts as the shipping ZIP.
        /// </summary>
        public string EndUserZIP;

        public string CreditCard;
        public string CreditCardNo;
        public int CCExpirationMonth;
        public int CCExpirationYear;

        /// <summary>
        /// The stamp's final image as a PNG file in base64.
        /// </summary>
        public string StampImage;

        /// <summary>
        /// For XmlSerializer only.
        /// </summary>
        public QuatalixIBIRequest()
        {
        }

        /// <summary>
        /// Copies the order field by field, then renders the stamp. Any exception inside reaches
        /// the caller only as a PictureItPostageDesignerException built from
        /// UnableToCreateOrderRequest and the caught exception. That covers a null OrderInfo, a
        /// null BillingAddress, ShippingAddress, PaymentInfo or Stamp, and an image that cannot be
        /// saved.
        /// </summary>
        public QuatalixIBIRequest(OrderInfo orderInfo)
        {
            try
            {
                NumberIndicia = orderInfo.NumberIndicia;
                Quantity = orderInfo.Quantity;
                CouponSavings = orderInfo.CouponSavings;
                ItemValue = orderInfo.ItemValue;
                OrderTotal = orderInfo.OrderTotal;
                SalesTax = orderInfo.SalesTax;
                ShippingCharge = orderInfo.ShippingCharge;
                TaxableAmount = orderInfo.TaxableAmount;
                UnitDiscountedPrice = orderInfo.UnitDiscountedPrice;
                UnitPrice = orderInfo.UnitPrice;
                UnitTaxableAmount = orderInfo.UnitTaxableAmount;
                CouponCode = orderInfo.CouponCode;
                MailClass = orderInfo.MailClass;
                ProductID = orderInfo.ProductID;
                ShippingOption = orderInfo.ShippingOption;
                OrderType = orderInfo.OrderType;

                BillToFirstName = orderInfo.BillingAddress.FirstName;
                BillToLastName = orderInfo.BillingAddress.LastName;
                BillToCompany = orderInfo.BillingAddress.Company;
                BillToAddress = orderInfo.BillingAddress.AddressLine1;
                BillToAddress2 = orderInfo.BillingAddress.AddressLine2;
                BillToCity = orderInfo.BillingAddress.City;
                BillToState = orderInfo.BillingAddress.State;
                BillToZIP = orderInfo.BillingAddress.ZipCode;
                BillToPhone = orderInfo.BillingAddress.Phone;
                BillToExtension = orderInfo.BillingAddress.Extension;
                BillToEmail = orderInfo.BillingAddress.Email;

                ShipToFirstName = orderInfo.ShippingAddress.FirstName;
                ShipToLastName = orderInfo.ShippingAddress.LastName;
                ShipToCompany = orderInfo.ShippingAddress.Company;
                ShipToAddress = orderInfo.ShippingAddress.AddressLine1;
                ShipToAddress2 = orderInfo.ShippingAddress.AddressLine2;
                ShipToCity = orderInfo.ShippingAddress.City;
                ShipToState = orderInfo.ShippingAddress.State;
                ShipToZIP = orderInfo.ShippingAddress.ZipCode;
                ShipToPhone = orderInfo.ShippingAddress.Phone;
                ShipToExtension = orderInfo.ShippingAddress.Extension;
                ShipToEmail = orderInfo.ShippingAddress.Email;

                EndUserZIP = orderInfo.ShippingAddress.ZipCode;

                CreditCard = orderInfo.PaymentInfo.CreditCard;
                CreditCardNo = orderInfo.PaymentInfo.CreditCardNo;
                CCExpirationMonth = orderInfo.PaymentInfo.CCExpirationMonth;
                CCExpirationYear = orderInfo.PaymentInfo.CCExpirationYear;

                // The final image is written to memory as a PNG and its bytes are taken out with
                // ToArray; base64 turns them into text that can sit inside an XML element.
                Image finalImage = orderInfo.Stamp.GetFinalImage(ImageFormat.Png);
                using (MemoryStream stream = new MemoryStream())
                {
                    finalImage.Save(stream, ImageFormat.Png);
                    StampImage = Convert.ToBase64String(stream.ToArray());
                }
            }
            catch (Exception ex)
            {
                throw new PictureItPostageDesignerException(ErrorCode.UnableToCreateOrderRequest, ex);
            }
        }

        /// <summary>
        /// The request as a QuatalixIBIRequest element, without an XML declaration.
        /// </summary>
        public string ToXml()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(QuatalixIBIRequest));
            XmlWriterSettings settings = new XmlWriterSettings();
            // A declaration written through a StringWriter would name UTF-16, the writer's
            // encoding; with it omitted the result is the element alone.
            settings.OmitXmlDeclaration = true;

            using (StringWriter stringWriter = new StringWriter())
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter, settings))
                {
                    // XmlSerializer also puts its default xsi and xsd namespace declarations on
                    // the root element.
                    serializer.Serialize(xmlWriter, this);
                }
                // Read only after the inner using has disposed the XmlWriter, which flushes it;
                // reading inside that block could miss text the writer still buffers.
                return stringWriter.ToString();
            }
        }
    }
}
