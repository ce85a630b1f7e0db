/*
 * Receives the verification reply: XmlSerializer fills it from the root element named in XmlRoot
 * and matches child elements to fields by their exact names. Element names such as ZIP5 or Plus4
 * must therefore keep this spelling and case.
 */
using System.Xml.Serialization;

namespace PictureItPostageDesigner
{
    [XmlRoot(ElementName = "Dial-A-ZIP_Response")]
    public class DialAZipResponse
    {
        public DialAZipResponse()
        {
            this.ReturnCode = 0;
            this.ZIP5 = null;
            this.Plus4 = null;
            this.CRT = null;
            this.AddrLine3 = null;
            this.AddrLine2 = null;
            this.AddrLine1 = null;
            this.AddrLineLast = null;
            this.City = null;
            this.State = null;
            this.DPDigits = null;
        }

        /// <summary>
        /// ReturnCode must parse as an integer or deserialization fails. If the element is missing,
        /// the field stays 0.
        /// </summary>
        public int ReturnCode = 0;
        public string ZIP5 = null;
        public string Plus4 = null;
        public string CRT = null;
        public string AddrLine3 = null;
        public string AddrLine2 = null;
        public string AddrLine1 = null;
        public string AddrLineLast = null;
        public string City = null;
        public string State = null;
        public string DPDigits = null;
    }
}
