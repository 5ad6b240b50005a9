/*
 * Draws a set of round profile-screen icons onto an Android Canvas from fixed vector coordinates
 * laid out in a 300 by 300 artwork space. Each full drawing method maps that space onto the
 * caller's target frame with ResizingBehaviorApply plus a translate and scale. It then rebuilds
 * each shape into a cached RectF and Path and fills it with one cached Paint, so no geometry
 * objects are created per draw. The short overloads pass a fresh 300 by 300 frame with AspectFit.
 * Every call overwrites the same static cache objects for its icon, and the canvas state is saved
 * on entry and restored on exit.
 */
using Android.Graphics;
using NordeRo.GlobalBooker.Utils;
using System;
using Android.Util;
using NordeRo.GlobalBooker.Resources.CustomStyling.CacheStyle;

namespace NordeRo.GlobalBooker.CustomControl
{
    public partial class AppStyle
    {
        /// <summary>
        /// Fills a disc with fillColor and then fills a curved wedge shape and eight small dots
        /// over it with innerFillColor, all in 300-unit artwork coordinates.
        /// </summary>
        public static void DrawPassword(Canvas canvas, RectF targetFrame, AppStyle.ResizingBehavior resizing, int fillColor, int innerFillColor)

        {
            // One Paint object is shared by every shape of this icon and is reset before each
            // shape, so nothing carries over from the previous shape or the previous call.
            Paint dirtyPaint = AppStyle.CacheForPassword.Paint;

            // Paired with the Restore at the end, so the translate and scale below never leak into
            // the caller's later drawing.
            canvas.Save();

            RectF drawingRect = AppStyle.CacheForPassword.ResizedFrame;
            // drawingRect is the cached ResizedFrame; it is handed to ResizingBehaviorApply with
            // the icon's original frame and the caller's target, and its bounds are then read to
            // place and size the artwork.
            ResizingBehaviorApply(resizing, AppStyle.CacheForPassword.OriginalFrame, targetFrame, drawingRect);

            // Translating before scaling means the offset is in the canvas's own pixels, and only
            // the shape coordinates drawn afterwards are multiplied by the scale.
            canvas.Translate(drawingRect.Left , drawingRect.Top);
            // The artwork is authored 300 units wide and high, so a 60 by 60 drawingRect gives a
            // scale of 0.2 and the disc's 25 to 275 span lands at 5 to 55 inside that rect.
            canvas.Scale(drawingRect.Width() / 300f, drawingRect.Height() / 300f);

            RectF newDrawingRect = AppStyle.CacheForPassword.Oval9Rect;
            // The background disc is inset 25 units on every side, giving radius 125 about the
            // centre point (150, 150).
            newDrawingRect.Set(25, 25, 275, 275);

            Path dirty = AppStyle.CacheForPassword.Oval9Path;

            // The cached path still holds the last call's oval, so it must be cleared before
            // AddOval or the shapes would pile up.
            dirty.Reset();
            dirty.AddOval(newDrawingRect, Path.Direction.Cw);

            // Reset also clears the flags, which is why anti-aliasing is switched back on straight
            // after every Reset in this file.
            dirtyPaint.Reset();
            dirtyPaint.Flags = PaintFlags.AntiAlias;

            // Oval 9 Drawing

            
            
            dirtyPaint.SetStyle(Paint.Style.Fill);
            

            // The colour arrives as a packed int and is converted through ColorWrapper into an
            // Android Color before it is assigned to the paint.
            dirtyPaint.Color = (Color)(ColorWrapper)fillColor;
          


            canvas.DrawPath(dirty, dirtyPaint);

            //// Bezier Drawing
            RectF bezierRect = AppStyle.CacheForPassword.BezierRect;
            bezierRect.Set(114.85f, 60.48f, 239.52f, 185.54f);

            Path bezierPath = AppStyle.CacheForPassword.BezierPath;

            bezierPath.Reset();
            // The closed outline starts at (239.52, 152.56) and arcs up to (147.45, 60.48). It
            // drops straight down to (147.45, 112.73), curves round the left and bottom through
            // (114.85, 149.03) and (151.35, 185.54) to (187.69, 152.56), then runs straight back
            // to the start.
            bezierPath.MoveTo(239.52f, 152.56f);
            bezierPath.CubicTo(239.52f, 101.71f, 198.31f, 60.48f, 147.45f, 60.48f);
            bezierPath.LineTo(147.45f, 112.73f);
            bezierPath.CubicTo(129.12f, 114.68f, 114.85f, 130.18f, 114.85f, 149.03f);
            bezierPath.CubicTo(114.85f, 169.2f, 131.19f, 185.54f, 151.35f, 185.54f);
            bezierPath.CubicTo(170.33f, 185.54f, 185.92f, 171.07f, 187.69f, 152.56f);
            bezierPath.LineTo(239.52f, 152.56f);
            bezierPath.Close();

            // Reset again before the wedge, even though the style and anti-aliasing repeat, so
            // that the shared paint's state always comes only from the lines that follow.
            dirtyPaint.Reset();
            dirtyPaint.Flags = PaintFlags.AntiAlias;

            // Bezier Drawing

           
            dirtyPaint.SetStyle(Paint.Style.Fill);
           

            dirtyPaint.Color = (Color)(ColorWrapper)innerFillColor;
           

            canvas.DrawPath(bezierPath, dirtyPaint);

            //// Oval Drawing
            RectF ovalRect = AppStyle.CacheForPassword.OvalRect;
            // First of eight dots, each 20.1 units wide. Their centres run from about (111, 78.7)
            // round the left side and bottom to about (221.4, 189), an arc roughly 80 units from
            // the wedge's corner.
            ovalRect.Set(100.9f, 68.6f, 121, 88.7f);

            Path ovalPath = AppStyle.CacheForPassword.OvalPath;
            ovalPath.Reset();
            ovalPath.AddOval(ovalRect, Path.Direction.Cw);

            dirtyPaint.Reset();
            dirtyPaint.Flags = PaintFlags.AntiAlias;

            // Oval Drawing

 
            dirtyPaint.SetStyle(Paint.Style.Fill);
            

            dirtyPaint.Color = (Color)(ColorWrapper)innerFillColor;
          

            canvas.DrawPath(ovalPath, dirtyPaint);


            //// Oval 2 Drawing
            RectF oval2Rect = AppStyle.CacheForPassword.Oval2Rect;
            // The rectangles and paths for each dot come from separate cache fields, so each dot's
            // geometry is rebuilt independently on every call.
            oval2Rect.Set(71.3f, 98.2f, 91.4f, 118.3f); ;

            Path oval2Path = AppStyle.CacheForPassword.Oval2Path;
            oval2Path.Reset();
            oval2Path.AddOval(oval2Rect, Path.Direction.Cw);

            dirtyPaint.Reset();
            dirtyPaint.Flags = PaintFlags.AntiAlias;
            // Oval 2 Drawing
         
            dirtyPaint.SetStyle(Paint.Style.Fill);
            

            dirtyPaint.Color = (Color)(ColorWrapper)innerFillColor;
          

            canvas.DrawPath(oval2Path, dirtyPaint);

            //// Oval 3 Drawing
            RectF oval3Rect = AppStyle.CacheForPassword.Oval3Rect;
            oval3Rect.Set(60.45f, 138.6f, 80.55f, 158.7f);

            Path oval3Path = AppStyle.CacheForPassword.Oval3Path; ;
            oval3Path.Reset();
            oval3Path.AddOval(oval3Rect, Path.Direction.Cw);

            dirtyPaint.Reset();
            dirtyPaint.Flags = PaintFlags.AntiAlias;
            // Oval 3 Drawing

          
            dirtyPaint.SetStyle(Paint.Style.Fill);
           

            dirtyPaint.Color = (Color)(ColorWrapper)innerFillColor;
           

            canvas.DrawPath(oval3Path, dirtyPaint);


            //// Oval 4 Drawing

            RectF oval4Rect = AppStyle.CacheForPassword.Oval4Rect;
            // This dot and the next three sit below the wedge; ovals 4 and 8 share the same y
            // range of 179 to 199.1, so they mirror each other across x ≈ 151.
            oval4Rect.Set(70.5f, 179f, 90.6f, 199.1f);

            Path oval4Path = AppStyle.CacheForPassword.Oval4Path;
            oval4Path.Reset();
            oval4Path.AddOval(oval4Rect, Path.Direction.Cw);

            dirtyPaint.Reset();
            dirtyPaint.Flags = PaintFlags.AntiAlias;

            // Oval 4 Drawing

          
            dirtyPaint.SetStyle(Paint.Style.Fill);
           

            dirtyPaint.Color = (Color)(ColorWrapper)innerFillColor;
          

            canvas.DrawPath(oval4Path, dirtyPaint);


            //// Oval 5 Drawing
            RectF oval5Rect = AppStyle.CacheForPassword.Oval5Rect;
            oval5Rect.Set(100.9f, 208.6f, 121f, 228.7f);

            Path oval5Path = AppStyle.CacheForPassword.Oval5Path;
            oval5Path.Reset();
            oval5Path.AddOval(oval5Rect, Path.Direction.Cw);

            dirtyPaint.Reset();
            dirtyPaint.Flags = PaintFlags.AntiAlias;

            // Oval 5 Drawing

        
            dirtyPaint.SetStyle(Paint.Style.Fill);
        

            dirtyPaint.Color = (Color)(ColorWrapper)innerFillColor;
           

            canvas.DrawPath(oval5Path, dirtyPaint);


            //// Oval 6 Drawing
            RectF oval6Rect = AppStyle.CacheForPassword.Oval6Rect;
            oval6Rect.Set(141.3f, 219.45f, 161.4f, 239.55f);

            Path oval6Path = AppStyle.CacheForPassword.Oval6Path;
            oval6Path.Reset();
            oval6Path.AddOval(oval6Rect, Path.Direction.Cw);

            dirtyPaint.Reset();
            dirtyPaint.Flags = PaintFlags.AntiAlias;

            // Oval 6 Drawing

          
            dirtyPaint.SetStyle(Paint.Style.Fill);
           

            dirtyPaint.Color = (Color)(ColorWrapper)innerFillColor;
            

            canvas.DrawPath(oval6Path, dirtyPaint);


            //// Oval 7 Drawing

            RectF oval7Rect = AppStyle.CacheForPassword.Oval7Rect;
            oval7Rect.Set(181.7f, 208.6f, 201.8f, 228.7f);

            Path oval7Path = AppStyle.CacheForPassword.Oval7Path;
            oval7Path.Reset();
            oval7Path.AddOval(oval7Rect, Path.Direction.Cw);

            dirtyPaint.Reset();
            dirtyPaint.Flags = PaintFlags.AntiAlias;

            // Oval 7 Drawing

     
            dirtyPaint.SetStyle(Paint.Style.Fill);
            

            dirtyPaint.Color = (Color)(ColorWrapper)innerFillColor;
      

            canvas.DrawPath(oval7Path, dirtyPaint);


            //// Oval 8 Drawing
            RectF oval8Rect = AppStyle.CacheForPassword.Oval8Rect;
            // Last dot; after it is drawn, the Restore that follows returns the canvas to the
            // state saved at the top.
            oval8Rect.Set(211.3f, 179, 231.4f, 199.1f);

            Path oval8Path = AppStyle.CacheForPassword.Oval8Path;
            oval8Path.Reset();
            oval8Path.AddOval(oval8Rect, Path.Direction.Cw);

            dirtyPaint.Reset();
            dirtyPaint.Flags = PaintFlags.AntiAlias;

            // Oval 8 Drawing

        
            dirtyPaint.SetStyle(Paint.Style.Fill);
              

            dirtyPaint.Color = (Color)(ColorWrapper)innerFillColor;
           

            canvas.DrawPath(oval8Path, dirtyPaint);
            // Must stay after the final DrawPath, since restoring earlier would draw the remaining
            // shapes unscaled in raw canvas pixels.
            canvas.Restore();
        }
        /// <summary>
        /// Convenience form that draws into a fixed 300 by 300 frame with AspectFit and the two
        /// given colours.
        /// </summary>
        public static void DrawUser(Canvas canvas, int fillColor, int innerFillColor)
        {
            // A new RectF is created on every call here; when the resized frame also comes out 300
            // by 300, the scale below is exactly 1.
            DrawUser(canvas, new RectF(0, 0, 300, 300), AppStyle.ResizingBehavior.AspectFit, fillColor, innerFillColor);
        }
        /// <summary>
        /// Fills a disc with fillColor, then a rounded body shape and an oval head on top with
        /// innerFillColor, using the same save, map and fill steps as DrawPassword.
        /// </summary>
        public static void DrawUser(Canvas canvas, RectF targetFrame, AppStyle.ResizingBehavior resizing, int fillColor, int innerFillColor)

