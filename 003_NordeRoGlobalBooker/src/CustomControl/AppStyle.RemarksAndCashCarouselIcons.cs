/*
 * Draws fixed vector icons onto an Android Canvas, each laid out in a 300 by 300 design space and
 * painted in one caller-chosen ARGB color. Every full drawing method saves the canvas and asks
 * ResizingBehaviorApply to fit the cached original frame into the target frame. It then translates
 * and scales the canvas so design coordinates land inside that fitted frame, builds its paths,
 * paints them and restores the canvas. Paint, RectF and Path objects come from static per-icon
 * caches and are reset and refilled on each call, so successive calls share and overwrite the same
 * objects. The two-argument overloads forward to the full overloads with a frame of 0,0,300,300
 * and AspectFit.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using NordeRo.GlobalBooker.CustomControl;

namespace NordeRo.GlobalBooker.CustomControl {
	public partial class AppStyle
	{
		/// <summary>
		/// Paints two filled paths in fillColor: the first has four closed contours and the second
		/// has three, all in design coordinates.
		/// </summary>
		public static void DrawEstimateFareCarouselCanvas(Android.Graphics.Canvas canvas, Android.Graphics.RectF targetFrame, AppStyle.ResizingBehavior resizing, int fillColor)
		{
            // The shared cached paint is reset before each shape below, so settings left by an
            // earlier call or an earlier shape never leak into this one.
            var paint = AppStyle.CacheForEstimateFareCarouselCanvas.Paint;
            // Pairs with the Restore at the end; the Translate and Scale below apply only between
            // the two, so the caller's canvas matrix is the same after return as before.
            canvas.Save();
            var resizedFrame = AppStyle.CacheForEstimateFareCarouselCanvas.ResizedFrame;
            // The fitted frame comes back through the cached resizedFrame passed in here, which is
            // read on the next lines; the call must come before the Translate and Scale that use
            // it.
            ResizingBehaviorApply(resizing, AppStyle.CacheForEstimateFareCarouselCanvas.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            // Design units map to pixels by resizedFrame size over 300 on each axis, so the aspect
            // ratio depends on the fitted frame. Example: a fitted frame 60 wide and 90 high gives
            // factors 0.2 and 0.3, and design point (150, 100) lands at (Left + 30, Top + 30).
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);
            var bezierRect = AppStyle.CacheForEstimateFareCarouselCanvas.BezierRect;
            bezierRect.Set(32, 80.15f, 268, 223.25f);
            var bezierPath = AppStyle.CacheForEstimateFareCarouselCanvas.BezierPath;
            // The cached path still holds the previous call's contours, so without Reset each call
            // would append another copy of the outline.
            bezierPath.Reset();
            // First contour: a closed outline that starts at (227.65, 184.21) and returns there
            // with the LineTo before Close.
            bezierPath.MoveTo(227.65f, 184.21f);
            bezierPath.CubicTo(224.02f, 171.54f, 212.53f, 162.25f, 198.94f, 162.25f);
            bezierPath.CubicTo(185.34f, 162.25f, 173.86f, 171.54f, 170.22f, 184.21f);
            bezierPath.LineTo(134.99f, 184.21f);
            bezierPath.CubicTo(131.35f, 171.54f, 119.87f, 162.25f, 106.28f, 162.25f);
            bezierPath.CubicTo(92.69f, 162.25f, 81.21f, 171.53f, 77.57f, 184.2f);
            bezierPath.LineTo(47.45f, 184.12f);
            bezierPath.CubicTo(46.15f, 168.69f, 46.9f, 155.04f, 49.31f, 150.15f);
            bezierPath.CubicTo(51.79f, 145.13f, 66.14f, 140.98f, 81.95f, 136.81f);
            bezierPath.CubicTo(85.14f, 135.97f, 88.94f, 134.96f, 91, 134.3f);
            bezierPath.CubicTo(92.81f, 133.72f, 94.33f, 132.46f, 95.25f, 130.77f);
            bezierPath.CubicTo(96.74f, 128.02f, 99.4f, 122.45f, 101.52f, 117.97f);
            bezierPath.LineTo(101.78f, 117.44f);
            bezierPath.CubicTo(106.89f, 106.68f, 110.63f, 98.93f, 112.4f, 97.08f);
            bezierPath.CubicTo(114.29f, 96.1f, 123.04f, 94.98f, 153.69f, 95.28f);
            bezierPath.CubicTo(177.28f, 95.52f, 190.79f, 96.17f, 193.91f, 97.24f);
            bezierPath.CubicTo(194.72f, 98.07f, 197.29f, 104.69f, 201.3f, 115.17f);
            bezierPath.CubicTo(203.17f, 120.04f, 205.69f, 126.63f, 207.14f, 129.99f);
            bezierPath.CubicTo(208.07f, 132.15f, 209.94f, 133.74f, 212.18f, 134.29f);
            bezierPath.CubicTo(214.06f, 134.75f, 216.87f, 135.34f, 219.58f, 135.91f);
            bezierPath.CubicTo(229.17f, 137.91f, 242.31f, 140.66f, 245.76f, 144.14f);
            bezierPath.CubicTo(246.32f, 144.7f, 251.29f, 150.63f, 253.1f, 184.21f);
            bezierPath.LineTo(227.65f, 184.21f);
            bezierPath.Close();
            // Second and third contours are closed loops about 29 units across, centred near x
            // 198.9 and x 106.3 at height 192.75.
            bezierPath.MoveTo(184.49f, 192.75f);
            bezierPath.CubicTo(184.49f, 184.64f, 190.97f, 178.03f, 198.94f, 178.03f);
            bezierPath.CubicTo(206.9f, 178.03f, 213.38f, 184.64f, 213.38f, 192.75f);
            bezierPath.CubicTo(213.38f, 200.67f, 207.19f, 207.11f, 199.49f, 207.41f);
            bezierPath.CubicTo(192.45f, 207.07f, 186.51f, 202.01f, 184.74f, 195.25f);
            bezierPath.CubicTo(184.6f, 194.43f, 184.49f, 193.61f, 184.49f, 192.75f);
            bezierPath.Close();
            bezierPath.MoveTo(119.61f, 198.39f);
            bezierPath.CubicTo(117.03f, 203.58f, 111.85f, 207.2f, 105.89f, 207.43f);
            bezierPath.CubicTo(98.11f, 207.21f, 91.84f, 200.73f, 91.84f, 192.75f);
            bezierPath.CubicTo(91.84f, 184.64f, 98.32f, 178.03f, 106.28f, 178.03f);
            bezierPath.CubicTo(114.24f, 178.03f, 120.72f, 184.64f, 120.72f, 192.75f);
            bezierPath.CubicTo(120.72f, 194.75f, 120.32f, 196.65f, 119.61f, 198.39f);
            bezierPath.Close();
            // Fourth contour is the largest outline, roughly within the bounds stored in
            // bezierRect; its lower edge bulges down to y 223.25 around the same two centres as
            // the loops above.
            bezierPath.MoveTo(256.18f, 133.42f);
            bezierPath.CubicTo(250.06f, 127.25f, 238.9f, 124.55f, 222.3f, 121.08f);
            bezierPath.CubicTo(221.32f, 120.87f, 220.27f, 120.65f, 219.26f, 120.43f);
            bezierPath.CubicTo(217.94f, 117.12f, 216.31f, 112.87f, 214.91f, 109.22f);
            bezierPath.CubicTo(208.63f, 92.8f, 207.35f, 89.61f, 204.37f, 86.57f);
            bezierPath.CubicTo(199.86f, 81.97f, 196.65f, 80.63f, 153.83f, 80.2f);
            bezierPath.CubicTo(110.32f, 79.81f, 106.46f, 81.86f, 101.82f, 86.58f);
            bezierPath.CubicTo(98.71f, 89.75f, 96.17f, 94.61f, 88.45f, 110.87f);
            bezierPath.LineTo(88.2f, 111.39f);
            bezierPath.CubicTo(86.81f, 114.31f, 85.05f, 118.01f, 83.69f, 120.75f);
            bezierPath.CubicTo(81.98f, 121.22f, 79.99f, 121.75f, 78.19f, 122.22f);
            bezierPath.CubicTo(55.54f, 128.2f, 41.41f, 132.6f, 36.08f, 143.37f);
            bezierPath.CubicTo(30.94f, 153.8f, 31.76f, 174.18f, 32.7f, 185.4f);
            bezierPath.CubicTo(33.35f, 193.19f, 39.87f, 199.29f, 47.55f, 199.29f);
            bezierPath.LineTo(75.5f, 199.29f);
            bezierPath.CubicTo(77.61f, 207.13f, 82.69f, 213.71f, 89.35f, 217.88f);
            bezierPath.CubicTo(89.54f, 218.01f, 89.74f, 218.14f, 89.94f, 218.27f);
            bezierPath.CubicTo(90.24f, 218.45f, 90.53f, 218.66f, 90.83f, 218.82f);
            bezierPath.CubicTo(95.35f, 221.61f, 100.62f, 223.25f, 106.28f, 223.25f);
            bezierPath.CubicTo(120.58f, 223.25f, 132.55f, 212.98f, 135.5f, 199.29f);
            bezierPath.LineTo(169.72f, 199.29f);
            bezierPath.CubicTo(172.67f, 212.98f, 184.64f, 223.25f, 198.94f, 223.25f);
            bezierPath.CubicTo(204.22f, 223.25f, 209.18f, 221.83f, 213.49f, 219.38f);
            bezierPath.CubicTo(221.47f, 215.43f, 227.66f, 208.16f, 230.04f, 199.29f);
            bezierPath.LineTo(253.1f, 199.29f);
            bezierPath.CubicTo(257.18f, 199.29f, 261.13f, 197.56f, 263.94f, 194.52f);
            bezierPath.CubicTo(266.74f, 191.49f, 268.21f, 187.38f, 267.98f, 183.23f);
            bezierPath.CubicTo(265.92f, 147.18f, 260.26f, 137.54f, 256.18f, 133.42f);
            bezierPath.Close();
            // Reset, then reapplying antialiasing, fill style and color, gives this shape the same
            // appearance regardless of what the shared paint held before.
            paint.Reset();
            paint.Flags = Android.Graphics.PaintFlags.AntiAlias;
            paint.SetStyle(Android.Graphics.Paint.Style.Fill);
            // fillColor is a packed ARGB int, so its alpha byte controls transparency; an alpha of
            // zero paints nothing visible.
            paint.Color = new Android.Graphics.Color(fillColor);
            canvas.DrawPath(bezierPath, paint);
            // Second path spans y 23.21 to 152.3; it is an outer contour plus two smaller inner
            // loops, one left of x 146.39 and one right of x 157.81.
            var bezier2Rect = AppStyle.CacheForEstimateFareCarouselCanvas.Bezier2Rect;
            bezier2Rect.Set(114.07f, 23.21f, 185.46f, 152.3f);
            var bezier2Path = AppStyle.CacheForEstimateFareCarouselCanvas.Bezier2Path;
            // Same reason as the first path's Reset: this cached path is refilled on every call.
            bezier2Path.Reset();
            bezier2Path.MoveTo(157.81f, 55.61f);
            bezier2Path.CubicTo(163.79f, 56.67f, 170.92f, 59.18f, 177.94f, 63.55f);
            bezier2Path.LineTo(184.29f, 49.79f);
            bezier2Path.CubicTo(177.16f, 44.9f, 167.68f, 41.46f, 157.81f, 40.54f);
            bezier2Path.LineTo(157.81f, 23.21f);
            bezier2Path.LineTo(146.39f, 23.21f);
            bezier2Path.LineTo(146.39f, 40.67f);
            bezier2Path.CubicTo(130.04f, 42.52f, 119.39f, 51.91f, 119.39f, 66.06f);
            bezier2Path.CubicTo(119.39f, 83.65f, 133.41f, 88.55f, 146.39f, 92.51f);
            bezier2Path.LineTo(146.39f, 118.97f);
            bezier2Path.CubicTo(137.83f, 117.64f, 128.48f, 113.15f, 120.69f, 105.87f);
            bezier2Path.LineTo(114.07f, 119.36f);
            bezier2Path.CubicTo(122.38f, 127.17f, 133.93f, 132.72f, 146.39f, 133.78f);
            bezier2Path.LineTo(146.39f, 152.3f);
            bezier2Path.LineTo(157.81f, 152.3f);
            bezier2Path.LineTo(157.81f, 133.65f);
            bezier2Path.CubicTo(174.3f, 131.66f, 185.46f, 122.01f, 185.46f, 107.33f);
            bezier2Path.CubicTo(185.59f, 89.21f, 171.06f, 84.18f, 157.81f, 80.08f);
            bezier2Path.LineTo(157.81f, 55.61f);
            bezier2Path.Close();
            bezier2Path.MoveTo(136.53f, 64.61f);
            bezier2Path.CubicTo(136.53f, 59.58f, 140.29f, 56.41f, 146.39f, 55.35f);
            bezier2Path.LineTo(146.39f, 76.11f);
            bezier2Path.CubicTo(140.55f, 73.73f, 136.53f, 70.43f, 136.53f, 64.61f);
            bezier2Path.Close();
            bezier2Path.MoveTo(157.81f, 96.08f);
            bezier2Path.CubicTo(164.05f, 98.6f, 168.46f, 101.9f, 168.46f, 108.12f);
            bezier2Path.CubicTo(168.46f, 113.68f, 164.57f, 117.38f, 157.81f, 118.83f);
            bezier2Path.LineTo(157.81f, 96.08f);
            bezier2Path.Close();
            // The paint is reset and set up again even though nothing changed since the first
            // shape, keeping each shape self-contained.
            paint.Reset();
            paint.Flags = Android.Graphics.PaintFlags.AntiAlias;
            paint.SetStyle(Android.Graphics.Paint.Style.Fill);
            paint.Color = new Android.Graphics.Color(fillColor);
            canvas.DrawPath(bezier2Path, paint);
            // Undoes the Translate and Scale applied after the Save at the start.
            canvas.Restore();
			return;
		}
        /// <summary>
        /// Forwards with a target frame at the origin matching the 300-unit design space and
        /// AspectFit.
        /// </summary>
        public static void DrawRemarksCarouselCanvas(Android.Graphics.Canvas canvas, int fillColor)
        {
            DrawRemarksCarouselCanvas(canvas, new Android.Graphics.RectF(0, 0, 300, 300), AppStyle.ResizingBehavior.AspectFit, fillColor);
        }
		public static void DrawRemarksCarouselCanvas(Android.Graphics.Canvas canvas, Android.Graphics.RectF targetFrame, AppStyle.ResizingBehavior resizing, int fillColor)
		{
            // Follows the same save, fit, translate, scale, draw and restore sequence as the
            // method above, with its own cache.
            var paint = AppStyle.CacheForRemarksCarouselCanvas.Paint;
            canvas.Save();
            var resizedFrame = AppStyle.CacheForRemarksCarouselCanvas.ResizedFrame;
            ResizingBehaviorApply(resizing, AppStyle.CacheForRemarksCarouselCanvas.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            // The same 300-unit divisor maps design coordinates to the fitted frame.
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);
            var bezierRect = AppStyle.CacheForRemarksCarouselCanvas.BezierRect;
            bezierRect.Set(12, 5, 287.64f, 295);
            var bezierPath = AppStyle.CacheForRemarksCarouselCanvas.BezierPath;
            bezierPath.Reset();
            // First contour is an inner loop starting at (150.04, 27.76); it is filled together
            // with the outer contour that follows, and the path's fill type, left unchanged here,
            // decides whether the area between them is painted once or left open.
            bezierPath.MoveTo(150.04f, 27.76f);
            bezierPath.CubicTo(109.41f, 27.76f, 69.6f, 50.18f, 48.61f, 84.87f);
            bezierPath.CubicTo(31.09f, 113.84f, 30.01f, 146.17f, 45.59f, 175.91f);
            bezierPath.CubicTo(48.75f, 181.94f, 53.28f, 187.38f, 58.08f, 193.13f);
            bezierPath.CubicTo(63.13f, 199.18f, 68.35f, 205.44f, 72.51f, 213.02f);
            bezierPath.CubicTo(82.7f, 231.57f, 82.68f, 251.55f, 73.31f, 269.18f);
            bezierPath.CubicTo(74, 269, 74.66f, 268.84f, 75.31f, 268.67f);
            bezierPath.CubicTo(92.81f, 264.28f, 102.42f, 256.07f, 115.02f, 241.47f);
            bezierPath.CubicTo(117.18f, 238.97f, 120.32f, 237.53f, 123.63f, 237.53f);
            bezierPath.CubicTo(160.23f, 237.53f, 195.56f, 235.56f, 225.47f, 211.72f);
            bezierPath.CubicTo(250.16f, 192.07f, 264.89f, 162.5f, 264.89f, 132.64f);
            bezierPath.CubicTo(264.89f, 74.81f, 213.37f, 27.76f, 150.04f, 27.76f);
            bezierPath.Close();
            // Second contour is the outer outline, spanning y 5 to 295 and reaching x 287.64 on
            // the right.
            bezierPath.MoveTo(54.27f, 295);
            bezierPath.CubicTo(51.02f, 295, 47.81f, 294.72f, 44.73f, 294.04f);
            bezierPath.CubicTo(40.47f, 293.1f, 37.13f, 289.81f, 36.12f, 285.58f);
            bezierPath.CubicTo(35.1f, 281.34f, 36.6f, 276.9f, 39.96f, 274.14f);
            bezierPath.CubicTo(48.29f, 267.31f, 66.17f, 248.74f, 52.57f, 223.97f);
            bezierPath.CubicTo(49.47f, 218.33f, 45.16f, 213.16f, 40.6f, 207.7f);
            bezierPath.CubicTo(35.26f, 201.29f, 29.72f, 194.65f, 25.44f, 186.47f);
            bezierPath.CubicTo(6.3f, 149.93f, 7.66f, 108.61f, 29.15f, 73.09f);
            bezierPath.CubicTo(54.17f, 31.73f, 101.62f, 5, 150.04f, 5);
            bezierPath.CubicTo(225.91f, 5, 287.64f, 62.26f, 287.64f, 132.64f);
            bezierPath.CubicTo(287.64f, 169.36f, 269.7f, 205.58f, 239.65f, 229.52f);
            bezierPath.CubicTo(205.48f, 256.73f, 167.74f, 260.04f, 128.78f, 260.27f);
            bezierPath.CubicTo(115.12f, 275.43f, 102.21f, 285.39f, 80.84f, 290.75f);
            bezierPath.CubicTo(73.73f, 292.53f, 63.89f, 295, 54.27f, 295);
            bezierPath.Close();
            paint.Reset();
            paint.Flags = Android.Graphics.PaintFlags.AntiAlias;
            paint.SetStyle(Android.Graphics.Paint.Style.Fill);
            paint.Color = new Android.Graphics.Color(fillColor);
            canvas.DrawPath(bezierPath, paint);
            // Three rounded bars follow, each starting at x 76.25. The first two end at 223.5, so
            // they are 147.25 wide; the third ends at 185.5, so it is 109.25 wide. Their heights
            // are 22.6, 23.6 and 23.6.
            var rectangleRect = AppStyle.CacheForRemarksCarouselCanvas.RectangleRect;
            rectangleRect.Set(76.25f, 87.1f, 223.5f, 109.7f);
            var rectanglePath = AppStyle.CacheForRemarksCarouselCanvas.RectanglePath;
            rectanglePath.Reset();
            // AddRoundRect reads the rect set just above, so the Set must come first. The 9.8
            // corner radius is under half of every bar height, for example 9.8 × 2 = 19.6 < 22.6,
            // so each bar keeps a straight section on its short sides.
            rectanglePath.AddRoundRect(rectangleRect, 9.8f, 9.8f, Android.Graphics.Path.Direction.Cw);
            paint.Reset();
            paint.Flags = Android.Graphics.PaintFlags.AntiAlias;
            paint.SetStyle(Android.Graphics.Paint.Style.Fill);
            paint.Color = new Android.Graphics.Color(fillColor);
            canvas.DrawPath(rectanglePath, paint);
            var rectangle2Rect = AppStyle.CacheForRemarksCarouselCanvas.Rectangle2Rect;
            // Second bar starts 9.95 units below the first bar's bottom edge (119.65 minus 109.7).
            rectangle2Rect.Set(76.25f, 119.65f, 223.5f, 143.25f);
            var rectangle2Path = AppStyle.CacheForRemarksCarouselCanvas.Rectangle2Path;
            rectangle2Path.Reset();
            rectangle2Path.AddRoundRect(rectangle2Rect, 9.8f, 9.8f, Android.Graphics.Path.Direction.Cw);
            paint.Reset();
            paint.Flags = Android.Graphics.PaintFlags.AntiAlias;
            paint.SetStyle(Android.Graphics.Paint.Style.Fill);
            paint.Color = new Android.Graphics.Color(fillColor);
            canvas.DrawPath(rectangle2Path, paint);
            var rectangle3Rect = AppStyle.CacheForRemarksCarouselCanvas.Rectangle3Rect;
            // Third bar starts 8.6 units below the second (151.85 minus 143.25) and is shorter,
            // ending 38 units before the other two.
            rectangle3Rect.Set(76.25f, 151.85f, 185.5f, 175.45f);
            var rectangle3Path = AppStyle.CacheForRemarksCarouselCanvas.Rectangle3Path;
            rectangle3Path.Reset();
            rectangle3Path.AddRoundRect(rectangle3Rect, 9.8f, 9.8f, Android.Graphics.Path.Direction.Cw);
            paint.Reset();
            paint.Flags = Android.Graphics.PaintFlags.AntiAlias;
            paint.SetStyle(Android.Graphics.Paint.Style.Fill);
            paint.Color = new Android.Graphics.Color(fillColor);
            canvas.DrawPath(rectangle3Path, paint);
            // Undoes this method's Translate and Scale.
            canvas.Restore();
			return;
		}
        /// <summary>
        /// Forwards with a 300 by 300 frame at the origin and AspectFit, like the other short
        /// overloads.
        /// </summary>
        public static void DrawPaymentTypeCash(Android.Graphics.Canvas canvas, int fillColor)
        {
            DrawPaymentTypeCash(canvas, new Android.Graphics.RectF(0, 0, 300, 300), AppStyle.ResizingBehavior.AspectFit, fillColor);
        }
		public static void DrawPaymentTypeCash(Android.Graphics.Canvas canvas, Android.Graphics.RectF targetFrame, AppStyle.ResizingBehavior resizing, int fillColor)
		{
            // Draws three stroked ovals and then one filled path, all in fillColor.
            var paint = AppStyle.CacheForPaymentTypeCash.Paint;
            canvas.Save();
            var resizedFrame = AppStyle.CacheForPaymentTypeCash.ResizedFrame;
            ResizingBehaviorApply(resizing, AppStyle.CacheForPaymentTypeCash.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);
            var oval2Rect = AppStyle.CacheForPaymentTypeCash.Oval2Rect;
            // The first oval's rect is 112.9 by 112.9, so it is a circle centred near (61.5,
            // 191.6).
            oval2Rect.Set(5, 135.15f, 117.9f, 248.05f);
            var oval2Path = AppStyle.CacheForPaymentTypeCash.Oval2Path;
            oval2Path.Reset();
            oval2Path.AddOval(oval2Rect, Android.Graphics.Path.Direction.Cw);
            paint.Reset();
            paint.Flags = Android.Graphics.PaintFlags.AntiAlias;
            // StrokeWidth is in design units and is scaled by the canvas transform. A fitted frame
            // at factor 0.2 turns the 1-unit stroke into 0.2 pixels; with unequal X and Y factors,
            // the stroke is thicker in one direction than the other.
            paint.StrokeWidth = 1;
            paint.StrokeMiter = 10;
            // Each inner Save is matched by the Restore right after its draw, so the save depth
            // returns to the outer level before the next shape.
            canvas.Save();
            // Stroke style draws only the outline of the oval; fillColor serves as the stroke
            // color here.
            paint.SetStyle(Android.Graphics.Paint.Style.Stroke);
            paint.Color = new Android.Graphics.Color(fillColor);
            canvas.DrawPath(oval2Path, paint);
            canvas.Restore();
            var oval4Rect = AppStyle.CacheForPaymentTypeCash.Oval4Rect;
            // The second oval is 112.9 wide and 113.9 high, so it is slightly taller than it is
            // wide.
            oval4Rect.Set(182.1f, 117.2f, 295, 231.1f);
            var oval4Path = AppStyle.CacheForPaymentTypeCash.Oval4Path;
            oval4Path.Reset();
            oval4Path.AddOval(oval4Rect, Android.Graphics.Path.Direction.Cw);
            // The reset clears the previous oval's settings, so width, miter and style are set
            // again for this one.
            paint.Reset();
            paint.Flags = Android.Graphics.PaintFlags.AntiAlias;
            paint.StrokeWidth = 1;
            paint.StrokeMiter = 10;
            canvas.Save();
            paint.SetStyle(Android.Graphics.Paint.Style.Stroke);
            paint.Color = new Android.Graphics.Color(fillColor);
            canvas.DrawPath(oval4Path, paint);
            canvas.Restore();
            var oval6Rect = AppStyle.CacheForPaymentTypeCash.Oval6Rect;
            // The third and largest oval is a 164.3-unit circle centred at (170.3, 134.65); its x
            // range, 88.15 to 252.45, overlaps both smaller ovals.
            oval6Rect.Set(88.15f, 52.5f, 252.45f, 216.8f);
            var oval6Path = AppStyle.CacheForPaymentTypeCash.Oval6Path;
            oval6Path.Reset();
            oval6Path.AddOval(oval6Rect, Android.Graphics.Path.Direction.Cw);
            paint.Reset();
            paint.Flags = Android.Graphics.PaintFlags.AntiAlias;
            paint.StrokeWidth = 1;
            paint.StrokeMiter = 10;
            canvas.Save();
            paint.SetStyle(Android.Graphics.Paint.Style.Stroke);
            paint.Color = new Android.Graphics.Color(fillColor);
            canvas.DrawPath(oval6Path, paint);
            canvas.Restore();
            var bezierRect = AppStyle.CacheForPaymentTypeCash.BezierRect;
            // The glyph's single closed contour lies within x 138.63 to 196.86 and y 80.65 to
            // 186.51, which places it inside the large circle.
            bezierRect.Set(138.63f, 80.65f, 196.86f, 186.51f);
            var bezierPath = AppStyle.CacheForPaymentTypeCash.BezierPath;
            // The cached path is emptied first so the glyph is not appended to the previous call's
            // contour.
            bezierPath.Reset();
            bezierPath.MoveTo(174.63f, 126.29f);
            bezierPath.CubicTo(161.53f, 122.2f, 160.46f, 119.63f, 160.46f, 116.92f);
            bezierPath.CubicTo(160.46f, 113.94f, 164.22f, 110.73f, 172.49f, 110.73f);
            bezierPath.CubicTo(177.7f, 110.73f, 181.03f, 112.48f, 183.71f, 113.89f);
            bezierPath.CubicTo(184.51f, 114.31f, 185.22f, 114.68f, 185.86f, 114.96f);
            bezierPath.LineTo(189.76f, 116.67f);
            bezierPath.LineTo(196.04f, 101.67f);
            bezierPath.LineTo(191.05f, 99.37f);
            bezierPath.CubicTo(187.6f, 97.74f, 182.54f, 95.34f, 174.94f, 94.95f);
            bezierPath.LineTo(174.94f, 80.65f);
            bezierPath.LineTo(158.93f, 80.65f);
            bezierPath.LineTo(158.93f, 96.56f);
            bezierPath.CubicTo(145.64f, 100.31f, 142.73f, 110.09f, 142.73f, 117.95f);
            bezierPath.CubicTo(142.73f, 133.08f, 156.36f, 138.72f, 166.52f, 141.63f);
            bezierPath.CubicTo(178.77f, 145.43f, 179.78f, 148.42f, 179.78f, 151.41f);
            bezierPath.CubicTo(179.78f, 158.05f, 171.74f, 159.04f, 166.94f, 159.04f);
            bezierPath.CubicTo(157.64f, 159.04f, 154.54f, 156.32f, 150.25f, 152.55f);
            bezierPath.LineTo(144.38f, 147.48f);
            bezierPath.LineTo(138.63f, 162.87f);
            bezierPath.LineTo(140.13f, 164.73f);
            bezierPath.CubicTo(143.25f, 168.64f, 149.69f, 172.95f, 158.93f, 174.35f);
            bezierPath.LineTo(158.93f, 186.51f);
            bezierPath.LineTo(174.94f, 186.51f);
            bezierPath.LineTo(174.94f, 174.05f);
            bezierPath.CubicTo(194.64f, 170.59f, 196.86f, 156.75f, 196.86f, 150.69f);
            bezierPath.CubicTo(196.86f, 138.27f, 190.42f, 131.2f, 174.63f, 126.29f);
            bezierPath.Close();
            // Reset drops the StrokeWidth and StrokeMiter set for the ovals before the paint
            // switches to Fill for the glyph.
            paint.Reset();
            paint.Flags = Android.Graphics.PaintFlags.AntiAlias;
            paint.SetStyle(Android.Graphics.Paint.Style.Fill);
            paint.Color = new Android.Graphics.Color(fillColor);
            canvas.DrawPath(bezierPath, paint);
            // The outer Restore pairs with the Save at the start and undoes the Translate and
            // Scale.
            canvas.Restore();
			return;
		}
        /// <summary>
        /// Forwards to the full DrawBidCarouselCanvas overload with a 300 by 300 frame at the
        /// origin and AspectFit.
        /// </summary>
        public static void DrawBidCarouselCanvas(Android.Graphics.Canvas canvas, int fillColor)
        {
            DrawBidCarouselCanvas(canvas, new Android.Graphics.RectF(0, 0, 300, 300), AppStyle.ResizingBehavior.AspectFit, fillColor);
        }
	}
}
