/*
 * A Stamp whose orientation is always portrait; it adds nothing else.
 */
namespace PictureItPostageDesigner
{
    public class PortraitStamp : Stamp
    {
        public PortraitStamp() : base(StampOrientation.Portrait)
        {
        }
    }
}
