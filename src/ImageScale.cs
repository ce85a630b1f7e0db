/*
 * Pairs a horizontal and a vertical scale factor; Empty holds both at zero.
 */
namespace PictureItPostageDesigner
{
    public struct ImageScale
    {
        public static readonly ImageScale Empty = new ImageScale(0.0F, 0.0F);

        public float X;
        public float Y;

        public ImageScale(float x, float y)
        {
            X = x;
            Y = y;
        }
    }
}
