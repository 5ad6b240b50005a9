/*
 * Draws vector icons with Android's Canvas API and also renders them into new bitmaps. Each full
 * drawing method follows the same steps. It takes the Paint, Path and RectF objects from a static
 * cache kept for that icon and has ResizingBehaviorApply place the cached original frame inside
 * the caller's target frame. It then shifts and scales the canvas so that path coordinates written
 * in a 300-unit space land in that placed frame, and fills each path. The ImageOf helpers create
 * an ARGB_8888 bitmap, wrap it in a Canvas and hand it to a Draw method. Some use a fixed
 * 300-by-300 size; the others size the bitmap from the target frame's right and bottom edges.
 * Because the cached objects are static and overwritten on every call, any two calls that draw the
 * same icon share and overwrite the same objects.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using Android.Graphics;

namespace NordeRo.GlobalBooker.CustomControl
{
    public partial class AppStyle
    {
        /// <summary>
        /// Fills four contours as a single path, then three separate bars, all in fillColor and on
        /// one canvas transform. The transform is set up once from the resized frame and undone at
        /// the end. For example, a resized frame 60 units wide gives a horizontal scale of 60 / 300
        /// = 0.2, so the path x coordinate 264.61 lands about 52.9 units right of the frame's left
        /// edge.
        /// </summary>
        public static void DrawDeleteIcon(Canvas canvas, RectF targetFrame, AppStyle.ResizingBehavior resizing, int fillColor)
        {
            // The same cached Paint serves every shape in this method. It is reset and
            // reconfigured before each fill so that no earlier setting carries over.
            Paint paint = AppStyle.CacheForDeleteIcon.Paint;
            // Paired with the Restore at the end, so the translate and scale below apply only to
            // this icon and are removed before control returns to the caller's canvas.
            canvas.Save();
            RectF resizedFrame = AppStyle.CacheForDeleteIcon.ResizedFrame;
            // The cached ResizedFrame is passed in as the destination and is read right after this
            // call. Its left, top, width and height therefore come from this call.
            AppStyle.ResizingBehaviorApply(resizing, AppStyle.CacheForDeleteIcon.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            // Width and height are divided separately. Under a resizing that does not keep the
            // aspect ratio, the icon stretches on one axis more than the other.
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);
            RectF bezierRect = AppStyle.CacheForDeleteIcon.BezierRect;
            bezierRect.Set(35.39f, 5f, 264.61f, 295f);
            Path bezierPath = AppStyle.CacheForDeleteIcon.BezierPath;
            // The cached path still holds the segments from the previous call. Without this reset,
            // each call would append another copy of the outline.
            bezierPath.Reset();
            // The first three contours are a horizontal band (y 57.12 to 73.29), a tall opening (x
            // 70.52 to 229.49, y 91.27 to 277.03) and a small slot (y 22.97 to 39.15). Each lies
            // wholly inside the outline traced in the fourth contour. Each runs in the opposite
            // direction to that outline, so they leave gaps in the fill under either even-odd or
            // non-zero winding.
            bezierPath.MoveTo(246.48f, 73.29f);
            bezierPath.LineTo(53.52f, 73.29f);
            bezierPath.LineTo(53.52f, 58.92f);
            bezierPath.CubicTo(53.52f, 57.77f, 54.01f, 57.12f, 55.16f, 57.12f);
            bezierPath.LineTo(244.84f, 57.12f);
            bezierPath.CubicTo(245.99f, 57.12f, 246.48f, 57.77f, 246.48f, 58.92f);
            bezierPath.LineTo(246.48f, 73.29f);
            bezierPath.Close();
            bezierPath.MoveTo(229.49f, 275.39f);
            bezierPath.CubicTo(229.49f, 276.54f, 228.99f, 277.03f, 227.85f, 277.03f);
            bezierPath.LineTo(72.15f, 277.03f);
            bezierPath.CubicTo(71.01f, 277.03f, 70.52f, 276.54f, 70.52f, 275.39f);
            bezierPath.LineTo(70.52f, 91.27f);
            bezierPath.LineTo(229.49f, 91.27f);
            bezierPath.LineTo(229.49f, 275.39f);
            bezierPath.Close();
            bezierPath.MoveTo(112.01f, 22.97f);
            bezierPath.LineTo(187.99f, 22.97f);
            bezierPath.LineTo(187.99f, 39.15f);
            bezierPath.LineTo(112.01f, 39.15f);
            bezierPath.LineTo(112.01f, 22.97f);
            bezierPath.Close();
            // The fourth contour is the outer edge, spanning x 35.39 to 264.61 and y 5 to 295. Its
            // corners are rounded with cubic curves, for example 52.54,275.39 curving to
            // 72.15,295.
            bezierPath.MoveTo(244.84f, 39.15f);
            bezierPath.LineTo(206.12f, 39.15f);
            bezierPath.LineTo(206.12f, 13.99f);
            bezierPath.CubicTo(206.12f, 8.92f, 202.04f, 5f, 196.97f, 5f);
            bezierPath.CubicTo(196.48f, 5f, 196.15f, 5.16f, 195.99f, 5.33f);
            bezierPath.CubicTo(195.83f, 5.16f, 195.5f, 5f, 195.34f, 5f);
            bezierPath.LineTo(104.33f, 5f);
            bezierPath.LineTo(103.68f, 5f);
            bezierPath.LineTo(103.03f, 5f);
            bezierPath.CubicTo(97.96f, 5f, 94.04f, 8.92f, 94.04f, 13.99f);
            bezierPath.LineTo(94.04f, 39.15f);
            bezierPath.LineTo(55.16f, 39.15f);
            bezierPath.CubicTo(44.05f, 39.15f, 35.39f, 47.81f, 35.39f, 58.92f);
            bezierPath.LineTo(35.39f, 73.29f);
            bezierPath.LineTo(35.39f, 91.27f);
            bezierPath.LineTo(52.54f, 91.27f);
            bezierPath.LineTo(52.54f, 275.39f);
            bezierPath.CubicTo(52.54f, 286.51f, 61.04f, 295f, 72.15f, 295f);
            bezierPath.LineTo(227.85f, 295f);
            bezierPath.CubicTo(238.96f, 295f, 247.62f, 286.51f, 247.62f, 275.39f);
            bezierPath.LineTo(247.62f, 91.27f);
            bezierPath.LineTo(264.61f, 91.27f);
            bezierPath.LineTo(264.61f, 73.29f);
            bezierPath.LineTo(264.61f, 58.92f);
            bezierPath.CubicTo(264.61f, 47.81f, 255.95f, 39.15f, 244.84f, 39.15f);
            bezierPath.Close();
            // Reset returns the paint to defaults. The next lines then turn on anti-aliasing,
            // select a fill-only style and apply fillColor.
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)fillColor;
            // The whole compound path is filled in one call, so the gap contours are cut out
            // together with the outer edge.
            canvas.DrawPath(bezierPath, paint);
            // Three vertical bars follow, each 18.15 units wide and spanning y 112.37 to 261.02,
            // with left edges about 41.8 apart (99.27, 141.07, 182.92). All three lie inside the
            // tall opening of the first path, so they are painted where that path left a gap.
            RectF rectangleRect = AppStyle.CacheForDeleteIcon.RectangleRect;
            rectangleRect.Set(182.92f, 112.37f, 201.07f, 261.02f);
            Path rectanglePath = AppStyle.CacheForDeleteIcon.RectanglePath;
            rectanglePath.Reset();
            // The rectangle is rebuilt from the cached rect's edges, clockwise from top-left. The
            // cached path is reset first for the same reason as the main path.
            rectanglePath.MoveTo(rectangleRect.Left, rectangleRect.Top);
            rectanglePath.LineTo(rectangleRect.Right, rectangleRect.Top);
            rectanglePath.LineTo(rectangleRect.Right, rectangleRect.Bottom);
            rectanglePath.LineTo(rectangleRect.Left, rectangleRect.Bottom);
            rectanglePath.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)fillColor;
            // Each bar is filled separately, after the main path, in the same color.
            canvas.DrawPath(rectanglePath, paint);
            RectF rectangle2Rect = AppStyle.CacheForDeleteIcon.Rectangle2Rect;
            rectangle2Rect.Set(141.07f, 112.37f, 159.22f, 261.02f);
            Path rectangle2Path = AppStyle.CacheForDeleteIcon.Rectangle2Path;
            rectangle2Path.Reset();
            rectangle2Path.MoveTo(rectangle2Rect.Left, rectangle2Rect.Top);
            rectangle2Path.LineTo(rectangle2Rect.Right, rectangle2Rect.Top);
            rectangle2Path.LineTo(rectangle2Rect.Right, rectangle2Rect.Bottom);
            rectangle2Path.LineTo(rectangle2Rect.Left, rectangle2Rect.Bottom);
            rectangle2Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)fillColor;
            canvas.DrawPath(rectangle2Path, paint);
            RectF rectangle3Rect = AppStyle.CacheForDeleteIcon.Rectangle3Rect;
            rectangle3Rect.Set(99.27f, 112.37f, 117.42f, 261.02f);
            Path rectangle3Path = AppStyle.CacheForDeleteIcon.Rectangle3Path;
            rectangle3Path.Reset();
            rectangle3Path.MoveTo(rectangle3Rect.Left, rectangle3Rect.Top);
            rectangle3Path.LineTo(rectangle3Rect.Right, rectangle3Rect.Top);
            rectangle3Path.LineTo(rectangle3Rect.Right, rectangle3Rect.Bottom);
            rectangle3Path.LineTo(rectangle3Rect.Left, rectangle3Rect.Bottom);
            rectangle3Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)fillColor;
            canvas.DrawPath(rectangle3Path, paint);
            // Restores the state saved at the start, so the caller's canvas transform is unchanged
            // after the call.
            canvas.Restore();
        }

        /// <summary>
        /// Convenience overload that supplies a frame of 0,0 to 300,300 with AspectFit. It passes
        /// the two colors straight through in the order they were received.
        /// </summary>
        public static void DrawRidePin(Canvas canvas, int fillColor, int innerFillColor)
        {
            AppStyle.DrawRidePin(canvas, new RectF(0f, 0f, 300f, 300f), AppStyle.ResizingBehavior.AspectFit, fillColor, innerFillColor);
        }

        /// <summary>
        /// Draws a full disc in innerFillColor, then a glyph in fillColor on top of it. The disc
        /// shows through the glyph's inner openings. Drawing order matters: swapping the two fills
        /// would hide the glyph under the disc.
        /// </summary>
        public static void DrawRidePin(Canvas canvas, RectF targetFrame, AppStyle.ResizingBehavior resizing, int innerFillColor, int fillColor)
        {
            Paint paint = AppStyle.CacheForRidePin.Paint;
            canvas.Save();
            RectF resizedFrame = AppStyle.CacheForRidePin.ResizedFrame;
            AppStyle.ResizingBehaviorApply(resizing, AppStyle.CacheForRidePin.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            // Same mapping as the delete icon: a resized frame 120 units square gives a scale of
            // 120 / 300 = 0.4 on both axes.
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);
            RectF bezierRect = AppStyle.CacheForRidePin.BezierRect;
            bezierRect.Set(0f, 0f, 300f, 300f);
            Path bezierPath = AppStyle.CacheForRidePin.BezierPath;
            bezierPath.Reset();
            // A circle of radius 150 centered at 150,150, made from four cubic quarter arcs. Each
            // control point sits 82.84 from the arc's start, about 150 × 0.5523, the usual factor
            // for approximating a quarter circle. That offset gives 232.84 = 150 + 82.84 and 67.16
            // = 150 − 82.84.
            bezierPath.MoveTo(300f, 150f);
            bezierPath.CubicTo(300f, 232.84f, 232.84f, 300f, 150f, 300f);
            bezierPath.CubicTo(67.16f, 300f, 0f, 232.84f, 0f, 150f);
            bezierPath.CubicTo(0f, 67.16f, 67.16f, 0f, 150f, 0f);
            bezierPath.CubicTo(232.84f, 0f, 300f, 67.16f, 300f, 150f);
            bezierPath.Close();
            // The paint is reset here, so this icon starts from defaults even though it has its
            // own cached paint.
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)innerFillColor;
            canvas.DrawPath(bezierPath, paint);
            RectF bezier2Rect = AppStyle.CacheForRidePin.Bezier2Rect;
            // Glyph bounds are x 78.77 to 221.23 and y 49.96 to 250.04. The horizontal midpoint is
            // (78.77 + 221.23) / 2 = 150, the same as the disc's center.
            bezier2Rect.Set(78.77f, 49.96f, 221.23f, 250.04f);
            Path bezier2Path = AppStyle.CacheForRidePin.Bezier2Path;
            bezier2Path.Reset();
            // First opening: a rounded rectangle from x 108.32 to 193.82 and y 65.99 to 134.31. It
            // leaves a band about 16 units wide (108.32 − 92.28) of the outer shape around its top
            // and sides.
            bezier2Path.MoveTo(193.82f, 134.31f);
            bezier2Path.LineTo(186.28f, 134.31f);
            bezier2Path.LineTo(108.32f, 134.31f);
            bezier2Path.LineTo(108.32f, 70.03f);
            bezier2Path.CubicTo(108.32f, 67.8f, 110.12f, 65.99f, 112.35f, 65.99f);
            bezier2Path.LineTo(189.79f, 65.99f);
            bezier2Path.CubicTo(192.02f, 65.99f, 193.82f, 67.8f, 193.82f, 70.03f);
            bezier2Path.LineTo(193.82f, 134.31f);
            bezier2Path.Close();
            // Second opening: a round head centered near 149.06,176.63 with radius 21.87 (170.93 −
            // 149.06). From it a stem flares out to a flat base at y 233.59, between x 120.83 and
            // 177.29.
            bezier2Path.MoveTo(120.83f, 233.59f);
            bezier2Path.LineTo(132.53f, 190.93f);
            bezier2Path.CubicTo(129.21f, 187.09f, 127.19f, 182.1f, 127.19f, 176.63f);
            bezier2Path.CubicTo(127.19f, 164.55f, 136.98f, 154.76f, 149.06f, 154.76f);
            bezier2Path.CubicTo(161.14f, 154.76f, 170.93f, 164.55f, 170.93f, 176.63f);
            bezier2Path.CubicTo(170.93f, 182.1f, 168.91f, 187.09f, 165.59f, 190.93f);
            bezier2Path.LineTo(177.29f, 233.59f);
            bezier2Path.LineTo(120.83f, 233.59f);
            bezier2Path.Close();
            // Outer contour: a narrower upper section from x 92.28 to 207.19, above a wider lower
            // block from x 78.77 to 221.23 that starts at y 134.31. It runs in the opposite
            // direction to both openings, so they are cut out of the fill.
            bezier2Path.MoveTo(207.93f, 134.31f);
            bezier2Path.LineTo(207.19f, 134.31f);
            bezier2Path.LineTo(207.19f, 71.08f);
            bezier2Path.CubicTo(207.19f, 59.42f, 197.73f, 49.96f, 186.06f, 49.96f);
            bezier2Path.LineTo(113.41f, 49.96f);
            bezier2Path.CubicTo(101.74f, 49.96f, 92.28f, 59.42f, 92.28f, 71.08f);
            bezier2Path.LineTo(92.28f, 134.31f);
            bezier2Path.LineTo(92.07f, 134.31f);
            bezier2Path.CubicTo(84.73f, 134.31f, 78.77f, 140.26f, 78.77f, 147.61f);
            bezier2Path.LineTo(78.77f, 236.74f);
            bezier2Path.CubicTo(78.77f, 244.09f, 84.73f, 250.04f, 92.07f, 250.04f);
            bezier2Path.LineTo(207.93f, 250.04f);
            bezier2Path.CubicTo(215.27f, 250.04f, 221.23f, 244.09f, 221.23f, 236.74f);
            bezier2Path.LineTo(221.23f, 147.61f);
            bezier2Path.CubicTo(221.23f, 140.26f, 215.27f, 134.31f, 207.93f, 134.31f);
            bezier2Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)fillColor;
            // The glyph path is filled after the disc, on the same transform.
            canvas.DrawPath(bezier2Path, paint);
            // Undoes the Save at the start of the method.
            canvas.Restore();
        }

        /// <summary>
        /// Returns a new bitmap sized to the target frame's right and bottom edges, not its width
        /// and height. A frame from 10,10 to 60,60 yields a 60-by-60 bitmap with the icon drawn
        /// only in the 50-by-50 area at the lower right.
        /// </summary>
        public static Bitmap ImageOfUserLocation(RectF targetFrame, PaintCodeGradient userLocationOuterFillColor)
        {
            // The float edges are cast to int, which truncates: a right edge of 59.7 gives a width
            // of 59. A right or bottom edge of zero or less gives a zero or negative size, which
            // Android's CreateBitmap rejects with an exception.
            Bitmap bitmap = Bitmap.CreateBitmap(
                (int)targetFrame.Right,
                (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            // The canvas draws straight into the new bitmap. Every call allocates a fresh bitmap
            // and canvas and nothing is cached, so the caller owns the returned bitmap.
            Canvas canvas = new Canvas(bitmap);
            // The gradient argument is passed through as is. AspectFit is fixed here, so callers
            // of this helper cannot choose another resizing behavior.
            DrawUserLocation(canvas, targetFrame, ResizingBehavior.AspectFit, userLocationOuterFillColor);

            return bitmap;
        }

        /// <summary>
        /// Fixed 300-by-300 pixel output regardless of screen density. The frame used for drawing
        /// is chosen by DrawFacebook's canvas-only overload, so that method decides how the icon
        /// fills these pixels.
        /// </summary>
        public static Bitmap ImageOfFacebook(int facebookIconTextColor, int facebookButtonColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                300, 300, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            AppStyle.DrawFacebook(canvas, facebookIconTextColor, facebookButtonColor);

            return bitmap;
        }

        /// <summary>
        /// Same pattern as the other fixed-size helpers: two colors passed in order to DrawOrView
        /// on a new 300-by-300 bitmap.
        /// </summary>
        public static Bitmap ImageOfOrView(int fillColor, int textColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                300, 300, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            AppStyle.DrawOrView(canvas, fillColor, textColor);

            return bitmap;
        }

        /// <summary>
        /// Single-color variant: one fill color is forwarded to DrawLogIn, with a fixed 300-by-300
        /// bitmap.
        /// </summary>
        public static Bitmap ImageOfLogIn(int fillColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                300, 300, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            AppStyle.DrawLogIn(canvas, fillColor);

            return bitmap;
        }

        /// <summary>
        /// Frame-sized helper with two colors, forwarded in the order received to DrawVehicleMarker
        /// under AspectFit. As with the user location image, any space left of the frame's left
        /// edge or above its top edge receives no drawing.
        /// </summary>
        public static Bitmap ImageOfVehicleMarker(RectF targetFrame, int fillColor, int innerFillColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                (int)targetFrame.Right,
                (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            DrawVehicleMarker(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor, innerFillColor);

            return bitmap;
        }

        /// <summary>
        /// Fixed-size helpers from here on pass fillColor and innerFillColor, in that order, to the
        /// matching canvas-only Draw method.
        /// </summary>
        public static Bitmap ImageOfEmailIcon(int fillColor, int innerFillColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                300, 300, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            AppStyle.DrawEmailIcon(canvas, fillColor, innerFillColor);

            return bitmap;
        }

        public static Bitmap ImageOfPassword(int fillColor, int innerFillColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                300, 300, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            AppStyle.DrawPassword(canvas, fillColor, innerFillColor);

            return bitmap;
        }

        public static Bitmap ImageOfUser(int fillColor, int innerFillColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                300, 300, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            AppStyle.DrawUser(canvas, fillColor, innerFillColor);

            return bitmap;
        }

        /// <summary>
        /// Takes only an inner fill color and forwards it to DrawDriverPlaceHolder on a fixed
        /// 300-by-300 bitmap.
        /// </summary>
        public static Bitmap ImageOfDriverPlaceHolder(int innerFillColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                300, 300, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            AppStyle.DrawDriverPlaceHolder(canvas, innerFillColor);

            return bitmap;
        }

        public static Bitmap ImageOfContactNumber(int fillColor, int innerFillColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                300, 300, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            AppStyle.DrawContactNumber(canvas, fillColor, innerFillColor);

            return bitmap;
        }

        public static Bitmap ImageOfPromocode(int fillColor, int innerFillColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                300, 300, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            AppStyle.DrawPromocode(canvas, fillColor, innerFillColor);

            return bitmap;
        }

        /// <summary>
        /// The menu icon helpers that follow all share one shape. The bitmap's width and height
        /// come from truncating the target frame's right and bottom edges. The icon is drawn under
        /// AspectFit with one color. Any fraction in those edges is dropped, so pass whole-pixel
        /// frames to avoid losing a column or row.
        /// </summary>
        public static Bitmap ImageOfProfileMenuIcon(RectF targetFrame, int menuIconColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                (int)targetFrame.Right,
                (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            DrawProfileMenuIcon(canvas, targetFrame, ResizingBehavior.AspectFit, menuIconColor);

            return bitmap;
        }

        /// <summary>
        /// Same frame-sized pattern. The single color is passed to DrawLogoutMenuCanvas under
        /// AspectFit.
        /// </summary>
        public static Bitmap ImageOfLogoutMenuCanvas(RectF targetFrame, int logoutMenuIconColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                (int)targetFrame.Right,
                (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            DrawLogoutMenuCanvas(canvas, targetFrame, ResizingBehavior.AspectFit, logoutMenuIconColor);

            return bitmap;
        }

        public static Bitmap ImageOfCallOperatorMenuIcon(RectF targetFrame, int menuIconColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                (int)targetFrame.Right,
                (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            DrawCallOperatorMenuIcon(canvas, targetFrame, ResizingBehavior.AspectFit, menuIconColor);

            return bitmap;
        }

        public static Bitmap ImageOfAboutMenuIcon(RectF targetFrame, int menuIconColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                (int)targetFrame.Right,
                (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            DrawAboutMenuIcon(canvas, targetFrame, ResizingBehavior.AspectFit, menuIconColor);

            return bitmap;
        }

        public static Bitmap ImageOfFavouritesMenuIcon(RectF targetFrame, int menuIconColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                (int)targetFrame.Right,
                (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            DrawFavouritesMenuIcon(canvas, targetFrame, ResizingBehavior.AspectFit, menuIconColor);

            return bitmap;
        }

        public static Bitmap ImageOfSettingsMenuIcon(RectF targetFrame, int menuIconColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                (int)targetFrame.Right,
                (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            DrawSettingsMenuIcon(canvas, targetFrame, ResizingBehavior.AspectFit, menuIconColor);

            return bitmap;
        }

        public static Bitmap ImageOfPromocodeMenuIcon(RectF targetFrame, int menuIconColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                (int)targetFrame.Right,
                (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            DrawPromocodeMenuIcon(canvas, targetFrame, ResizingBehavior.AspectFit, menuIconColor);

            return bitmap;
        }

        public static Bitmap ImageOfBookATaxiMenuIcon(RectF targetFrame, int menuIconColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                (int)targetFrame.Right,
                (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            DrawBookATaxiMenuIcon(canvas, targetFrame, ResizingBehavior.AspectFit, menuIconColor);

            return bitmap;
        }

        public static Bitmap ImageOfBookingMenuIcon(RectF targetFrame, int menuIconColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                (int)targetFrame.Right,
                (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            DrawBookingMenuIcon(canvas, targetFrame, ResizingBehavior.AspectFit, menuIconColor);

            return bitmap;
        }

        /// <summary>
        /// Uses a button color rather than an icon color. It is still forwarded as the only color
        /// to DrawMenuIcon.
        /// </summary>
        public static Bitmap ImageOfMenuIcon(RectF targetFrame, int menuButtonColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                (int)targetFrame.Right,
                (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            DrawMenuIcon(canvas, targetFrame, ResizingBehavior.AspectFit, menuButtonColor);

            return bitmap;
        }

        public static Bitmap ImageOfHomeMenuIcon(RectF targetFrame, int menuIconColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                (int)targetFrame.Right,
                (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            DrawHomeMenuIcon(canvas, targetFrame, ResizingBehavior.AspectFit, menuIconColor);

            return bitmap;
        }

        public static Bitmap ImageOfShareMenuIcon(RectF targetFrame, int menuIconColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                (int)targetFrame.Right,
                (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            DrawShareMenuIcon(canvas, targetFrame, ResizingBehavior.AspectFit, menuIconColor);

            return bitmap;
        }

        public static Bitmap ImageOfRidePayMenuIcon(RectF targetFrame, int menuIconColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                (int)targetFrame.Right,
                (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            DrawRidePayMenuIcon(canvas, targetFrame, ResizingBehavior.AspectFit, menuIconColor);

            return bitmap;
        }

        /// <summary>
        /// Last of the single-color menu helpers. Each call allocates a new bitmap sized from the
        /// frame.
        /// </summary>
        public static Bitmap ImageOfParentTrackerMenuIcon(RectF targetFrame, int menuIconColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                (int)targetFrame.Right,
                (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            DrawParentTrackerMenuIcon(canvas, targetFrame, ResizingBehavior.AspectFit, menuIconColor);

            return bitmap;
        }

        /// <summary>
        /// Fixed 300-by-300 helpers with two colors, used from here through the email share image.
        /// The colors go in the received order to the matching canvas-only Draw method.
        /// </summary>
        public static Bitmap ImageOfTermsNConditionIcon(int fillColor, int innerFillColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                300, 300, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            AppStyle.DrawTermsNConditionIcon(canvas, fillColor, innerFillColor);

            return bitmap;
        }

        public static Bitmap ImageOfPrivacyPolicyIcon(int fillColor, int innerFillColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                300, 300, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            AppStyle.DrawPrivacyPolicyIcon(canvas, fillColor, innerFillColor);

            return bitmap;
        }

        public static Bitmap ImageOfDisclaimerIcon(int fillColor, int innerFillColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                300, 300, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            AppStyle.DrawDisclaimerIcon(canvas, fillColor, innerFillColor);

            return bitmap;
        }

        public static Bitmap ImageOfRateAppIcon(int fillColor, int innerFillColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                300, 300, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            AppStyle.DrawRateAppIcon(canvas, fillColor, innerFillColor);

            return bitmap;
        }

        /// <summary>
        /// The color parameter names differ between these share helpers. Each one still forwards
        /// its two colors in the received order, so the meaning of each position is set by the Draw
        /// method it calls.
        /// </summary>
        public static Bitmap ImageOfFacebookShare(int facebookOuterFillColor, int shareInnerFillColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                300, 300, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            AppStyle.DrawFacebookShare(canvas, facebookOuterFillColor, shareInnerFillColor);

            return bitmap;
        }

        /// <summary>
        /// Single-color fixed-size variant, forwarded to DrawFriends.
        /// </summary>
        public static Bitmap ImageOfFriends(int fillColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                300, 300, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            AppStyle.DrawFriends(canvas, fillColor);

            return bitmap;
        }

        /// <summary>
        /// Here the share color comes first and the outer color second, the reverse of the Facebook
        /// share helper. The order is passed through unchanged to DrawTwitterShare.
        /// </summary>
        public static Bitmap ImageOfTwitterShare(int shareInnerFillColor, int twitterOuterFillColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                300, 300, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            AppStyle.DrawTwitterShare(canvas, shareInnerFillColor, twitterOuterFillColor);

            return bitmap;
        }

        public static Bitmap ImageOfMessageShare(int shareInnerFillColor, int messageInnerFillColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                300, 300, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            AppStyle.DrawMessageShare(canvas, shareInnerFillColor, messageInnerFillColor);

            return bitmap;
        }

        public static Bitmap ImageOfEmailShare(int shareInnerFillColor, int emailOuterFillColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                300, 300, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            AppStyle.DrawEmailShare(canvas, shareInnerFillColor, emailOuterFillColor);

            return bitmap;
        }

        /// <summary>
        /// The last group of frame-sized helpers with two colors. Each sizes its bitmap from the
        /// frame's right and bottom edges and forwards fillColor then innerFillColor under
        /// AspectFit.
        /// </summary>
        public static Bitmap ImageOfCreditStatusIcon(RectF targetFrame, int fillColor, int innerFillColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                (int)targetFrame.Right,
                (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            DrawCreditStatusIcon(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor, innerFillColor);

            return bitmap;
        }

        public static Bitmap ImageOfNotificationsSettingsIcon(RectF targetFrame, int fillColor, int innerFillColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                (int)targetFrame.Right,
                (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            DrawNotificationsSettingsIcon(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor, innerFillColor);

            return bitmap;
        }

        /// <summary>
        /// Same pattern, forwarded to DrawBookingsSettingsIcon.
        /// </summary>
        public static Bitmap ImageOfBookingsSettingsIcon(RectF targetFrame, int fillColor, int innerFillColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                (int)targetFrame.Right,
                (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            DrawBookingsSettingsIcon(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor, innerFillColor);

            return bitmap;
        }

        public static Bitmap ImageOfPaymentSettingsCashIcon(RectF targetFrame, int fillColor, int innerFillColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                (int)targetFrame.Right,
                (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            DrawPaymentSettingsCashIcon(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor, innerFillColor);

            return bitmap;
        }

        public static Bitmap ImageOfPaymentSettingsCardIcon(RectF targetFrame, int fillColor, int innerFillColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                (int)targetFrame.Right,
                (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            DrawPaymentSettingsCardIcon(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor, innerFillColor);

            return bitmap;
        }

        /// <summary>
        /// Last helper: a frame-sized bitmap with two colors, drawn by
        /// DrawPaymentSettingsAccountIcon under AspectFit.
        /// </summary>
        public static Bitmap ImageOfPaymentSettingsAccountIcon(RectF targetFrame, int fillColor, int innerFillColor)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(
                (int)targetFrame.Right,
                (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            DrawPaymentSettingsAccountIcon(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor, innerFillColor);

            return bitmap;
        }

    }
}
