/*
 * Verifies a shipping address with the ZIP lookup service: posts a DialAZipRequest as the form
 * field "input" and turns the DialAZipResponse into the verified Address or an exception whose
 * code names the service's return code.
 */
using System;
using System.IO;
using System.Web;
using System.Xml;
using System.Xml.Serialization;

namespace PictureItPostageDesigner
{
    public class AddressVerification
    {
        /// <summary>
        /// The service's return code for an address it matched.
        /// </summary>
        private const int _AddressMatched = 31;

        private string _url;

        public AddressVerification(string url)
        {
            _url = url;
        }

        /// <summary>
        /// Returns a new Address with the input's names, company, phone and email and the verified
        /// lines, city, state and ZIP+4 as "11111-2222". Errors from WebHelper pass through.
        /// </summary>
        public Address ValidateAddress(Address address)
        {
            DialAZipRequest request = new DialAZipRequest(address);
            DialAZipResponse response;
            string requestXml;
            string responseXml;

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            namespaces.Add(String.Empty, String.Empty);

            using (StringWriter stringWriter = new StringWriter())
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter, settings))
                {
                    new XmlSerializer(typeof(DialAZipRequest)).Serialize(xmlWriter, request, namespaces);
                }
                requestXml = stringWriter.ToString();
            }

            responseXml = WebHelper.DoHttpPost(_url, "input=" + HttpUtility.UrlEncode(requestXml), "application/x-www-form-urlencoded");

            try
            {
                using (StringReader reader = new StringReader(responseXml))
                {
                    response = (DialAZipResponse)new XmlSerializer(typeof(DialAZipResponse)).Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                throw new PictureItPostageDesignerException(ErrorCode.FailedVerifyingAddress, ex);
            }

            switch (response.ReturnCode)
            {
                case _AddressMatched:
                    Address verifiedAddress = new Address();
                    verifiedAddress.FirstName = address.FirstName;
                    verifiedAddress.LastName = address.LastName;
                    verifiedAddress.Company = address.Company;
                    verifiedAddress.Phone = address.Phone;
                    verifiedAddress.Extension = address.Extension;
                    verifiedAddress.Email = address.Email;
                    verifiedAddress.AddressLine1 = response.AddrLine1;
                    verifiedAddress.AddressLine2 = (response.AddrLine2 != null) ? response.AddrLine2 : String.Empty;
                    verifiedAddress.City = response.City;
                    verifiedAddress.State = response.State;
                    verifiedAddress.ZipCode = response.ZIP5 + "-" + response.Plus4;
                    return verifiedAddress;

                case 10:
                case 11:
                case 12:
                case 13:
                case 21:
                case 22:
                case 25:
                    throw new PictureItPostageDesignerException((ErrorCode)((int)ErrorCode.DialAZipErrorBase + response.ReturnCode));

                default:
                    throw new PictureItPostageDesignerException(ErrorCode.UnknownDialAZipReturnCode, response.ReturnCode.ToString());
            }
        }
    }
}
