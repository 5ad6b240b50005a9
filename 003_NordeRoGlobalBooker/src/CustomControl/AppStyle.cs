/*
 * Draws a fixed set of vector icons onto an Android Canvas: a filled circle, an eye badge, left
 * and right chevrons, a numbered badge, a banner, a location marker, a Facebook button and an "or"
 * badge. Most icons come in two overloads: a short one that passes a fixed design frame and
 * ResizingBehavior.AspectFit, and a full one that does the drawing. The full overloads share one
 * pattern: save the canvas, let ResizingBehaviorApply compute a frame from the icon's cached
 * original frame and the target, translate and scale the canvas into it, build each path in design
 * units, fill it with a reset Paint, then restore. Paints, rects, paths and frames all come from
 * per-icon CacheFor... holders, so each call resets and rebuilds them rather than allocating new
 * ones.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Animation;
using Android.Views.Animations;
using Android.Runtime;
using Android.Views;
using Android.Text;
using static Android.Graphics.Shader;
using AndroidX.Core.Content;

        namespace NordeRo.GlobalBooker.CustomControl
{
    public partial class AppStyle
    {
        
        /// <summary>
        /// The 30 by 30 frame matches the design units used for the oval, so this draws the circle
        /// at its native size.
        /// </summary>
        public static void DrawCircleView (Canvas canvas, int fillColor) {
            DrawCircleView (canvas, new RectF (0f, 0f, 30f, 30f), ResizingBehavior.AspectFit, fillColor);
        }

        /// <summary>
        /// Fills a 30 by 30 circle in fillColor, scaled into the frame ResizingBehaviorApply
        /// computes from targetFrame.
        /// </summary>
        public static void DrawCircleView (Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int fillColor) {
            var paint = CacheForCircleView.Paint;
        
            //// Resize to Target Frame
            canvas.Save ();
            // ResizingBehaviorApply gets resizedFrame as its last argument and the code reads it
            // straight after, so the call is expected to write the computed frame into this cached
            // RectF.
            var resizedFrame = CacheForCircleView.ResizedFrame;
            ResizingBehaviorApply (resizing, CacheForCircleView.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate (resizedFrame.Left, resizedFrame.Top);
            // Maps the 30-unit design space onto the resized frame, one axis at a time. For
            // example, if resizedFrame comes back as (10,10)-(70,70), the canvas moves by 10,10
            // and scales by 60/30 = 2, so the oval covers 60 pixels.
            canvas.Scale (resizedFrame.Width () / 30.0f, resizedFrame.Height () / 30.0f);
        
        
            //// OvalCopy Drawing
            var ovalRect = CacheForCircleView.OvalRect;
            // The oval fills the whole design square, so the circle touches every edge of the
            // resized frame.
            ovalRect.Set (0f, 0f, 30f, 30f);
            var ovalPath = CacheForCircleView.OvalPath;
            // The cached path may still hold the last call's oval; Reset empties it so the oval is
            // not added twice.
            ovalPath.Reset();
            ovalPath.AddOval (ovalRect, Path.Direction.Cw);
            // The Paint is shared through the cache; Reset clears any colour, style or shader left
            // on it before the fill is set up.
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            // fillColor is a packed ARGB int; it goes through ColorWrapper to become the Color the
            // Paint takes.
            paint.Color = (Color)(ColorWrapper)fillColor;
            canvas.DrawPath(ovalPath, paint);
            // Undoes the translate and scale so the caller's canvas matrix is as it was before
            // this call.
            canvas.Restore();
            
        }
        /// <summary>
        /// The 300 by 300 frame is the design size used by the paths in the full overload.
        /// </summary>
        public static void DrawMapAccessory (Canvas canvas) {
            DrawMapAccessory (canvas, new RectF (0f, 0f, 300f, 300f), ResizingBehavior.AspectFit);
        }

        /// <summary>
        /// Draws a filled disc with an eye shape on top, in fixed colours; there is no colour
        /// parameter.
        /// </summary>
        public static void DrawMapAccessory (Canvas canvas, RectF targetFrame, ResizingBehavior resizing) {
            var paint = CacheForMapAccessory.Paint;
        
            //// General Declarations
            int blackColor = (int)Color.Argb (255, 255, 255, 255);
            // blackColor holds opaque white (255,255,255) and globalWhite a near-black (26,24,24).
            // The disc below uses globalWhite and the eye uses blackColor, so the eye shows light
            // on a dark disc.
            int globalWhite = (int)Color.Argb (255, 26, 24, 24);
            
        
            //// Resize to Target Frame
            canvas.Save ();
            var resizedFrame = CacheForMapAccessory.ResizedFrame;
            ResizingBehaviorApply (resizing, CacheForMapAccessory.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate (resizedFrame.Left, resizedFrame.Top);
            // Scale factors are resizedFrame size over 300; e.g. a 150 by 150 resized frame gives
            // 0.5 on both axes.
            canvas.Scale (resizedFrame.Width () / 300.0f, resizedFrame.Height () / 300.0f);

            //// Oval Drawing
            var ovalRect = CacheForMapAccessory.OvalRect;
            // Leaves a 5-unit margin inside the 300 design square, so the disc is 290 units
            // across.
            ovalRect.Set (5f, 5f, 295f, 295f);
            var ovalPath = CacheForMapAccessory.OvalPath;
            ovalPath.Reset ();
            ovalPath.AddOval (ovalRect, Path.Direction.Cw);
            paint.Reset ();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle (Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)globalWhite;
            canvas.DrawPath (ovalPath, paint);

            //// Eye-View Drawing
            var eyeRect = CacheForMapAccessory.EyeRect;
            // The bounds of the eye outline below: x 54.2 to 245.8, y 95.74 to 204.26.
            eyeRect.Set (54.2f, 95.74f, 245.8f, 204.26f);
            var eyePath = CacheForMapAccessory.EyePath;
            eyePath.Reset ();
            // The eye path is built from five closed subpaths: an inner almond, the outer almond,
            // the small disc around the centre, a larger ring edge around (150,150), and a small
            // central dot. A single DrawPath fills all of them under the path's fill rule, so the
            // direction each contour is traced decides which overlaps are holes.
            eyePath.MoveTo (227.7f, 149.6f);
            
            eyePath.CubicTo (179.2f, 94.9f, 117.7f, 95.2f, 72.6f, 150.3f);
            eyePath.CubicTo (121.2f, 205.1f, 182.6f, 204.8f, 227.7f, 149.6f);

            eyePath.Close ();
            // Second subpath: the outer almond, from the left corner at (54.2,150) to the right
            // corner at (245.8,149.7) and back.
            eyePath.MoveTo (54.2f, 150.0f);
            eyePath.CubicTo (114.3f, 77.6f, 187.7f, 77.8f, 245.8f, 149.7f);
           
            eyePath.CubicTo (189.6f, 222.1f, 115.6f, 222.7f, 54.2f, 150.0f);
            eyePath.Close ();
            // Third subpath: a roughly round loop of radius about 21 around (150,150), between x
            // 129 and 170.9.
            eyePath.MoveTo (148.7f, 170.8f);
            eyePath.CubicTo (137.8f, 170.2f, 129.0f, 160.9f, 129.0f, 150.0f);
            eyePath.CubicTo (129.1f, 138.6f, 138.8f, 129.1f, 150.2f, 129.4f);
            eyePath.CubicTo (161.7f, 129.7f, 170.9f, 139.5f, 170.5f, 150.9f);
            eyePath.CubicTo (170.1f, 162.3f, 160.1f, 171.4f, 148.7f, 170.8f);
            eyePath.Close ();
            // Fourth subpath: a larger loop of radius about 36 around (150,150), between x 114.4
            // and 185.7.
            eyePath.MoveTo (150.8f, 114.4f);
            eyePath.CubicTo (131.1f, 114.0f, 114.5f, 130.1f, 114.4f, 149.8f);
            
            eyePath.CubicTo (114.3f, 168.5f, 129.3f, 184.5f, 148.1f, 185.5f);
            eyePath.CubicTo (167.7f, 186.6f, 184.9f, 170.9f, 185.7f, 151.3f);
         
            eyePath.CubicTo (186.3f, 131.7f, 170.4f, 114.9f, 150.8f, 114.4f);
            eyePath.Close ();
            // Last subpath: a circle of radius 11.6 centred on (150,150); its four curves run
            // through its top, right, bottom and left points in turn.
            eyePath.MoveTo (150.0f, 138.4f);
            eyePath.CubicTo (156.4f, 138.4f, 161.6f, 143.6f, 161.6f, 150.0f);
            eyePath.CubicTo (161.6f, 156.4f, 156.4f, 161.6f, 150.0f, 161.6f);
            eyePath.CubicTo (143.6f, 161.6f, 138.4f, 156.4f, 138.4f, 150.0f);
            eyePath.CubicTo (138.4f, 143.6f, 143.6f, 138.4f, 150.0f, 138.4f);
            eyePath.Close ();
            // The eye's fill colour is set only after the disc is drawn, because the disc and the
            // eye share the same cached Paint.
            paint.Reset ();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle (Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)blackColor;
            canvas.DrawPath (eyePath, paint);


            canvas.Restore();
        }
        public static void DrawLeftArrow (Canvas canvas, int fillColor) {
            // The default frame is 185 wide and 300 tall, the arrow's design size, not a square.
            DrawLeftArrow (canvas, new RectF (0f, 0f, 185f, 300f), ResizingBehavior.AspectFit, fillColor);
        }

        /// <summary>
        /// Draws a filled chevron pointing left, in fillColor, inside a 185 by 300 design space.
        /// </summary>
        public static void DrawLeftArrow (Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int fillColor) {
            var paint = CacheForLeftArrow.Paint;
        
            //// Resize to Target Frame
            canvas.Save ();
            var resizedFrame = CacheForLeftArrow.ResizedFrame;
            ResizingBehaviorApply (resizing, CacheForLeftArrow.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate (resizedFrame.Left, resizedFrame.Top);
            // Width and height are scaled separately. For example, if the resized frame is 37 by
            // 60, both factors are 0.2, so the 300-unit arrow draws 60 pixels tall.
            canvas.Scale (resizedFrame.Width () / 185f, resizedFrame.Height () / 300f);
        
            // Left-arrow-Path Drawing
            var arrowRect = CacheForLeftArrow.ArrowRect;
            arrowRect.Set (0f, 0f, 184.6f, 300f);
            var arrowPath = CacheForLeftArrow.ArrowPath;
            arrowPath.Reset ();
            // The outline runs from the top end (155.19,0) to the right edge, in to the inner
            // notch at (58.85,150), out to the bottom end, and on to the tip at (0,150). The
            // stroke of the chevron is about 29.4 units thick.
            arrowPath.MoveTo (155.19f, 0);
            arrowPath.LineTo (184.6f, 28.42f);
            arrowPath.LineTo (58.85f, 150.0f);
            arrowPath.LineTo (184.6f, 271.58f);
            arrowPath.LineTo (155.2f, 300);
            arrowPath.LineTo (0, 150.0f);
            // The LineTo back to the start point comes before Close, so Close adds no extra
            // segment.
            arrowPath.LineTo (155.19f, 0);
            arrowPath.Close ();
            paint.Reset ();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle (Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)fillColor;
            canvas.DrawPath (arrowPath, paint);
            canvas.Restore();
            
        }
        public static void DrawRightArrow (Canvas canvas, int fillColor) {
            DrawRightArrow (canvas, new RectF (0f, 0f, 185f, 300f), ResizingBehavior.AspectFit, fillColor);
        }

        /// <summary>
        /// Draws the mirror image of DrawLeftArrow in the same 185 by 300 design space.
        /// </summary>
        public static void DrawRightArrow (Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int fillColor) {
            var paint = CacheForRightArrow.Paint;
        
            //// Resize to Target Frame
            canvas.Save ();
            var resizedFrame = CacheForRightArrow.ResizedFrame;
            ResizingBehaviorApply (resizing, CacheForRightArrow.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate (resizedFrame.Left, resizedFrame.Top);
            canvas.Scale (resizedFrame.Width () / 185f, resizedFrame.Height () / 300f);
        
            // RigthArrow-Path Drawing
            var arrowRect = CacheForRightArrow.ArrowRect;
            arrowRect.Set (0f, 0f, 184.6f, 300f);
            var arrowPath = CacheForRightArrow.ArrowPath;
            arrowPath.Reset ();
            // Each x is 184.6 minus the left arrow's x with the same y; e.g. the notch 58.85
            // becomes 184.6 - 58.85 = 125.75 and the top end 155.19 becomes 29.41.
            arrowPath.MoveTo (29.41f, 0f);
            arrowPath.LineTo (0, 28.42f);
            arrowPath.LineTo (125.75f, 150.0f);
            arrowPath.LineTo (0, 271.58f);
            arrowPath.LineTo (29.4f, 300.0f);
            arrowPath.LineTo (184.6f, 150.0f);
            arrowPath.LineTo (29.41f, 0f);
            arrowPath.Close ();
            paint.Reset ();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle (Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)fillColor;
            canvas.DrawPath (arrowPath, paint);
            canvas.Restore ();
            
        }
        /// <summary>
        /// Forwards to the full overload with the 300 by 300 design frame; the Context argument is
        /// not passed on.
        /// </summary>
        public static void DrawTrackMyTaxi (Canvas canvas, Context context, int fillColor, string trackingCount) {
            DrawTrackMyTaxi (canvas, new RectF (0f, 0f, 300f, 300f), ResizingBehavior.AspectFit, fillColor, trackingCount);
        }

        /// <summary>
        /// Draws a disc in fillColor and centres the trackingCount string on it.
        /// </summary>
        public static void DrawTrackMyTaxi (Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int fillColor, string trackingCount) {
            var paint = CacheForTrackMyTaxi.Paint;
        
            //// Resize to Target Frame
            canvas.Save ();
            var resizedFrame = CacheForTrackMyTaxi.ResizedFrame;
            ResizingBehaviorApply (resizing, CacheForTrackMyTaxi.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate (resizedFrame.Left, resizedFrame.Top);
            canvas.Scale (resizedFrame.Width () / 300.0f, resizedFrame.Height () / 300.0f);
        
            //// Oval Drawing
            var ovalRect = CacheForTrackMyTaxi.OvalRect;
            // Same 290-unit disc with a 5-unit margin as in the map accessory.
            ovalRect.Set (5f, 5f, 295f, 295f);
            var ovalPath = CacheForTrackMyTaxi.OvalPath;
            ovalPath.Reset ();
            ovalPath.AddOval (ovalRect, Path.Direction.Cw);
            paint.Reset ();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle (Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)fillColor;
            canvas.DrawPath (ovalPath, paint);

            //// Text Drawing
            var textRect = CacheForTrackMyTaxi.TextRect;
            // The text box is the centre 150 by 150 of the design square, from 75 to 225 on both
            // axes.
            textRect.Set (75f, 75f, 225f, 225f);
            var textTextPaint = CacheForTrackMyTaxi.TextTextPaint;
            textTextPaint.Reset();
            textTextPaint.Flags = PaintFlags.AntiAlias;
            // The text colour comes from the splitTextColor resource, read through the application
            // context, not from a parameter.
            textTextPaint.Color = (Color)(ColorWrapper)ContextCompat.GetColor (Android.App.Application.Context, Resource.Color.splitTextColor);
            textTextPaint.SetTypeface (Typeface.Create(Typeface.Default, TypefaceStyle.Normal));
            // Text size is in design units and is scaled with the canvas; at a 0.5 frame scale it
            // draws at 75 pixels.
            textTextPaint.TextSize = 150f;
            // The cached layout is asked for a StaticLayout that lays out trackingCount at the
            // text box width, (int)150, centred horizontally.
            var textStaticLayout = CacheForTrackMyTaxi.TextStaticLayout.Get ((int) textRect.Width (), Android.Text.Layout.Alignment.AlignCenter, trackingCount, textTextPaint);

            // This inner save is paired with the Restore two steps below, so the clip and the text
            // offset are removed before the outer Restore undoes the frame scaling.
            canvas.Save ();
            // The clip cuts off any glyphs that extend past the 150-unit box, for example with a
            // long count.
            canvas.ClipRect (textRect);
            // Centres the layout vertically in the box: top + (150 - layoutHeight) / 2. For
            // example, a layout 176 units tall gives 75 + (150 - 176) / 2 = 62, so it starts above
            // the box and the clip trims it evenly.
            canvas.Translate (textRect.Left, textRect.Top + (textRect.Height () - textStaticLayout.Height) / 2.0f);
            textStaticLayout.Draw (canvas);
            canvas.Restore ();
            
            // Closes the save made before the frame scaling.
            canvas.Restore ();
            
        }


        /// <summary>
        /// Draws a banner with a downward point at its bottom centre. The canvas is left at unit
        /// scale and the path uses the target frame's pixels directly, not a cached resized frame.
        /// </summary>
        public static void DrawTopView (Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int fillColor) {
            // The resizing argument is not applied here; the path takes its coordinates straight
            // from targetFrame.
            var paint = CacheForDrawTopView.Paint;
        
            //// Resize to Target Frame
            canvas.Save ();
            canvas.Translate (0, 0);
            canvas.Scale (1f, 1f);
        
            var bezierPath = CacheForDrawTopView.BezierPath;
            bezierPath.Reset ();
            // The shape starts at the canvas origin and uses only targetFrame.Right and Bottom, so
            // it assumes a frame anchored at (0,0).
            bezierPath.MoveTo (0.0f, 0.0f);
            bezierPath.LineTo (targetFrame.Right, 0.0f);
            // The rectangular part stops 45 pixels above the bottom, and the downward point fills
            // that gap. For example, with Right 400 and Bottom 200, the body ends at y 155 and the
            // point's base runs from x 160 to 240.
            bezierPath.LineTo (targetFrame.Right, targetFrame.Bottom - 45f);
            bezierPath.LineTo (targetFrame.Right/2 + 40f, targetFrame.Bottom - 45f);
            // The tip sits at half of Right and at the full Bottom; in the example above that is
            // (200,200).
            bezierPath.LineTo (targetFrame.Right/2, targetFrame.Bottom);
            bezierPath.LineTo (targetFrame.Right/2 - 40f, targetFrame.Bottom - 45f);
            bezierPath.LineTo (0.0f, targetFrame.Bottom  - 45f);
            bezierPath.Close ();
            paint.Reset ();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle (Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)fillColor;
            canvas.DrawPath (bezierPath, paint);
            canvas.Restore ();
        }


        /// <summary>
        /// userLocationOuterFillColor is a gradient, not a single colour; it becomes the fill
        /// shader.
        /// </summary>
        public static void DrawUserLocation (Canvas canvas, PaintCodeGradient userLocationOuterFillColor) {
            DrawUserLocation (canvas, new RectF (0f, 0f, 300f, 300f), ResizingBehavior.AspectFit, userLocationOuterFillColor);
        }

        /// <summary>
        /// Draws a marker outline filled with a vertical gradient built from
        /// userLocationOuterFillColor.
        /// </summary>
        public static void DrawUserLocation (Canvas canvas, RectF targetFrame, ResizingBehavior resizing, PaintCodeGradient userLocationOuterFillColor) {
            var paint = CacheForUserLocation.Paint;
        
            //// Resize to Target Frame
            canvas.Save ();
            var resizedFrame = CacheForUserLocation.ResizedFrame;
            ResizingBehaviorApply (resizing, CacheForUserLocation.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate (resizedFrame.Left, resizedFrame.Top);
            canvas.Scale (resizedFrame.Width () / 300.0f, resizedFrame.Height () / 300.0f);

            //// UserLocation_Bezier-Path Drawing
            var userLocationBezierRect = CacheForUserLocation.UserLocationBezierRect;
            // The bounds used for this shape: x 12.51 to 286.75, y 4.64 to 295.62. The gradient
            // endpoints below use its top and bottom.
            userLocationBezierRect.Set (12.51f, 4.64f, 286.75f, 295.62f);
            var userLocationBezierPath = CacheForUserLocation.UserLocationBezierPath;
            userLocationBezierPath.Reset ();
            
            userLocationBezierPath.MoveTo (12.51f, 139.82f);
            userLocationBezierPath.CubicTo (12.51f, 202.82f, 56.23f, 255.72f, 115.38f, 270.72f);
            userLocationBezierPath.LineTo (115.38f, 270.72f);
          
            userLocationBezierPath.CubicTo (114.89f, 270.4f, 114.41f, 270.01f, 113.93f, 269.51f);
            userLocationBezierPath.LineTo (113.93f, 269.51f);

            userLocationBezierPath.CubicTo (109.21f, 264.57f, 107.96f, 261.5f, 107.99f, 261.07f);
            userLocationBezierPath.LineTo (107.99f, 261.07f);
            userLocationBezierPath.LineTo (110.41f, 171.03f);
            userLocationBezierPath.LineTo (92.03f, 204.63f);

            userLocationBezierPath.CubicTo (89.62f, 208.75f, 83.15f, 215.58f, 75.8f, 212.34f);
            userLocationBezierPath.LineTo (75.8f, 212.34f);
           
            userLocationBezierPath.CubicTo (68.35f, 209.05f, 69.09f, 201.48f, 70.51f, 197.94f);
            userLocationBezierPath.LineTo (70.51f, 197.94f);

            userLocationBezierPath.CubicTo (73.97f, 190.88f, 104f, 129.88f, 108.76f, 124.95f);
            userLocationBezierPath.LineTo (108.76f, 124.95f);
            userLocationBezierPath.CubicTo (113.06f, 120.51f, 125.97f, 118.45f, 139.63f, 116.26f);
            userLocationBezierPath.LineTo (139.63f, 116.26f);
        
            userLocationBezierPath.CubicTo (149.06f, 114.76f, 158.81f, 113.2f, 162.12f, 111.08f);
            userLocationBezierPath.LineTo (162.12f, 111.08f);
         
            userLocationBezierPath.CubicTo (170.03f, 106.03f, 199.56f, 76.42f, 199.86f, 76.12f);
            userLocationBezierPath.LineTo (199.86f, 76.12f);
          
            userLocationBezierPath.CubicTo (200.23f, 75.6f, 212.73f, 59.22f, 223.04f, 58.66f);
            userLocationBezierPath.LineTo (223.04f, 58.66f);
           
            userLocationBezierPath.CubicTo (225.87f, 58.51f, 228.26f, 59.47f, 230.21f, 61.52f);
            userLocationBezierPath.LineTo (230.21f, 61.52f);
          
            userLocationBezierPath.CubicTo (235.68f, 67.3f, 232.34f, 74.02f, 225.64f, 82.34f);
            userLocationBezierPath.LineTo (225.64f, 82.34f);

            userLocationBezierPath.CubicTo (219f, 90.59f, 182.21f, 125.01f, 177.05f, 129.82f);
            userLocationBezierPath.LineTo (177.05f, 129.82f);
            userLocationBezierPath.LineTo (176.19f, 198.26f);
          
            userLocationBezierPath.CubicTo (177.76f, 202.12f, 191.05f, 234.83f, 192.73f, 240.69f);
            userLocationBezierPath.LineTo (192.73f, 240.69f);
           
            userLocationBezierPath.CubicTo (194.43f, 246.6f, 195.72f, 263.32f, 191.41f, 267.6f);
            userLocationBezierPath.LineTo (191.41f, 267.6f);
           
            userLocationBezierPath.CubicTo (190.8f, 268.21f, 190.07f, 268.75f, 189.26f, 269.22f);
            userLocationBezierPath.LineTo (189.26f, 269.22f);
          
            userLocationBezierPath.CubicTo (245.66f, 252.46f, 286.75f, 200.89f, 286.75f, 139.82f);
            userLocationBezierPath.LineTo (286.75f, 139.82f);
          
            userLocationBezierPath.CubicTo (286.75f, 65.16f, 225.36f, 4.64f, 149.63f, 4.64f);
            userLocationBezierPath.LineTo (149.63f, 4.64f);
           
            userLocationBezierPath.CubicTo (73.9f, 4.64f, 12.51f, 65.16f, 12.51f, 139.82f);
            userLocationBezierPath.Close ();
            // Second subpath: a closed loop around roughly (134.8,76), between x 99.3 and 170.3
            // and y 43.7 and 109.
            userLocationBezierPath.MoveTo (110.85f, 100.66f);
            userLocationBezierPath.CubicTo (103.82f, 94.8f, 99.72f, 86.75f, 99.3f, 77.99f);
            userLocationBezierPath.LineTo (99.3f, 77.99f);
          
            userLocationBezierPath.CubicTo (98.45f, 59.98f, 113.68f, 44.57f, 133.25f, 43.66f);
            userLocationBezierPath.LineTo (133.25f, 43.66f);
         
            userLocationBezierPath.CubicTo (142.69f, 43.21f, 151.76f, 46.18f, 158.75f, 52.0f);
            userLocationBezierPath.LineTo (158.75f, 52.0f);

            userLocationBezierPath.CubicTo (165.78f, 57.86f, 169.88f, 65.91f, 170.29f, 74.67f);
            userLocationBezierPath.LineTo (170.29f, 74.67f);
          
            userLocationBezierPath.CubicTo (171.15f, 92.68f, 155.92f, 108.09f, 136.35f, 109.01f);
            userLocationBezierPath.LineTo (136.35f, 109.01f);
         
            userLocationBezierPath.CubicTo (135.73f, 109.04f, 135.12f, 109.05f, 134.5f, 109.05f);
            userLocationBezierPath.LineTo (134.5f, 109.05f);
           
            userLocationBezierPath.CubicTo (125.72f, 109.05f, 117.38f, 106.1f, 110.85f, 100.66f);
            userLocationBezierPath.Close ();
            // Third subpath: the lower part. It reaches down to (149.92,295.62), which is the
            // lowest point of the whole shape and the bottom of the rect above.
            userLocationBezierPath.MoveTo (131.52f, 209.88f);
            userLocationBezierPath.CubicTo (131.19f, 217.53f, 129.84f, 249.16f, 129.84f, 255.94f);
            userLocationBezierPath.LineTo (129.84f, 255.94f);
          
            userLocationBezierPath.CubicTo (129.84f, 263.89f, 131.11f, 271.73f, 119.78f, 271.75f);
            userLocationBezierPath.LineTo (119.78f, 271.75f);
          
            userLocationBezierPath.CubicTo (122.21f, 272.28f, 124.66f, 272.76f, 127.14f, 273.16f);
            userLocationBezierPath.LineTo (127.14f, 273.16f);
            userLocationBezierPath.LineTo (149.92f, 295.62f);
            userLocationBezierPath.LineTo (172.82f, 273.04f);
         
            userLocationBezierPath.CubicTo (175.76f, 272.55f, 178.66f, 271.96f, 181.53f, 271.29f);
            userLocationBezierPath.LineTo (181.53f, 271.29f);

            userLocationBezierPath.CubicTo (181.09f, 271.28f, 180.65f, 271.26f, 180.22f, 271.21f);
            userLocationBezierPath.LineTo (180.22f, 271.21f);
           
            userLocationBezierPath.CubicTo (177.53f, 270.88f, 175.42f, 269.64f, 174.25f, 267.7f);
            userLocationBezierPath.LineTo (174.25f, 267.7f);
          
            userLocationBezierPath.CubicTo (172.38f, 264.61f, 171.77f, 258.95f, 171.17f, 253.48f);
            userLocationBezierPath.LineTo (171.17f, 253.48f);
           
            userLocationBezierPath.CubicTo (170.86f, 250.59f, 170.56f, 247.85f, 170.11f, 245.91f);
            userLocationBezierPath.LineTo (170.11f, 245.91f);
          
            userLocationBezierPath.CubicTo (169.13f, 241.7f, 160.02f, 221.08f, 154.95f, 209.88f);
            userLocationBezierPath.LineTo (154.95f, 209.88f);
            userLocationBezierPath.LineTo (131.52f, 209.88f);
            userLocationBezierPath.Close ();
            // The Paint is reset before the shader is set, so no colour or shader from an earlier
            // draw stays on the shared Paint.
            paint.Reset ();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle (Paint.Style.Fill);
            // The gradient runs straight up along x 149.63, from the shape's bottom (295.62) to
            // its top (4.64). These are design units, so the canvas scaling maps the gradient
            // along with the path.
            paint.SetShader (CacheForUserLocation.UserLocationBezierPathGradient.Get (userLocationOuterFillColor, 149.63f, 295.62f, 149.63f, 4.64f));
            canvas.DrawPath (userLocationBezierPath, paint);

            canvas.Restore ();
            
        }
        public static void DrawFacebook (Canvas canvas, int facebookIconTextColor, int facebookButtonColor) {
            DrawFacebook (canvas, new RectF (0f, 0f, 300f, 300f), ResizingBehavior.AspectFit, facebookIconTextColor, facebookButtonColor);
        }

        /// <summary>
        /// Draws a rounded square in facebookButtonColor and a logo on it in facebookIconTextColor.
        /// </summary>
        public static void DrawFacebook (Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int facebookIconTextColor, int facebookButtonColor) {
            var paint = CacheForFacebook.Paint;
        
            //// Resize to Target Frame
            canvas.Save ();
            var resizedFrame = CacheForFacebook.ResizedFrame;
            ResizingBehaviorApply (resizing, CacheForFacebook.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate (resizedFrame.Left, resizedFrame.Top);
            canvas.Scale (resizedFrame.Width () / 300.0f, resizedFrame.Height () / 300.0f);

            //// FacebookButton Drawing
            var rectangleRect = CacheForFacebook.RectangleRect;
            // The button is 250 by 250 design units, inset 25 on each side of the 300 square.
            rectangleRect.Set (25f, 25f, 275f, 275f);
            var rectanglePath = CacheForFacebook.RectanglePath;
            rectanglePath.Reset ();
            // Corner radius 10 on both axes, in design units, so it scales with the frame.
            rectanglePath.AddRoundRect (rectangleRect, 10.0f, 10.0f, Path.Direction.Cw);
            paint.Reset ();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle (Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)facebookButtonColor;
            canvas.DrawPath (rectanglePath, paint);

            //// Facebook logo Drawing
            var facebookButtonfacebookLogoRect = CacheForFacebook.FacebookButtonfacebookLogoRect;
            facebookButtonfacebookLogoRect.Set (93.32f, 65.06f, 206.83f, 275.06f);
            var facebookButtonfacebookLogoPath = CacheForFacebook.FacebookButtonfacebookLogoPath;
            facebookButtonfacebookLogoPath.Reset ();
            // The logo outline starts at the bottom-left of its stem, at (124.54,275.06), just
            // under the button's bottom edge at 275.
            facebookButtonfacebookLogoPath.MoveTo (124.54f, 275.06f);
            facebookButtonfacebookLogoPath.LineTo (124.54f, 178.57f);
            facebookButtonfacebookLogoPath.LineTo (93.32f, 178.57f);
            facebookButtonfacebookLogoPath.LineTo (93.32f, 136.01f);
            facebookButtonfacebookLogoPath.LineTo (124.54f, 136.01f);
            facebookButtonfacebookLogoPath.LineTo (124.54f, 119.42f);
            // The curve rounds the top-left of the stem up to the top bar at y 65.06.
            facebookButtonfacebookLogoPath.CubicTo (124.54f, 90.82f, 146.01f, 65.06f, 172.43f, 65.06f);
            facebookButtonfacebookLogoPath.LineTo (206.83f, 65.06f);
            facebookButtonfacebookLogoPath.LineTo (206.83f, 107.63f);
            facebookButtonfacebookLogoPath.LineTo (172.43f, 107.63f);
            facebookButtonfacebookLogoPath.CubicTo (168.66f, 107.63f, 164.27f, 112.2f, 164.27f, 119.05f);
            facebookButtonfacebookLogoPath.LineTo (164.27f, 136.01f);
            facebookButtonfacebookLogoPath.LineTo (206.83f, 136.01f);
            facebookButtonfacebookLogoPath.LineTo (206.83f, 178.57f);
            facebookButtonfacebookLogoPath.LineTo (164.27f, 178.57f);
            // The outline ends without Close. A fill still joins the open end back to the start,
            // so the last edge runs along the bottom between x 164.27 and 124.54.
            facebookButtonfacebookLogoPath.LineTo (164.27f, 275.06f);
            paint.Reset ();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle (Paint.Style.Fill);
            // The logo is drawn after the button, so it paints over it.
            paint.Color = (Color)(ColorWrapper)facebookIconTextColor;
            canvas.DrawPath (facebookButtonfacebookLogoPath, paint);

            canvas.Restore ();
        }
     
        public static void DrawOrView (Canvas canvas, int fillColor, int textColor) {
            DrawOrView (canvas, new RectF (0f, 0f, 300f, 300f), ResizingBehavior.AspectFit, fillColor, textColor);
        }

        /// <summary>
        /// Draws a disc in fillColor with the letters o and r on it in textColor.
        /// </summary>
        public static void DrawOrView (Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int fillColor, int textColor) {
            var paint = CacheForOrView.Paint;
        
            //// Resize to Target Frame
            canvas.Save ();
            var resizedFrame = CacheForOrView.ResizedFrame;
            ResizingBehaviorApply (resizing, CacheForOrView.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate (resizedFrame.Left, resizedFrame.Top);
            canvas.Scale (resizedFrame.Width () / 300.0f, resizedFrame.Height () / 300.0f);

            //// OrView Drawing

            var ovalRect = CacheForOrView.OvalRect;
            // The disc has a 25-unit margin, a 250-unit diameter, and is centred at (150,150).
            ovalRect.Set(25f, 25f, 275f, 275f);
            var ovalPath = CacheForOrView.OvalPath;
            ovalPath.Reset();
            ovalPath.AddOval(ovalRect, Path.Direction.Cw);

            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)fillColor;
            canvas.DrawPath(ovalPath, paint);

            //// rView-View Drawing
            var rViewRect = CacheForOrView.RViewRect;
            // Bounds of the r glyph: x 171.37 to 243.58, y 91.54 to 195.79.
            rViewRect.Set (171.37f, 91.54f, 243.58f, 195.79f);
            var rViewPath = CacheForOrView.RViewPath;
            rViewPath.Reset ();
            // The outer r contour starts at the foot of the stem, runs around the rounded bottom
            // to the inner edge of the stem, and goes out along the leg to (225.97,189.49). It
            // then comes back up to the bowl and the top at y 91.54.
            rViewPath.MoveTo (171.37f, 186.64f);
            
            rViewPath.CubicTo (171.37f, 191.74f, 174.37f, 195.79f, 180.37f, 195.79f);
           
            rViewPath.CubicTo (186.22f, 195.79f, 189.37f, 191.74f, 189.37f, 186.64f);
            rViewPath.LineTo (189.37f, 154.09f);

            rViewPath.CubicTo (192.37f, 154.54f, 195.67f, 154.69f, 198.22f, 154.69f);
            rViewPath.CubicTo (200.32f, 154.69f, 202.72f, 154.69f, 204.67f, 154.39f);
            rViewPath.LineTo (225.97f, 189.49f);

            rViewPath.CubicTo (228.97f, 194.44f, 233.92f, 197.74f, 239.62f, 194.44f);
            rViewPath.CubicTo (244.42f, 191.59f, 244.72f, 185.44f, 241.27f, 180.04f);
            rViewPath.LineTo (222.22f, 151.09f);
         
            rViewPath.CubicTo (233.62f, 147.19f, 241.12f, 137.29f, 241.12f, 122.74f);
            rViewPath.CubicTo (241.12f, 99.34f, 224.32f, 91.54f, 202.27f, 91.54f);
            rViewPath.CubicTo (192.82f, 91.54f, 184.57f, 92.44f, 179.77f, 93.49f);
            rViewPath.CubicTo (174.67f, 94.54f, 171.37f, 97.39f, 171.37f, 103.84f);
            rViewPath.LineTo (171.37f, 186.64f);
            rViewPath.Close ();
            // Second r contour: the inside of the bowl, from y 107.59 to 141.19. It is filled in
            // the same DrawPath, where the fill rule makes it the bowl's opening.
            rViewPath.MoveTo (199.57f, 141.19f);
            rViewPath.CubicTo (196.72f, 141.19f, 192.82f, 141.04f, 189.37f, 140.59f);
            rViewPath.LineTo (189.37f, 108.49f);
            
            rViewPath.CubicTo (193.12f, 108.04f, 196.57f, 107.59f, 200.77f, 107.59f);
            rViewPath.CubicTo (213.82f, 107.59f, 222.22f, 111.94f, 222.22f, 123.79f);
            rViewPath.CubicTo (222.22f, 136.24f, 214.72f, 141.19f, 199.57f, 141.19f);
            rViewPath.Close ();
            paint.Reset ();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle (Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)textColor;
            canvas.DrawPath (rViewPath, paint);

            //// O-View Drawing
            var oViewRect = CacheForOrView.OViewRect;
            // Bounds of the o glyph: x 54.83 to 153.38, y 90.79 to 197.29, centred near
            // (104.03,144.04).
            oViewRect.Set (54.83f, 90.79f, 153.38f, 197.29f);
            var oViewPath = CacheForOrView.OViewPath;
            oViewPath.Reset ();
            oViewPath.MoveTo (54.83f, 144.04f);
            
            oViewPath.CubicTo (54.83f, 173.89f, 71.48f, 197.29f, 104.03f, 197.29f);
       
            oViewPath.CubicTo (136.58f, 197.29f, 153.38f, 173.89f, 153.38f, 144.04f);
            oViewPath.CubicTo (153.38f, 114.34f, 136.58f, 90.79f, 104.03f, 90.79f);
            
            oViewPath.CubicTo (71.48f, 90.79f, 54.83f, 114.34f, 54.83f, 144.04f);
            oViewPath.Close ();
            oViewPath.MoveTo (73.73f, 144.04f);
            oViewPath.CubicTo (73.73f, 123.34f, 83.78f, 106.84f, 104.03f, 106.84f);
            oViewPath.CubicTo (124.43f, 106.84f, 134.48f, 123.34f, 134.48f, 144.04f);
            oViewPath.CubicTo (134.48f, 164.89f, 124.43f, 181.24f, 104.03f, 181.24f);
            oViewPath.CubicTo (83.78f, 181.24f, 73.73f, 164.89f, 73.73f, 144.04f);
            oViewPath.Close ();
            paint.Reset ();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle (Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)textColor;
            // The r and the o share textColor; this sets it again because it is applied to the
            // shared Paint after a Reset.
            canvas.DrawPath (oViewPath, paint);

            canvas.Restore ();
        }
       
        /// <summary>
        /// Forwards to the full DrawLogIn overload with a 300 by 300 frame and AspectFit, the same
        /// default pattern as the other icons.
        /// </summary>
        public static void DrawLogIn(Canvas canvas, int fillColor) {
            DrawLogIn(canvas, new RectF(0f, 0f, 300f, 300f), ResizingBehavior.AspectFit, fillColor);
        }
    }
}
