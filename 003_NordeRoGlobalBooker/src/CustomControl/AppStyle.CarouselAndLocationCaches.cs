/*
 * Holds preallocated Android graphics objects for a set of vector drawings, with one static holder
 * class per drawing and an enum of resizing modes. Every holder has one Paint, an OriginalFrame
 * giving the drawing's design size and an empty ResizedFrame. For each shape in the drawing, a
 * holder also has a RectF paired with a Path under matching names. Static field initializers run
 * once, the first time a holder is touched, so every reader of these fields gets the same mutable
 * instances for the life of the process. Any state left on them, such as paint settings or path
 * contours, carries over to the next reader unless it is reset.
 */
using Android.Graphics;

namespace NordeRo.GlobalBooker.CustomControl
{
    public partial class AppStyle
    {
        //Simple caching, but definitely not thread-safe.
        internal static class CacheForBidCarouselCanvas
        {
            /// <summary>
            /// The single Paint serves every shape of this drawing, so a color, style or stroke set
            /// for one shape stays in place for the next one unless it is overwritten.
            /// </summary>
            internal static Paint Paint = new Paint();
            /// <summary>
            /// Records the drawing's design coordinate space; because the origin is 0,0, the width
            /// and height equal the right and bottom values, here 300 and 300.
            /// </summary>
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            /// <summary>
            /// Starts as an all-zero rectangle from the parameterless RectF constructor, so
            /// anything reading it before it is filled sees zero width and zero height.
            /// </summary>
            internal static RectF ResizedFrame = new RectF();
            /// <summary>
            /// Shape rectangles and paths come in name-matched pairs, such as BezierRect with
            /// BezierPath, so a new shape needs both fields added together with the same prefix.
            /// </summary>
            internal static RectF BezierRect = new RectF();
            /// <summary>
            /// A new Path starts with no contours; because this instance is reused, anything
            /// appended to it stays until the path is reset.
            /// </summary>
            internal static Path BezierPath = new Path();
            internal static RectF Bezier2Rect = new RectF();
            internal static Path Bezier2Path = new Path();
        }

        /// <summary>
        /// Same layout as the holder above, but with a single Bezier shape pair.
        /// </summary>
        internal static class CacheForFastTrackFeeCarouselCanvas
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }

        /// <summary>
        /// Mixes oval and Bezier shape pairs; numbered names such as Oval2Rect sit beside
        /// unnumbered ones of the same kind and are separate objects.
        /// </summary>
        internal static class CacheForPaymentTypeAccount
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
            internal static RectF Oval2Rect = new RectF();
            internal static Path Oval2Path = new Path();
        }

        /// <summary>
        /// Two Bezier pairs with an oval pair between them in the field list.
        /// </summary>
        internal static class CacheForPromocodeCarousel
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF Bezier2Rect = new RectF();
            internal static Path Bezier2Path = new Path();
        }

        /// <summary>
        /// Shape numbering here starts at 4 and runs out of order, Bezier5, Bezier6, then Bezier4;
        /// the fields are independent, so their order has no effect beyond the order of static
        /// initialization.
        /// </summary>
        internal static class CacheForPreferredService
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF Bezier5Rect = new RectF();
            internal static Path Bezier5Path = new Path();
            internal static RectF Bezier6Rect = new RectF();
            internal static Path Bezier6Path = new Path();
            internal static RectF Bezier4Rect = new RectF();
            internal static Path Bezier4Path = new Path();
        }

        internal static class CacheForDownArrowCanvas
        {
            internal static Paint Paint = new Paint();
            /// <summary>
            /// This design frame is 300 wide and 130 high, a ratio of about 2.31 to 1, unlike the
            /// square frames elsewhere in the file; fitting it undistorted into a 300 by 300 area
            /// leaves 170 units of height unused.
            /// </summary>
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 130);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }

        /// <summary>
        /// Holds one oval pair and one rectangle pair, with no Bezier fields.
        /// </summary>
        internal static class CacheForDismissIcon
        {
            //Cache
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF RectangleRect = new RectF();
            internal static Path RectanglePath = new Path();
        }

        /// <summary>
        /// Has the most Bezier pairs of any holder, five, named Bezier and then Bezier2 through
        /// Bezier5, with no Bezier1.
        /// </summary>
        internal static class CacheForWorkLocation
        {
            //Cache
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
            internal static RectF Bezier2Rect = new RectF();
            internal static Path Bezier2Path = new Path();
            internal static RectF Bezier3Rect = new RectF();
            internal static Path Bezier3Path = new Path();
            internal static RectF Bezier4Rect = new RectF();
            internal static Path Bezier4Path = new Path();
            internal static RectF Bezier5Rect = new RectF();
            internal static Path Bezier5Path = new Path();
        }

        /// <summary>
        /// Three Bezier pairs with one oval pair placed between the second and third in the field
        /// list.
        /// </summary>
        internal static class CacheForHomeLocation
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
            internal static RectF Bezier2Rect = new RectF();
            internal static Path Bezier2Path = new Path();
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF Bezier3Rect = new RectF();
            internal static Path Bezier3Path = new Path();
        }

        /// <summary>
        /// Numbering starts at Oval2 and Bezier3; this holder has no unnumbered field of either
        /// kind.
        /// </summary>
        internal static class CacheForFavouriteLocation
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF Oval2Rect = new RectF();
            internal static Path Oval2Path = new Path();
            internal static RectF Bezier3Rect = new RectF();
            internal static Path Bezier3Path = new Path();
        }

        /// <summary>
        /// Same single Bezier pair layout as the fast-track fee holder.
        /// </summary>
        internal static class CacheForCameraIcon
        {
            //Cache
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }

        /// <summary>
        /// Also a single Bezier pair on a square 300 by 300 frame.
        /// </summary>
        internal static class CacheForCardIcon
        {
            //Cache
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }

        /// <summary>
        /// One Bezier pair and three rectangle pairs, named Rectangle, Rectangle2 and Rectangle3.
        /// </summary>
        internal static class CacheForDeleteIcon
        {
            //Cache
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
            internal static RectF RectangleRect = new RectF();
            internal static Path RectanglePath = new Path();
            internal static RectF Rectangle2Rect = new RectF();
            internal static Path Rectangle2Path = new Path();
            internal static RectF Rectangle3Rect = new RectF();
            internal static Path Rectangle3Path = new Path();
        }

        /// <summary>
        /// Two Bezier pairs on a square frame.
        /// </summary>
        internal static class CacheForRidePin
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
            internal static RectF Bezier2Rect = new RectF();
            internal static Path Bezier2Path = new Path();
        }

        /// <summary>
        /// AspectFit is listed first, so it has the value 0 and is what default(ResizingBehavior)
        /// and any unassigned field of this type hold. The values convert to 0 through 3 in
        /// declaration order, so inserting a member ahead of others changes the numbers of those
        /// after it wherever they are stored or compared as integers.
        /// </summary>
        public enum ResizingBehavior { AspectFit, AspectFill, Stretch, Center }
    }
}
