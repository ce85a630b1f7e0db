/*
 * Typed form of the order reply: XmlSerializer fills it from a QuatalixIBIResponse element.
 */
namespace PictureItPostageDesigner
{
    public class QuatalixIBIResponse
    {
        public string OrderNumber;
        /// <summary>
        /// The image number given to the ordered stamp.
        /// </summary>
        public string ERN;
    }
}