        {
            Paint dirtyPaint = AppStyle.CacheForUser.Paint;

            canvas.Save();

            RectF drawingRect = AppStyle.CacheForUser.ResizedFrame;
            ResizingBehaviorApply(resizing, AppStyle.CacheForUser.OriginalFrame, targetFrame, drawingRect);

            canvas.Translate(drawingRect.Left, drawingRect.Top);
            canvas.Scale(drawingRect.Width() / 300f , drawingRect.Height() / 300f);

            RectF newDrawingRect = AppStyle.CacheForUser.OutlineViewRect;
            // Same 25-unit inset disc as the other filled icons, so these icons line up when they
            // are shown side by side.
            newDrawingRect.Set(25, 25, 275, 275);

            Path dirty = AppStyle.CacheForUser.OutlineViewPath;

            dirty.Reset();
            dirty.AddOval(newDrawingRect, Path.Direction.Cw);

            dirtyPaint.Reset();
            dirtyPaint.Flags =PaintFlags.AntiAlias;

            // OutlineView Drawing

            
            dirtyPaint.SetStyle(Paint.Style.Fill);

            dirtyPaint.Color = (Color)(ColorWrapper)fillColor;

            canvas.DrawPath(dirty, dirtyPaint);

            //// BodyView Drawing
            RectF bodyViewRect = AppStyle.CacheForUser.BodyViewRect;
            // Bounds for the body, spanning x 70 to 230 and y 170.06 to 229.83 in artwork units.
            bodyViewRect.Set(70.0f,170.06f, 230.0f, 229.83f);

            Path bodyViewPath = AppStyle.CacheForUser.BodyViewPath;


            bodyViewPath.Reset();
            // The outline starts at the right shoulder, dips through (150, 189.83) along the neck
            // curve, rounds the left shoulder down to a flat base at y 229.83, and climbs the
            // right side back to the start.
            bodyViewPath.MoveTo(189.42f, 170.06f);
            bodyViewPath.CubicTo(179.42f, 182.23f, 165.46f, 189.83f, 150.0f, 189.83f);
            bodyViewPath.CubicTo(134.54f, 189.83f, 120.58f, 182.23f, 110.58f, 170.06f);
            bodyViewPath.CubicTo(87.83f, 172.29f, 70.0f, 191.51f, 70.0f, 214.83f);
            bodyViewPath.CubicTo(70.0f, 223.1f, 76.73f, 229.83f, 85.0f, 229.83f);
            bodyViewPath.LineTo(197.5f, 229.83f);
            bodyViewPath.LineTo(215.0f, 229.83f);
            bodyViewPath.CubicTo(223.27f, 229.83f, 230.0f, 223.1f, 230.0f, 214.83f);
            bodyViewPath.CubicTo(230.0f, 191.51f, 212.17f, 172.29f, 189.42f, 170.06f);
            bodyViewPath.Close();

            dirtyPaint.Reset();
            dirtyPaint.Flags = PaintFlags.AntiAlias;


            // BodyView Drawing

           
            dirtyPaint.SetStyle(Paint.Style.Fill);
           

            dirtyPaint.Color = (Color)(ColorWrapper)innerFillColor;
         

            canvas.DrawPath(bodyViewPath, dirtyPaint);

            //// HeadView Drawing

            RectF headViewRect = AppStyle.CacheForUser.HeadViewRect;
            // The head oval reaches down to y 179.85, about 9.8 units past the body's top at
            // 170.06. Because it is filled after the body in the same colour, the two shapes read
            // as one.
            headViewRect.Set(105f, 70.15f, 195f, 179.85f);

            Path headViewPath = AppStyle.CacheForUser.HeadViewPath;

            headViewPath.Reset();
            headViewPath.AddOval(headViewRect, Path.Direction.Cw);

            dirtyPaint.Reset();
            dirtyPaint.Flags =PaintFlags.AntiAlias;


            // HeadView Drawing

            
            dirtyPaint.SetStyle(Paint.Style.Fill);
            

            dirtyPaint.Color = (Color)(ColorWrapper)innerFillColor;
         

            canvas.DrawPath(headViewPath, dirtyPaint);
            // Undoes the translate and scale applied after the Save at the top of the method.
            canvas.Restore();
        }
        /// <summary>
        /// Convenience form that draws into a fixed 300 by 300 frame with AspectFit, using
        /// innerFillColor for every part.
        /// </summary>
        public static void DrawDriverPlaceHolder(Canvas canvas, int innerFillColor)
        {
            DrawDriverPlaceHolder(canvas, new RectF (0, 0, 300, 300 ), AppStyle.ResizingBehavior.AspectFit, innerFillColor);
        }
        /// <summary>
        /// Unlike the other icons, this one has no filled background disc. It strokes a thin circle
        /// outline, then fills a body and head, all in innerFillColor.
        /// </summary>
        public static void DrawDriverPlaceHolder(Canvas canvas, RectF targetFrame, AppStyle.ResizingBehavior resizing, int innerFillColor)

