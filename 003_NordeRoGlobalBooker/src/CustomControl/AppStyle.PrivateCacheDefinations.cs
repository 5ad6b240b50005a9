/*
 * Declares the reusable drawing objects behind the icon routines as one nested static class per
 * drawing. Each class holds a Paint, a fixed design-size OriginalFrame, a ResizedFrame, and Rect
 * and Path pairs named after its shapes. Every field is static and is set up once, before its
 * class is first used. So each Paint, RectF and Path is one object shared by all callers for the
 * life of the process, and a value an earlier use leaves in it is still there the next time.
 * Nothing here draws; the fields only matter once drawing code fills and reads them.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Widget;

namespace NordeRo.GlobalBooker.CustomControl
{
    public partial class AppStyle
    {
        #region Cached Defination

        /// <summary>
        /// The 30 by 30 OriginalFrame is the smallest design frame here. Scaled by AspectFit into a
        /// 90 by 60 target, it would get min(3, 2) = 2, a 60 by 60 box.
        /// </summary>
        internal static class CacheForCircleView
        {
            /// <summary>
            /// There is one Paint per class, not per shape, so its colour, style and other settings
            /// carry over from one shape to the next unless they are reset.
            /// </summary>
            internal static Paint Paint = new Paint(); 		
            /// <summary>
            /// The frame starts from a literal size but is a mutable RectF, so any code that calls
            /// Set on it changes the frame for every later use.
            /// </summary>
            internal static RectF OriginalFrame = new RectF(0, 0, 30, 30);
            /// <summary>
            /// Starts empty at (0,0,0,0). It has the shape of ResizingBehaviorApply's result
            /// argument, which that method fills in place instead of returning a new rectangle.
            /// </summary>
            internal static RectF ResizedFrame = new RectF();			
            /// <summary>
            /// Rects and Paths come in pairs named after one shape, here an oval. A Path keeps any
            /// contours added to it until it is reset.
            /// </summary>
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
        }

        internal static class CacheForMapAccessory
        {
            internal static Paint Paint = new Paint(); 		
            /// <summary>
            /// Uses a 300 by 300 frame. Because ImageOfMapAccessory caches its bitmap, that method
            /// draws only once per process unless the cached field is cleared.
            /// </summary>
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();			
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF EyeRect = new RectF();
            internal static Path EyePath = new Path();
        }

        /// <summary>
        /// The left and right arrows use identical but separate caches, so drawing one does not
        /// change the other's paths.
        /// </summary>
        internal static class CacheForLeftArrow
        {
            internal static Paint Paint = new Paint(); 		
            /// <summary>
            /// The 185 by 300 frame is taller than it is wide. Under AspectFit in a 100 by 100
            /// target, the scale is min(0.54, 0.33) = 0.33, giving about 62 by 100, centred
            /// horizontally.
            /// </summary>
            internal static RectF OriginalFrame = new RectF(0, 0, 185, 300);
            internal static RectF ResizedFrame = new RectF();			
            internal static RectF ArrowRect = new RectF();
            internal static Path ArrowPath = new Path();
        }

        internal static class CacheForRightArrow
        {
            internal static Paint Paint = new Paint(); 		
            internal static RectF OriginalFrame = new RectF(0, 0, 185, 300);
            internal static RectF ResizedFrame = new RectF();			
            internal static RectF ArrowRect = new RectF();
            internal static Path ArrowPath = new Path();
        }
        /// <summary>
        /// Besides its shape pair, this cache holds a TextRect, a TextPaint and a layout object for
        /// text. These are the only text-related fields in these classes.
        /// </summary>
        internal static class CacheForTrackMyTaxi
        {
            internal static Paint Paint = new Paint(); 		
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();			
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF TextRect = new RectF();
            internal static TextPaint TextTextPaint = new TextPaint();
            internal static PaintCodeStaticLayout TextStaticLayout = new PaintCodeStaticLayout();
        }
        /// <summary>
        /// Unlike every other class here, it keeps no design-size frame, only a Paint, a
        /// ResizedFrame and one Path.
        /// </summary>
        internal static class CacheForDrawTopView
        {
            internal static Paint Paint = new Paint(); 		
            internal static RectF ResizedFrame = new RectF();			
            internal static Path BezierPath = new Path();
        }
        /// <summary>
        /// Next to its single shape pair it keeps a gradient object, the only gradient field in
        /// these caches.
        /// </summary>
        internal static class CacheForUserLocation
        {
            internal static Paint Paint = new Paint(); 		
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();			
            internal static RectF UserLocationBezierRect = new RectF();
            internal static Path UserLocationBezierPath = new Path();
            internal static PaintCodeLinearGradient UserLocationBezierPathGradient = new PaintCodeLinearGradient();
        }
        internal static class CacheForFacebook
        {
            internal static Paint Paint = new Paint(); 		
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();			
            internal static RectF RectangleRect = new RectF();
            internal static Path RectanglePath = new Path();
            internal static RectF FacebookButtonfacebookLogoRect = new RectF();
            internal static Path FacebookButtonfacebookLogoPath = new Path();
        }
        internal static class CacheForOrView
        {
            internal static Paint Paint = new Paint(); 		
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();			
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF RViewRect = new RectF();
            internal static Path RViewPath = new Path();
            internal static RectF OViewRect = new RectF();
            internal static Path OViewPath = new Path();
        }
        internal static class CacheForLogIn
        {
            internal static Paint Paint = new Paint(); 		
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();			
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }
        /// <summary>
        /// Holds seven shape pairs, the most of any class after CacheForPassword: a pencil bezier,
        /// a main bezier and five numbered rectangles, each with its own RectF and Path.
        /// </summary>
        internal static class CacheForSignUp
        {
            internal static Paint Paint = new Paint(); 		
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();			
            internal static RectF PencilBezierRect = new RectF();
            internal static Path PencilBezierPath = new Path();
            internal static RectF RectangleOneRect = new RectF();
            internal static Path RectangleOnePath = new Path();
            internal static RectF MainBezierRect = new RectF();
            internal static Path MainBezierPath = new Path();
            internal static RectF RectangleTwoRect = new RectF();
            internal static Path RectangleTwoPath = new Path();
            internal static RectF RectangleThreeRect = new RectF();
            internal static Path RectangleThreePath = new Path();
            internal static RectF RectangleFourRect = new RectF();
            internal static Path RectangleFourPath = new Path();
            internal static RectF RectangleFiveRect = new RectF();
            internal static Path RectangleFivePath = new Path();
        }
        internal static class CacheForVehicleMarker
        {
            internal static Paint Paint = new Paint(); 		
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();			
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF CarBezierRect = new RectF();
            internal static Path CarBezierPath = new Path();
        }
        internal static class CacheForEmailIcon
        {
            internal static Paint Paint = new Paint(); 		
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();			
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }
        /// <summary>
        /// Holds ten Rect and Path pairs: Oval, Oval2 to Oval8, Oval9 and a bezier. The fields are
        /// not declared in numeric order, since Oval9 comes first.
        /// </summary>
        internal static class CacheForPassword
        {
            internal static Paint Paint = new Paint(); 		
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();			
            internal static RectF Oval9Rect = new RectF();
            internal static Path Oval9Path = new Path();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF Oval2Rect = new RectF();
            internal static Path Oval2Path = new Path();
            internal static RectF Oval3Rect = new RectF();
            internal static Path Oval3Path = new Path();
            internal static RectF Oval4Rect = new RectF();
            internal static Path Oval4Path = new Path();
            internal static RectF Oval5Rect = new RectF();
            internal static Path Oval5Path = new Path();
            internal static RectF Oval6Rect = new RectF();
            internal static Path Oval6Path = new Path();
            internal static RectF Oval7Rect = new RectF();
            internal static Path Oval7Path = new Path();
            internal static RectF Oval8Rect = new RectF();
            internal static Path Oval8Path = new Path();
        }
        /// <summary>
        /// CacheForUser and CacheForDriverPhotoPlaceHolder declare the same field names and frame
        /// size but are separate objects, so the two drawings never share paths.
        /// </summary>
        internal static class CacheForUser
        {
            internal static Paint Paint = new Paint(); 		
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();			
            internal static RectF OutlineViewRect = new RectF();
            internal static Path OutlineViewPath = new Path();
            internal static RectF BodyViewRect = new RectF();
            internal static Path BodyViewPath = new Path();
            internal static RectF HeadViewRect = new RectF();
            internal static Path HeadViewPath = new Path();
        }
        internal static class CacheForDriverPhotoPlaceHolder
        {
            internal static Paint Paint = new Paint(); 		
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();			
            internal static RectF OutlineViewRect = new RectF();
            internal static Path OutlineViewPath = new Path();
            internal static RectF BodyViewRect = new RectF();
            internal static Path BodyViewPath = new Path();
            internal static RectF HeadViewRect = new RectF();
            internal static Path HeadViewPath = new Path();
        }
        /// <summary>
        /// Same layout as CacheForEmailIcon and CacheForPromocode: an oval pair and a bezier pair
        /// in a 300 by 300 frame.
        /// </summary>
        internal static class CacheForContactNumber
        {
            internal static Paint Paint = new Paint(); 		
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();			
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }
        internal static class CacheForPromocode
        {
            internal static Paint Paint = new Paint(); 		
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();			
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }
        /// <summary>
        /// Like CacheForLogIn, it holds a single shape pair besides the frames.
        /// </summary>
        internal static class CacheForProfileMenuIcon
        {
            internal static Paint Paint = new Paint(); 		
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();			
            internal static RectF ProfileMenuIconShapeRect = new RectF();
            internal static Path ProfileMenuIconShapePath = new Path();
        }
        #endregion
    }
}
