/*
 * A Stamp whose constructor fixes its orientation to landscape.
 */
namespace PictureItPostageDesigner
{
    public class LandscapeStamp : Stamp
    {
        public LandscapeStamp() : base(StampOrientation.Landscape)
        {
        }
    }
}