        {
            Paint dirtyPaint = AppStyle.CacheForDriverPhotoPlaceHolder.Paint;

            canvas.Save();

            RectF drawingRect = AppStyle.CacheForDriverPhotoPlaceHolder.ResizedFrame;
            ResizingBehaviorApply(resizing, AppStyle.CacheForDriverPhotoPlaceHolder.OriginalFrame, targetFrame, drawingRect);
            
                canvas.Translate( drawingRect.Left , drawingRect.Top );
             canvas.Scale(drawingRect.Width()  / 300F  ,  drawingRect.Height() / 300F );

                RectF newDrawingRect = AppStyle.CacheForDriverPhotoPlaceHolder.OutlineViewRect;
             // The outline oval spans the whole 0 to 300 artwork box rather than the 25-unit inset
             // disc, so half of the stroke lies on the box edge.
             newDrawingRect.Set(0, 0, 300, 300);

             Path dirty = AppStyle.CacheForDriverPhotoPlaceHolder.OutlineViewPath;

             dirty.Reset();
             dirty.AddOval(newDrawingRect, Path.Direction.Cw);




            dirtyPaint.Reset();
            dirtyPaint.Flags = PaintFlags.AntiAlias;
            // Stroke width is in artwork units and is scaled with everything else; in a 60-pixel
            // frame it becomes 0.2 pixels wide.
            dirtyPaint.StrokeWidth = 1;
            dirtyPaint.StrokeMiter = 10;


            // OutlineView Drawing

            canvas.Save();

            // The outline is drawn inside an extra Save and Restore pair nested within the
            // method's outer pair. The inner Restore closes only that pair, and the outer one is
            // closed at the end of the method.
            dirtyPaint.SetStyle(Paint.Style.Stroke);

            dirtyPaint.Color = (Color)(ColorWrapper)innerFillColor;
        

            canvas.DrawPath(dirty, dirtyPaint);

            // This returns to the translated and scaled state, so the body and head below still
            // draw in artwork coordinates.
            canvas.Restore();

                           

            RectF bodyViewRect = AppStyle.CacheForDriverPhotoPlaceHolder.BodyViewRect;
            // The body here is larger than in DrawUser, spanning x 54 to 246 and y 174.07 to
            // 245.8, and follows the same shoulder, neck and flat-base outline.
            bodyViewRect.Set(54f , 174.07f , 246f , 245.8f );

             Path bodyViewPath = AppStyle.CacheForDriverPhotoPlaceHolder.BodyViewPath;


            bodyViewPath.Reset();
            bodyViewPath.MoveTo(197.31f, 174.07f);
            bodyViewPath.CubicTo(185.31f, 188.68f, 168.55f, 197.8f, 150f, 197.8f);
           bodyViewPath.CubicTo(131.45f, 197.8f, 114.69f, 188.68f, 102.69f, 174.07f);
            bodyViewPath.CubicTo(75.4f, 176.74f, 54f, 199.81f, 54f, 227.79f);
            bodyViewPath.CubicTo(54f, 237.73f, 62.07f, 245.8f, 72f, 245.8f);
            bodyViewPath.LineTo(207f, 245.8f);
            bodyViewPath.LineTo(228f, 245.8f);
            bodyViewPath.CubicTo(237.92f, 245.8f, 246f, 237.73f, 246f, 227.79f);
            bodyViewPath.CubicTo(246f, 199.81f, 224.6f, 176.74f, 197.31f, 174.07f);
            bodyViewPath.Close();

            // Reset clears the stroke width, miter and stroke style set for the outline, so the
            // body and head are plain fills.
            dirtyPaint.Reset();
            dirtyPaint.Flags = PaintFlags.AntiAlias;

            // BodyView Drawing

            dirtyPaint.SetStyle(Paint.Style.Fill);


            dirtyPaint.Color = (Color)(ColorWrapper)innerFillColor;


            canvas.DrawPath(bodyViewPath, dirtyPaint);

            //// HeadView Drawing

            RectF headViewRect = AppStyle.CacheForDriverPhotoPlaceHolder.HeadViewRect;
            // The head spans x 96 to 204 and y 54.15 to 185.85, overlapping the body's top at
            // 174.07 by about 11.8 units. It is filled last in the same colour.
            headViewRect.Set(96f, 54.15f, 204f, 185.85f);

            Path headViewPath = AppStyle.CacheForDriverPhotoPlaceHolder.HeadViewPath;


            headViewPath.Reset();
            headViewPath.AddOval(headViewRect, Path.Direction.Cw);

            dirtyPaint.Reset();
            dirtyPaint.Flags = PaintFlags.AntiAlias;

            // HeadView Drawing


            dirtyPaint.SetStyle(Paint.Style.Fill);


            dirtyPaint.Color = (Color)(ColorWrapper)innerFillColor;


            canvas.DrawPath(headViewPath, dirtyPaint);
            // Closes the outer Save taken at the start of this method; with the inner pair already
            // closed, the save and restore counts balance.
            canvas.Restore();
        }
        /// <summary>
        /// Convenience form that draws into a fixed 300 by 300 frame with AspectFit and the two
        /// given colours.
        /// </summary>
        public static void DrawContactNumber(Canvas canvas, int fillColor, int innerFillColor)
        {
            DrawContactNumber(canvas, new Android.Graphics.RectF(0, 0, 300, 300), AppStyle.ResizingBehavior.AspectFit, fillColor, innerFillColor);
        }
        /// <summary>
        /// Fills a disc with a device-shaped cut-out in fillColor. It then fills that device shape
        /// in innerFillColor with its screen, button and slot left open, so whatever lies
        /// underneath shows through those openings.
        /// </summary>
        public static void DrawContactNumber(Canvas canvas, RectF targetFrame, AppStyle.ResizingBehavior resizing, int fillColor, int innerFillColor)

        {
            Paint dirtyPaint = AppStyle.CacheForContactNumber.Paint;

            canvas.Save();

            RectF drawingRect = AppStyle.CacheForContactNumber.ResizedFrame;
            ResizingBehaviorApply(resizing, AppStyle.CacheForContactNumber.OriginalFrame, targetFrame, drawingRect);

            canvas.Translate(drawingRect.Left   , drawingRect.Top  );
            canvas.Scale(drawingRect.Width() / 300f, drawingRect.Height() / 300f);

            RectF newDrawingRect = AppStyle.CacheForContactNumber.OvalRect;
            newDrawingRect.Set(25, 25, 275, 275);

            Path dirty = AppStyle.CacheForContactNumber.OvalPath;

            dirty.Reset();
            // First contour: a rounded rectangle from x 97.72 to 202.28 and y 60 to 240 with
            // corner radius about 12. It runs left along the bottom, up the left side, right along
            // the top and down the right side.
            dirty.MoveTo(202.28f, 227.84f);
            dirty.CubicTo(202.28f, 234.52f, 196.81f, 240.0f, 190.13f, 240.0f);
            dirty.LineTo(109.87f, 240.0f);
            dirty.CubicTo(103.19f, 240.0f, 97.72f, 234.52f, 97.72f, 227.84f);
            dirty.LineTo(97.72f, 72.16f);
            dirty.CubicTo(97.72f, 65.48f, 103.19f, 60.0f, 109.87f, 60.0f);
            dirty.LineTo(190.13f, 60.0f);
            dirty.CubicTo(196.81f, 60.0f, 202.28f, 65.48f, 202.28f, 72.16f);
            dirty.LineTo(202.28f, 227.84f);
            dirty.Close();
            // Second contour: a circle of radius 125 about (150, 150), drawn as four cubic
            // quarters from the top through left, bottom and right, which is the opposite
            // direction to the rectangle.
            dirty.MoveTo(150.0f, 25);
            dirty.CubicTo(80.96f, 25f, 25.0f, 80.97f, 25.0f, 150.0f);
            dirty.CubicTo(25.0f, 219.04f, 80.96f, 275.0f, 150.0f, 275.0f);
            dirty.CubicTo(219.04f, 275.0f, 275.0f, 219.04f, 275.0f, 150.0f);
            dirty.CubicTo(275.0f, 80.97f, 219.04f, 25f, 150.0f, 25f);
            dirty.Close();

            dirtyPaint.Reset();
            dirtyPaint.Flags = PaintFlags.AntiAlias;


            // Oval Drawing

            dirtyPaint.SetStyle(Paint.Style.Fill);


            dirtyPaint.Color = (Color)(ColorWrapper)fillColor;


            // Under Android's default winding fill, the two contours run in opposite directions,
            // so the rectangle's area ends up with a winding count of zero and is left unfilled
            // inside the disc.
            canvas.DrawPath(dirty, dirtyPaint);


            RectF bezierRect = AppStyle.CacheForContactNumber.BezierRect;
            bezierRect.Set(97.72f, 60.0f, 202.28f, 240.0f);

            Path bezierPath = AppStyle.CacheForContactNumber.BezierPath;


            bezierPath.Reset();
            // Screen contour from (106.17, 79.3) to (193.82, 217.5). It is drawn in the opposite
            // direction to the outer outline added last, so it becomes a hole under the winding
            // fill.
            bezierPath.MoveTo(193.82f, 217.5f);
            bezierPath.LineTo(106.17f, 217.5f);
            bezierPath.LineTo(106.17f, 79.3f);
            bezierPath.LineTo(193.82f, 79.3f);
            bezierPath.LineTo(193.82f, 217.5f);
            bezierPath.Close();
            // A small circle of radius about 3 centred at (150, 227.85) below the screen. It also
            // runs opposite to the outer outline and is left unfilled.
            bezierPath.MoveTo(150.0f, 233.9f);
            bezierPath.CubicTo(146.63f, 233.9f, 143.9f, 231.19f, 143.9f, 227.85f);
            bezierPath.CubicTo(143.9f, 224.51f, 146.63f, 221.8f, 150.0f, 221.8f);
            bezierPath.CubicTo(153.37f, 221.8f, 156.1f, 224.51f, 156.1f, 227.85f);
            bezierPath.CubicTo(156.1f, 231.19f, 153.37f, 233.9f, 150.0f, 233.9f);
            bezierPath.Close();
            // A thin capsule from x 135.68 to 164.31 and y 68.76 to 71.7 above the screen, cut out
            // in the same way.
            bezierPath.MoveTo(137.17f, 68.76f);
            bezierPath.LineTo(162.83f, 68.76f);
            bezierPath.CubicTo(163.66f, 68.76f, 164.31f, 69.42f, 164.31f, 70.25f);
            bezierPath.CubicTo(164.31f, 71.05f, 163.66f, 71.7f, 162.83f, 71.7f);
            bezierPath.LineTo(137.17f, 71.7f);
            bezierPath.CubicTo(136.34f, 71.7f, 135.68f, 71.05f, 135.68f, 70.25f);
            bezierPath.CubicTo(135.68f, 69.42f, 136.34f, 68.76f, 137.17f, 68.76f);
            bezierPath.Close();
            // The outer outline repeats the exact rounded rectangle cut out of the disc, but runs
            // the other way. The device fill therefore meets the disc edge without a gap or
            // overlap.
            bezierPath.MoveTo(190.13f, 60.0f);
            bezierPath.LineTo(109.87f, 60.0f);
            bezierPath.CubicTo(103.19f, 60.0f, 97.72f, 65.48f, 97.72f, 72.16f);
            bezierPath.LineTo(97.72f, 227.84f);
            bezierPath.CubicTo(97.72f, 234.52f, 103.19f, 240.0f, 109.87f, 240.0f);
            bezierPath.LineTo(190.13f, 240.0f);
            bezierPath.CubicTo(196.81f, 240.0f, 202.28f, 234.52f, 202.28f, 227.84f);
            bezierPath.LineTo(202.28f, 72.16f);
            bezierPath.CubicTo(202.28f, 65.48f, 196.81f, 60.0f, 190.13f, 60.0f);
            bezierPath.Close();

            dirtyPaint.Reset();
            dirtyPaint.Flags = PaintFlags.AntiAlias;

            // Bezier Drawing

        
            dirtyPaint.SetStyle(Paint.Style.Fill);
         

            dirtyPaint.Color = (Color)(ColorWrapper)innerFillColor;
         

            // Draws the device shape with its three openings in one call, then the Restore below
            // undoes the artwork mapping.
            canvas.DrawPath(bezierPath, dirtyPaint);
            canvas.Restore();
        }

        /// <summary>
        /// Convenience form that draws into a fixed 300 by 300 frame with AspectFit and the two
        /// given colours.
        /// </summary>
        public static void DrawPromocode(Canvas canvas, int fillColor, int innerFillColor)
        {
            DrawPromocode(canvas, new RectF (0, 0, 300, 300), AppStyle.ResizingBehavior.AspectFit, fillColor, innerFillColor);
        }
        /// <summary>
        /// Fills the usual inset disc with fillColor, then fills one multi-contour tag path with
        /// innerFillColor.
        /// </summary>
        public static void DrawPromocode(Canvas canvas, RectF targetFrame, AppStyle.ResizingBehavior resizing, int fillColor, int innerFillColor)

        {
            Paint dirtyPaint = AppStyle.CacheForPromocode.Paint;

            canvas.Save();

            RectF drawingRect = AppStyle.CacheForPromocode.ResizedFrame;
            ResizingBehaviorApply(resizing, AppStyle.CacheForPromocode.OriginalFrame, targetFrame, drawingRect);

            canvas.Translate( drawingRect.Left  , drawingRect.Top  );
            canvas.Scale(drawingRect.Width()  / 300f , drawingRect.Height() / 300f );

            RectF newDrawingRect = AppStyle.CacheForPromocode.OvalRect;
            newDrawingRect.Set(25, 25, 275, 275);

            Path dirty = AppStyle.CacheForPromocode.OvalPath;

            dirty.Reset();
            // Inset 25 units like the other backgrounds, radius 125 about (150, 150).
            dirty.AddOval(newDrawingRect, Path.Direction.Cw);

            dirtyPaint.Reset();
            dirtyPaint.Flags = PaintFlags.AntiAlias;

            // Oval Drawing

         
            dirtyPaint.SetStyle(Paint.Style.Fill);

             dirtyPaint.Color = (Color)(ColorWrapper)fillColor;

            canvas.DrawPath(dirty, dirtyPaint);


            //// Bezier Drawing
            RectF bezierRect = AppStyle.CacheForPromocode.BezierRect;
            bezierRect.Set(77.8f, 74.0f, 247.7f, 234.8f);

            Path bezierPath = AppStyle.CacheForPromocode.BezierPath;


            bezierPath.Reset();
            // Tag outline: a corner near (77.8, 78.3) leads to a long edge down to (187.4, 234.8),
            // over to (247.7, 165.5) and back to (143, 74.3). The first three points are
            // identical, so the first two LineTo calls add no length.
            bezierPath.MoveTo(143.0f, 74.3f);
            bezierPath.LineTo(143.0f, 74.3f);
            bezierPath.LineTo(143.0f, 74.3f);
            bezierPath.LineTo(142.7f, 74.0f);
            bezierPath.LineTo(110.4f, 76.3f);
            bezierPath.LineTo(77.8f, 78.3f);
            bezierPath.LineTo(80.1f, 110.9f);
            bezierPath.LineTo(82.3f, 143.4f);
            bezierPath.LineTo(82.4f, 143.5f);
            bezierPath.LineTo(187.4f, 234.8f);
            bezierPath.LineTo(247.7f, 165.5f);
            bezierPath.LineTo(143.0f, 74.3f);
            bezierPath.Close();
            // A circle of radius 17.6 centred at (111.5, 107.9) that runs the other way round from
            // the tag outline, so the default winding fill leaves it as a hole in the tag.
            bezierPath.MoveTo(111.5f, 125.5f);
            bezierPath.CubicTo(101.8f, 125.5f, 93.9f, 117.6f, 93.9f, 107.9f);
            bezierPath.CubicTo(93.9f, 98.2f, 101.8f, 90.3f, 111.5f, 90.3f);
            bezierPath.CubicTo(121.2f, 90.3f, 129.1f, 98.2f, 129.1f, 107.9f);
            bezierPath.CubicTo(129.1f, 117.6f, 121.3f, 125.5f, 111.5f, 125.5f);
            bezierPath.Close();
            // Third contour: a long closed run of short cubic and line segments between about x
            // 151.9 and 191.6 and y 116.8 and 198.6, lying inside the tag body.
            bezierPath.MoveTo(186.6f, 181.8f);
            bezierPath.CubicTo(184.9f, 183.3f, 182.8f, 184.6f, 180.4f, 185.5f);
            bezierPath.CubicTo(178f, 186.4f, 175.3f, 187.0f, 172.4f, 187.3f);
            bezierPath.LineTo(171.4f, 197.1f);
            bezierPath.CubicTo(171.4f, 197.4f, 171.3f, 197.6f, 171.2f, 197.7f);
            bezierPath.CubicTo(171.1f, 197.9f, 170.9f , 198.0f, 170.6f, 198.2f);
            bezierPath.CubicTo(170.3f, 198.3f, 169.9f, 198.4f, 169.4f, 198.5f);
            bezierPath.CubicTo(168.9f, 198.6f, 168.3f, 198.6f, 167.5f, 198.6f);
            bezierPath.CubicTo(166.5f, 198.6f, 165.7f, 198.6f, 165.1f, 198.5f);
            bezierPath.CubicTo(164.5f, 198.4f, 164f, 198.3f, 163.7f, 198.1f);
            bezierPath.CubicTo(163.4f, 197.9f, 163.1f, 197.7f, 163f, 197.4f);
            bezierPath.CubicTo(162.9f, 197.1f, 162.9f, 196.8f, 162.9f, 196.5f);
            bezierPath.LineTo(163.9f, 187.2f);
            bezierPath.CubicTo(162.6f, 187.0f, 161.3f, 186.8f, 160.2f, 186.5f);
            bezierPath.CubicTo(159.0f,186.2f, 158.0f, 185.9f, 157.0f, 185.5f);
            bezierPath.CubicTo(156.0f, 185.2f, 155.2f, 184.8f, 154.5f, 184.4f);
            bezierPath.CubicTo(153.8f, 184.0f, 153.3f, 183.7f, 152.9f, 183.3f);
            bezierPath.CubicTo(152.5f, 182.9f, 152.3f, 182.4f, 152.1f, 181.7f);
            bezierPath.CubicTo(151.9f, 181.0f, 151.9f, 180.0f, 151.9f, 178.6f);
            bezierPath.CubicTo(151.9f, 177.5f, 151.9f, 176.7f, 152.0f, 176.0f);
            bezierPath.CubicTo(152.1f, 175.3f, 152.2f, 174.8f, 152.3f, 174.4f);
            bezierPath.CubicTo(152.5f, 174.0f, 152.6f, 173.8f, 152.9f, 173.6f);
            bezierPath.CubicTo(153.1f, 173.5f, 153.4f, 173.4f, 153.7f, 173.4f);
            bezierPath.CubicTo(154.1f, 173.4f, 154.7f, 173.6f, 155.5f, 174.1f);
            bezierPath.CubicTo(156.3f, 174.6f, 157.3f, 175.1f, 158.4f, 175.6f);
            bezierPath.CubicTo(159.6f, 176.1f, 161.1f, 176.7f, 162.8f, 177.1f);
            bezierPath.CubicTo(164.5f, 177.6f, 166.5f, 177.8f, 168.8f, 177.8f);
            bezierPath.CubicTo(172.4f, 177.8f, 175.1f, 177.1f, 176.8f, 175.8f);
            bezierPath.CubicTo(178.6f, 174.5f, 179.4f, 172.7f, 179.4f, 170.5f);
            bezierPath.CubicTo(179.4f, 169.0f, 179.0f, 167.8f, 178.3f, 166.9f);
            bezierPath.CubicTo(177.5f, 165.9f, 176.5f, 165.1f, 175.3f, 164.4f);
            bezierPath.CubicTo(174.1f, 163.7f, 172.6f, 163f, 171f, 162.5f);
            bezierPath.CubicTo(169.4f, 161.9f, 167.8f, 161.3f, 166.2f, 160.7f);
            bezierPath.CubicTo(164.5f, 160.1f, 162.9f, 159.3f, 161.3f, 158.4f);
            bezierPath.CubicTo(159.7f, 157.5f, 158.3f, 156.5f, 157f, 155.2f);
            bezierPath.CubicTo(155.7f, 153.9f, 154.7f, 152.4f, 154f, 150.6f);
            bezierPath.CubicTo(153.2f, 148.8f, 152.9f, 146.6f, 152.9f, 144.1f);
            bezierPath.CubicTo(152.9f, 141.8f, 153.3f, 139.7f, 154f, 137.8f);
            bezierPath.CubicTo(154.8f, 135.9f, 155.9f, 134.3f, 157.3f, 132.8f);
            bezierPath.CubicTo(158.8f, 131.4f, 160.5f, 130.3f, 162.6f, 129.4f);
            bezierPath.CubicTo(164.7f, 128.5f, 167.1f, 127.9f, 169.8f, 127.6f);
            bezierPath.LineTo(170.7f, 118.3f);
            bezierPath.CubicTo(170.7f, 118.1f, 170.8f, 117.9f, 170.9f, 117.7f);
            bezierPath.CubicTo(171f, 117.5f, 171.2f, 117.4f, 171.5f, 117.2f);
            bezierPath.CubicTo(171.8f, 117.1f, 172.2f, 117f , 172.7f, 116.9f);
            bezierPath.CubicTo(173.2f, 116.8f, 173.8f, 116.8f, 174.6f, 116.8f);
            bezierPath.CubicTo(175.6f, 116.8f, 176.4f, 116.8f, 177f, 116.9f);
            bezierPath.CubicTo(177.6f, 117f, 178.1f, 117.1f, 178.4f, 117.3f);
            bezierPath.CubicTo(178.7f, 117.5f, 179f, 117.7f, 179.1f, 118f);
            bezierPath.CubicTo(179.2f, 118.3f, 179.2f, 118.6f, 179.2f, 118.9f);
            bezierPath.LineTo(178.3f, 127.6f);
            bezierPath.CubicTo(179.2f, 127.7f, 180.1f, 127.9f, 181f, 128.1f);
            bezierPath.CubicTo(182f, 128.3f, 182.8f, 128.6f, 183.7f, 128.9f);
            bezierPath.CubicTo(184.5f, 129.2f, 185.3f, 129.5f, 186f, 129.8f);
            bezierPath.CubicTo(186.7f, 130.1f, 187.1f, 130.4f, 187.4f, 130.7f);
            bezierPath.CubicTo(187.7f, 131.0f, 187.9f, 131.2f, 188f, 131.5f);
            bezierPath.CubicTo(188.1f, 131.8f, 188.3f, 132.1f, 188.3f, 132.5f);
            bezierPath.CubicTo(188.4f, 132.9f, 188.4f, 133.3f, 188.5f, 133.9f);
            bezierPath.CubicTo(188.5f, 134.4f, 188.5f, 135.1f, 188.5f, 135.8f);
            bezierPath.CubicTo(188.5f, 136.8f, 188.5f, 137.5f, 188.4f, 138.1f);
            bezierPath.CubicTo(188.4f, 138.7f, 188.3f, 139.2f, 188.1f, 139.5f);
            bezierPath.CubicTo(188f, 139.8f, 187.8f, 140.0f, 187.7f, 140.1f);
            bezierPath.CubicTo(187.5f, 140.2f, 187.4f, 140.3f, 187.1f, 140.3f);
            bezierPath.CubicTo(186.7f, 140.3f, 186.1f, 140.1f, 185.3f, 139.7f);
            bezierPath.CubicTo(184.5f, 139.3f, 183.6f, 138.9f, 182.5f, 138.4f);
            bezierPath.CubicTo(181.4f, 137.9f, 180.1f, 137.5f, 178.6f, 137.1f);
            bezierPath.CubicTo(177.1f, 136.7f, 175.5f, 136.5f, 173.8f, 136.5f);
            bezierPath.CubicTo(172.2f, 136.5f, 170.8f, 136.7f, 169.7f, 137.0f);
            bezierPath.CubicTo(168.6f, 137.3f, 167.6f, 137.7f, 166.9f, 138.3f);
            bezierPath.CubicTo(166.2f, 138.9f, 165.7f, 139.5f, 165.3f, 140.3f);
            bezierPath.CubicTo(165f, 141.1f, 164.8f, 141.9f, 164.8f, 142.8f);
            bezierPath.CubicTo(164.8f, 144.2f, 165.2f, 145.5f, 166f, 146.4f);
            bezierPath.CubicTo(166.8f, 147.4f, 167.8f, 148.2f, 169.1f, 148.9f);
            bezierPath.CubicTo(170.4f, 149.6f, 171.8f, 150.2f, 173.4f, 150.8f);
            bezierPath.CubicTo(175.0f, 151.4f, 176.7f, 152.0f, 178.3f, 152.6f);
            bezierPath.CubicTo(180.0f, 153.3f, 181.6f, 154.0f, 183.2f, 154.8f);
            bezierPath.CubicTo(184.8f, 155.6f, 186.2f, 156.7f, 187.5f, 157.9f);
            bezierPath.CubicTo(188.8f, 159.1f, 189.8f, 160.6f, 190.5f, 162.4f);
            bezierPath.CubicTo(191.3f, 164.2f, 191.6f, 166.3f, 191.6f, 168.8f);
            bezierPath.CubicTo(191.6f, 171.4f, 191.1f, 173.8f, 190.2f, 175.9f);
            bezierPath.CubicTo(189.7f, 178.5f, 188.3f, 180.3f, 186.6f, 181.8f);
            bezierPath.Close();

            dirtyPaint.Reset();
            dirtyPaint.Flags = PaintFlags.AntiAlias;


            // Bezier Drawing


            dirtyPaint.SetStyle(Paint.Style.Fill);


            dirtyPaint.Color = (Color)(ColorWrapper)innerFillColor;


            // All three contours are filled in one DrawPath, so how they overlap is decided by the
            // path's fill rule rather than by drawing order.
            canvas.DrawPath(bezierPath, dirtyPaint);
            // Returns the canvas to the state saved at the top, removing the artwork translate and
            // scale.
            canvas.Restore();
        }
        /// <summary>
        /// Convenience form that draws this icon into a fixed 300 by 300 frame with AspectFit in
        /// menuIconColor.
        /// </summary>
        public static void DrawProfileMenuIcon(Canvas canvas, int menuIconColor)
        {
            // A new RectF is created for each call; the four-argument overload receives the frame,
            // the AspectFit behaviour and the single colour.
            DrawProfileMenuIcon(canvas, new Android.Graphics.RectF(0, 0, 300, 300), AppStyle.ResizingBehavior.AspectFit, menuIconColor);
        }
    }
}
