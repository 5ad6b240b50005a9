/*
 * Draws three vector icons onto an Android Canvas: a credit status icon, an info icon and a
 * notification settings icon. Each full overload follows the same steps. It saves the canvas, fits
 * the icon's frame into the caller's target rectangle, then translates and scales so that the
 * hard-coded coordinates in a 0 to 300 space land inside that rectangle. It builds each shape into
 * a Path taken from a per-icon cache, fills it with a Paint from the same cache, and restores the
 * canvas. The short overloads draw at native 300 by 300 size with AspectFit by forwarding to the
 * full overload.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables.Shapes;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;


namespace NordeRo.GlobalBooker.CustomControl
{
    public partial class AppStyle
    {

		
		/// <summary>
		/// Paints a filled circle in fillColor, then two shapes in innerFillColor on top of it, all
		/// within the 0 to 300 coordinate space. Shapes drawn later cover earlier ones, so the
		/// circle is the backdrop.
		/// </summary>
		public static void DrawCreditStatusIcon(Android.Graphics.Canvas canvas, Android.Graphics.RectF targetFrame, ResizingBehavior resizing, int fillColor, int innerFillColor) {
        	// The Paint comes from the icon's cache rather than being created per call, which is
        	// why every shape below resets it before setting its own flags, style and colour.
        	Android.Graphics.Paint paint = CacheForCreditStatusIcon.Paint;

        	 // Pushes the caller's matrix and clip so the Translate and Scale below can be undone
        	 // by the matching Restore at the end; without the pair, the caller's later drawing
        	 // would stay shifted and scaled.
        	 canvas.Save();
        	var resizedFrame = CacheForCreditStatusIcon.ResizedFrame;
        	// Computes where the icon goes inside targetFrame under the chosen resizing rule and
        	// writes that placement into resizedFrame, which the next two lines read.
        	ResizingBehaviorApply(resizing, CacheForCreditStatusIcon.OriginalFrame, targetFrame, resizedFrame);
        	canvas.Translate(resizedFrame.Left, resizedFrame.Top);
        	// Maps the 300-unit drawing space onto the resized frame. For example, a 48 by 48
        	// frame at (10, 20) gives a scale of 48 / 300 = 0.16, so drawing point (150, 150)
        	// lands at (10 + 24, 20 + 24) = (34, 44).
        	canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);

        	//// Oval Drawing
        	RectF ovalRect = CacheForCreditStatusIcon.OvalRect;
        	// The rectangle spans 5 to 295 on both axes, so AddOval gives a circle centred at
        	// (150, 150) with radius 145, leaving a 5-unit margin inside the 300 box.
        	ovalRect.Set(5F, 5F, 295F, 295F);
        	Path ovalPath = CacheForCreditStatusIcon.OvalPath;
        	// The Path is reused from the cache, so Reset clears any contours it still holds
        	// before the oval is added; otherwise shapes from earlier draws would be filled again.
        	ovalPath.Reset();
        	ovalPath.AddOval(ovalRect, Android.Graphics.Path.Direction.Cw);

        	// Reset wipes every setting from the previous use, including stroke style and width,
        	// so only antialiasing and fill style apply here.
        	paint.Reset();
        	paint.Flags = PaintFlags.AntiAlias;
        	paint.SetStyle(Android.Graphics.Paint.Style.Fill);
        	// The int is read as a packed ARGB colour, so its top byte is alpha; a value whose
        	// alpha byte is zero paints nothing visible.
        	paint.Color = new Color(fillColor);
        	// The background circle is painted first, so both inner shapes drawn next in
        	// innerFillColor appear over it.
        	canvas.DrawPath(ovalPath, paint);

        	//// Bezier Drawing
        	RectF bezierRect = CacheForCreditStatusIcon.BezierRect;
        	bezierRect.Set(139.72F, 58.26F, 248.6F, 246.58F);
        	Path bezierPath = CacheForCreditStatusIcon.BezierPath;
        	bezierPath.Reset();
        	// One closed contour made of cubic segments and straight edges, all inside x 139.72 to
        	// 248.6 and y 58.26 to 246.58. It is filled as a single solid region.
        	bezierPath.MoveTo(229.99F, 58.26F);
        	bezierPath.CubicTo(230.46F, 81.15F, 230.06F, 104.05F, 230.19F, 126.95F);
        	bezierPath.CubicTo(229.53F, 132.77F, 231.54F, 138.99F, 228.98F, 144.5F);
        	bezierPath.CubicTo(203.69F, 170.7F, 177.58F, 196.15F, 151.87F, 221.96F);
        	bezierPath.CubicTo(148.84F, 226.05F, 144.5F, 228.96F, 139.72F, 230.56F);
        	bezierPath.LineTo(159.52F, 243.31F);
        	bezierPath.CubicTo(169.08F, 249.46F, 181.92F, 246.65F, 188.07F, 237.1F);
        	bezierPath.LineTo(248.01F, 143.97F);
        	bezierPath.CubicTo(248.54F, 143.14F, 248.72F, 142.1F, 248.52F, 141.14F);
        	bezierPath.LineTo(230.94F, 60.05F);
        	bezierPath.CubicTo(230.79F, 59.38F, 230.46F, 58.75F, 229.99F, 58.26F);
        	bezierPath.Close();

        	// Same paint preparation as for the circle but with innerFillColor, so this shape
        	// contrasts with the backdrop.
        	paint.Reset();
        	paint.Flags = PaintFlags.AntiAlias;
        	paint.SetStyle(Android.Graphics.Paint.Style.Fill);
        	paint.Color = new Color(innerFillColor);
        	canvas.DrawPath(bezierPath, paint);

        	//// Bezier 2 Drawing
        	RectF bezier2Rect = CacheForCreditStatusIcon.Bezier2Rect;
        	bezier2Rect.Set(51.4F, 53.42F, 225.32F, 227.18F);
        	Path bezier2Path = CacheForCreditStatusIcon.Bezier2Path;
        	bezier2Path.Reset();
        	// The first contour is the outer outline of this shape. The contours started by each
        	// later MoveTo lie inside it and are filled together in one DrawPath call.
        	bezier2Path.MoveTo(224.18F, 54.49F);
        	bezier2Path.CubicTo(223.49F, 53.82F, 222.54F, 53.43F, 221.57F, 53.43F);
        	bezier2Path.LineTo(138.4F, 53.42F);
        	bezier2Path.CubicTo(137.42F, 53.42F, 136.44F, 53.83F, 135.75F, 54.52F);
        	bezier2Path.LineTo(57.42F, 132.72F);
        	bezier2Path.CubicTo(49.39F, 140.75F, 49.39F, 153.86F, 57.42F, 161.9F);
        	bezier2Path.LineTo(116.71F, 221.16F);
        	bezier2Path.CubicTo(124.75F, 229.2F, 137.89F, 229.17F, 145.92F, 221.14F);
        	bezier2Path.LineTo(224.23F, 142.81F);
        	bezier2Path.CubicTo(224.92F, 142.12F, 225.32F, 141.14F, 225.32F, 140.16F);
        	bezier2Path.LineTo(225.32F, 57.19F);
        	bezier2Path.CubicTo(225.32F, 56.18F, 224.9F, 55.19F, 224.18F, 54.49F);
        	bezier2Path.Close();
        	// This contour is a closed loop around roughly (187.3, 91.3). Under the Path's fill
        	// rule, an inner contour wound opposite to the outer one becomes a cut-out that shows
        	// the circle's fillColor through it.
        	bezier2Path.MoveTo(202.99F, 75.62F);
        	bezier2Path.CubicTo(211.64F, 84.28F, 211.64F, 98.3F, 202.99F, 106.95F);
        	bezier2Path.CubicTo(194.34F, 115.6F, 180.31F, 115.62F, 171.65F, 106.96F);
        	bezier2Path.CubicTo(163, 98.31F, 163, 84.27F, 171.65F, 75.61F);
        	bezier2Path.CubicTo(180.31F, 66.96F, 194.34F, 66.97F, 202.99F, 75.62F);
        	bezier2Path.Close();
        	// A long contour with several short straight runs and rounded ends. Like the others,
        	// it either fills or cuts out depending on its winding relative to the surrounding
        	// contour.
        	bezier2Path.MoveTo(161.3F, 117.31F);
        	bezier2Path.CubicTo(162.47F, 118.47F, 162.47F, 120.33F, 161.3F, 121.5F);
        	bezier2Path.LineTo(156.35F, 126.45F);
        	bezier2Path.CubicTo(158.53F, 128.98F, 160.27F, 131.71F, 161.36F, 134.37F);
        	bezier2Path.CubicTo(162.35F, 136.87F, 162.72F, 139.52F, 162.5F, 142.35F);
        	bezier2Path.CubicTo(162.36F, 144.54F, 161.97F, 146.53F, 161.29F, 148.31F);
        	bezier2Path.CubicTo(160.62F, 150.1F, 159.77F, 151.52F, 158.75F, 152.54F);
        	bezier2Path.CubicTo(157.61F, 153.68F, 156.19F, 154.25F, 154.53F, 154.25F);
        	bezier2Path.CubicTo(152.86F, 154.25F, 151.45F, 153.65F, 150.26F, 152.47F);
        	bezier2Path.CubicTo(148.03F, 150.23F, 147.79F, 147.58F, 149.55F, 144.5F);
        	bezier2Path.CubicTo(151.64F, 140.9F, 151.73F, 137.2F, 149.8F, 133.4F);
        	bezier2Path.CubicTo(149.75F, 133.32F, 149.69F, 133.24F, 149.64F, 133.16F);
        	bezier2Path.LineTo(135.44F, 147.36F);
        	bezier2Path.LineTo(135.57F, 147.62F);
        	bezier2Path.CubicTo(137.62F, 151.22F, 139.16F, 154.17F, 140.19F, 156.49F);
        	bezier2Path.CubicTo(141.23F, 158.8F, 141.81F, 161.22F, 141.92F, 163.75F);
        	bezier2Path.CubicTo(142.08F, 166.42F, 141.66F, 169.01F, 140.68F, 171.52F);
        	bezier2Path.CubicTo(139.7F, 174.03F, 138.19F, 176.31F, 136.11F, 178.39F);
        	bezier2Path.CubicTo(133.51F, 180.99F, 130.48F, 182.81F, 127F, 183.86F);
        	bezier2Path.CubicTo(123.51F, 184.91F, 119.84F, 184.96F, 116.04F, 184.02F);
        	bezier2Path.CubicTo(112.02F, 182.88F, 108.18F, 180.7F, 104.88F, 177.92F);
        	bezier2Path.LineTo(99.92F, 182.88F);
        	bezier2Path.CubicTo(98.75F, 184.05F, 96.89F, 184.05F, 95.73F, 182.88F);
        	bezier2Path.CubicTo(94.57F, 181.72F, 94.56F, 179.85F, 95.72F, 178.69F);
        	bezier2Path.LineTo(100.68F, 173.73F);
        	bezier2Path.CubicTo(98.4F, 171.01F, 96.61F, 168.02F, 95.52F, 165F);
        	bezier2Path.CubicTo(94.49F, 162.05F, 94.01F, 159.2F, 94.1F, 156.44F);
        	bezier2Path.CubicTo(94.19F, 153.68F, 94.68F, 151.21F, 95.59F, 149.03F);
        	bezier2Path.CubicTo(96.49F, 146.85F, 97.68F, 145.03F, 99.16F, 143.55F);
        	bezier2Path.CubicTo(100.25F, 142.46F, 101.66F, 141.9F, 103.4F, 141.88F);
        	bezier2Path.CubicTo(105.13F, 141.86F, 106.64F, 142.47F, 107.91F, 143.75F);
        	bezier2Path.CubicTo(108.94F, 144.77F, 109.56F, 145.89F, 109.79F, 147.07F);
        	bezier2Path.CubicTo(110.02F, 148.26F, 109.84F, 149.41F, 109.25F, 150.55F);
        	bezier2Path.CubicTo(108F, 153.04F, 107.09F, 155.01F, 106.56F, 156.46F);
        	bezier2Path.CubicTo(106.02F, 157.9F, 105.8F, 159.49F, 105.9F, 161.23F);
        	bezier2Path.CubicTo(106F, 162.98F, 106.46F, 164.79F, 107.55F, 166.75F);
        	bezier2Path.CubicTo(107.55F, 166.75F, 107.58F, 166.79F, 107.59F, 166.82F);
        	bezier2Path.LineTo(123.57F, 150.84F);
        	bezier2Path.CubicTo(121.37F, 146.97F, 119.77F, 143.49F, 118.76F, 140.42F);
        	bezier2Path.CubicTo(117.74F, 137.33F, 117.55F, 134.2F, 118.19F, 131F);
        	bezier2Path.CubicTo(118.83F, 127.81F, 120.65F, 124.71F, 123.66F, 121.7F);
        	bezier2Path.CubicTo(127.58F, 117.78F, 132.05F, 115.82F, 137.05F, 115.81F);
        	bezier2Path.CubicTo(142.19F, 115.81F, 147.61F, 118.47F, 152.14F, 122.27F);
        	bezier2Path.LineTo(157.11F, 117.3F);
        	bezier2Path.CubicTo(158.27F, 116.14F, 160.14F, 116.15F, 161.3F, 117.31F);
        	bezier2Path.LineTo(161.3F, 117.31F);
        	bezier2Path.Close();
        	// Two small closed pieces follow, one here and one at 143. They add to or cut out of
        	// the shape under the same fill rule as the contours above.
        	bezier2Path.MoveTo(145.53F, 128.88F);
        	bezier2Path.CubicTo(143.76F, 127.46F, 140.83F, 126.83F, 138.85F, 126.69F);
        	bezier2Path.CubicTo(136.84F, 126.56F, 134.89F, 127.43F, 133F, 129.33F);
        	bezier2Path.CubicTo(131.2F, 131.13F, 130.35F, 132.99F, 130.43F, 134.92F);
        	bezier2Path.CubicTo(130.51F, 136.83F, 131.18F, 139.18F, 132.45F, 141.95F);
        	bezier2Path.LineTo(145.53F, 128.88F);
        	bezier2Path.Close();
        	bezier2Path.MoveTo(126.54F, 156.26F);
        	bezier2Path.LineTo(111.49F, 171.31F);
        	bezier2Path.CubicTo(111.56F, 171.37F, 111.63F, 171.43F, 111.71F, 171.49F);
        	bezier2Path.CubicTo(114.46F, 173.33F, 117.16F, 174.17F, 119.81F, 174.04F);
        	bezier2Path.CubicTo(122.45F, 173.9F, 124.69F, 172.92F, 126.54F, 171.07F);
        	bezier2Path.CubicTo(128.52F, 169.09F, 129.44F, 166.94F, 129.3F, 164.64F);
        	bezier2Path.CubicTo(129.17F, 162.34F, 128.29F, 159.64F, 126.67F, 156.52F);
        	bezier2Path.LineTo(126.54F, 156.26F);
        	bezier2Path.LineTo(126.54F, 156.26F);
        	bezier2Path.Close();

        	// All contours of this Path are filled in one call, so overlapping regions are
        	// resolved by the Path's fill rule, not by painting order.
        	paint.Reset();
        	paint.Flags = PaintFlags.AntiAlias;
        	paint.SetStyle(Android.Graphics.Paint.Style.Fill);
        	paint.Color = new Color(innerFillColor);
        	canvas.DrawPath(bezier2Path, paint);

        	 // Pops the Save from the start of the method, undoing the translate and scale so the
        	 // caller's canvas state is as it was before the call.
        	 canvas.Restore();
        }

        /// <summary>
        /// Draws the info icon at native size. The frame (0, 0, 300, 300) with AspectFit matches
        /// the 300-unit drawing space, so the scale factor works out to 1 in each direction when
        /// the icon's frame has that size. A new RectF is allocated on each call.
        /// </summary>
        public static void DrawInfoIcon(Android.Graphics.Canvas canvas, int infoIconColor) {
			DrawInfoIcon(canvas, new RectF(0,0,300,300), ResizingBehavior.AspectFit, infoIconColor);
		}

        /// <summary>
        /// Draws all three shapes in the single colour infoIconColor: a ring, a dot and a rounded
        /// bar. The areas between them show whatever is already on the canvas.
        /// </summary>
        public static void DrawInfoIcon(Android.Graphics.Canvas canvas, Android.Graphics.RectF targetFrame, ResizingBehavior resizing, int infoIconColor) {

            // The cached Paint is shared by all three shapes here and is reset before each use.
            Android.Graphics.Paint paint = CacheForInfoIcon.Paint;

            // Balanced by the Restore at the end of the method; the translate and scale that
            // follow apply only between the two calls.
            canvas.Save();
            var resizedFrame = CacheForInfoIcon.ResizedFrame;
            ResizingBehaviorApply(resizing, CacheForInfoIcon.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            // Same mapping as the other icons: the hard-coded coordinates assume a 300-unit
            // square, and each axis is scaled separately, so a non-square resized frame stretches
            // the icon.
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);

            //// Bezier Drawing
            RectF bezierRect = CacheForInfoIcon.BezierRect;
            bezierRect.Set(5F, 5F, 295F, 295F);
            Path bezierPath = CacheForInfoIcon.BezierPath;
            bezierPath.Reset();
            // The outer contour is a circle of radius 145 around (150, 150), traced top, left,
            // bottom, right, from four cubic quarter arcs.
            bezierPath.MoveTo(150F, 5F);
            bezierPath.CubicTo(70.05F, 5F, 5F, 70.04F, 5F, 150F);
            bezierPath.CubicTo(5F, 229.96F, 70.05F, 295F, 150F, 295F);
            bezierPath.CubicTo(229.95F, 295F, 295F, 229.96F, 295F, 150F);
            bezierPath.CubicTo(295F, 70.04F, 229.95F, 5F, 150F, 5F);
            bezierPath.Close();
            // The inner contour has radius 127.15 (150 - 22.85) and runs bottom, left, top, right,
            // the opposite winding to the outer one. Under the default winding fill the area
            // inside it counts to zero and stays empty, which leaves a ring 17.85 units thick.
            bezierPath.MoveTo(150F, 277.15F);
            bezierPath.CubicTo(79.89F, 277.15F, 22.85F, 220.11F, 22.85F, 150F);
            bezierPath.CubicTo(22.85F, 79.89F, 79.89F, 22.85F, 150F, 22.85F);
            bezierPath.CubicTo(220.11F, 22.85F, 277.15F, 79.89F, 277.15F, 150F);
            bezierPath.CubicTo(277.15F, 220.11F, 220.11F, 277.15F, 150F, 277.15F);
            bezierPath.Close();

            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Android.Graphics.Paint.Style.Fill);
            paint.Color = new Color(infoIconColor);
            canvas.DrawPath(bezierPath, paint);

            //// Oval Drawing
            RectF ovalRect = CacheForInfoIcon.OvalRect;
            // A circle of diameter 29.69 centred at about (149.5, 91.05), above the bar drawn
            // next.
            ovalRect.Set(134.67F, 76.2F, 164.36F, 105.89F);
            Path ovalPath = CacheForInfoIcon.OvalPath;
            ovalPath.Reset();
            ovalPath.AddOval(ovalRect, Android.Graphics.Path.Direction.Cw);

            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Android.Graphics.Paint.Style.Fill);
            paint.Color = new Color(infoIconColor);
            canvas.DrawPath(ovalPath, paint);

            //// Rectangle Drawing
            RectF rectangleRect = CacheForInfoIcon.RectangleRect;
            // The bar is 18 units wide (140.15 to 158.15) and 94 tall (130.35 to 224.35), centred
            // near x = 149.15, close to the ring's centre line at 150.
            rectangleRect.Set(140.15F, 130.35F, 158.15F, 224.35F);
            Path rectanglePath = CacheForInfoIcon.RectanglePath;
            rectanglePath.Reset();
            // The corner radius of 2 is in the 300-unit space, so it shrinks with the icon; at a
            // 0.16 scale it is about 0.3 pixels.
            rectanglePath.AddRoundRect(rectangleRect, 2f, 2f, Android.Graphics.Path.Direction.Cw);

            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Android.Graphics.Paint.Style.Fill);
            paint.Color = new Color(infoIconColor);
            canvas.DrawPath(rectanglePath, paint);

            // Restores the canvas saved at the start, removing this method's translate and scale.
            canvas.Restore();
        }

       
		/// <summary>
		/// Convenience overload that draws the notification settings icon at native 300 by 300 size
		/// with AspectFit. Each call allocates a new RectF for the frame.
		/// </summary>
		public static void DrawNotificationsSettingsIcon(Android.Graphics.Canvas canvas, int fillColor, int innerFillColor) {
			DrawNotificationsSettingsIcon(canvas, new RectF(0,0,300,300), ResizingBehavior.AspectFit, fillColor, innerFillColor);
		}


        /// <summary>
        /// Paints a backdrop circle in fillColor, then several shapes in innerFillColor, two of
        /// them also outlined in white. Oval 2, the ring in Bezier 3 and the inner contour of
        /// Bezier 4 all share the centre (183.56, 145.15) in the 300-unit space, so they nest
        /// around one point.
        /// </summary>
        public static void DrawNotificationsSettingsIcon(Android.Graphics.Canvas canvas, Android.Graphics.RectF targetFrame, ResizingBehavior resizing, int fillColor, int innerFillColor) {

            Android.Graphics.Paint paint = CacheForNotificationsSettingsIcon.Paint;

            canvas.Save();
            var resizedFrame = CacheForNotificationsSettingsIcon.ResizedFrame;
            ResizingBehaviorApply(resizing, CacheForNotificationsSettingsIcon.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            // Scales the 300-unit coordinates into the resized frame, as in the other icons; all
            // the coordinates below assume this transform.
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);

            //// Oval Drawing
            RectF ovalRect = CacheForNotificationsSettingsIcon.OvalRect;
            // Backdrop circle of radius 145 centred at (150, 150), painted first so everything
            // else lies on top of it.
            ovalRect.Set(5F, 5F, 295F, 295F);
            Path ovalPath = CacheForNotificationsSettingsIcon.OvalPath;
            ovalPath.Reset();
            ovalPath.AddOval(ovalRect, Android.Graphics.Path.Direction.Cw);

            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Android.Graphics.Paint.Style.Fill);
            paint.Color = new Color(fillColor);
            canvas.DrawPath(ovalPath, paint);

            //// Oval 2 Drawing
            RectF oval2Rect = CacheForNotificationsSettingsIcon.Oval2Rect;
            // A small dot of radius 7.9 centred at (183.55, 145.15), the innermost piece of the
            // nested shapes around that point.
            oval2Rect.Set(175.65F, 137.25F, 191.45F, 153.05F);
            Path oval2Path = CacheForNotificationsSettingsIcon.Oval2Path;
            oval2Path.Reset();
            oval2Path.AddOval(oval2Rect, Android.Graphics.Path.Direction.Cw);

            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Android.Graphics.Paint.Style.Fill);
            paint.Color = new Color(innerFillColor);
            canvas.DrawPath(oval2Path, paint);

            //// Bezier Drawing
            RectF bezierRect = CacheForNotificationsSettingsIcon.BezierRect;
            bezierRect.Set(53.79F, 123.81F, 183.04F, 263.82F);
            Path bezierPath = CacheForNotificationsSettingsIcon.BezierPath;
            bezierPath.Reset();
            // A single closed contour. Several of its points, such as (146.08, 202.09) and
            // (117.41, 123.81), also appear in Bezier 4 below, so the two shapes share part of
            // their boundary.
            bezierPath.MoveTo(146.08F, 202.09F);
            bezierPath.CubicTo(145.86F, 200.91F, 146.15F, 199.68F, 146.89F, 198.72F);
            bezierPath.CubicTo(150.6F, 193.91F, 150.19F, 187.06F, 145.92F, 182.8F);
            bezierPath.CubicTo(141.76F, 178.65F, 134.67F, 178.23F, 129.99F, 181.83F);
            bezierPath.CubicTo(129.04F, 182.57F, 127.81F, 182.85F, 126.62F, 182.64F);
            bezierPath.CubicTo(125.44F, 182.41F, 124.41F, 181.68F, 123.79F, 180.64F);
            bezierPath.CubicTo(120.38F, 174.93F, 117.83F, 168.76F, 116.2F, 162.32F);
            bezierPath.CubicTo(115.9F, 161.15F, 116.12F, 159.9F, 116.8F, 158.9F);
            bezierPath.CubicTo(117.48F, 157.9F, 118.56F, 157.24F, 119.75F, 157.09F);
            bezierPath.CubicTo(125.78F, 156.31F, 130.32F, 151.18F, 130.32F, 145.15F);
            bezierPath.CubicTo(130.32F, 139.11F, 125.78F, 133.98F, 119.75F, 133.2F);
            bezierPath.CubicTo(118.56F, 133.05F, 117.48F, 132.39F, 116.8F, 131.39F);
            bezierPath.CubicTo(116.12F, 130.39F, 115.9F, 129.15F, 116.2F, 127.98F);
            bezierPath.CubicTo(116.56F, 126.57F, 116.96F, 125.19F, 117.41F, 123.81F);
            bezierPath.CubicTo(117.26F, 123.83F, 117.11F, 123.85F, 116.97F, 123.88F);
            bezierPath.CubicTo(112.77F, 124.77F, 110.51F, 128.56F, 110.98F, 132.15F);
            bezierPath.CubicTo(111.12F, 133.25F, 110.43F, 134.28F, 109.34F, 134.46F);
            bezierPath.CubicTo(101.63F, 135.72F, 95.49F, 138.67F, 90.91F, 143.29F);
            bezierPath.CubicTo(85.78F, 148.48F, 83.6F, 155.56F, 83.43F, 162.73F);
            bezierPath.CubicTo(83.32F, 167.13F, 83.23F, 171.49F, 82.73F, 175.86F);
            bezierPath.CubicTo(82.24F, 180.17F, 81.48F, 184.44F, 80.43F, 188.65F);
            bezierPath.CubicTo(79.25F, 193.44F, 77.71F, 198.14F, 75.84F, 202.7F);
            bezierPath.CubicTo(71.13F, 214.18F, 64.32F, 223.95F, 55.41F, 232.01F);
            bezierPath.CubicTo(53.85F, 233.42F, 53.35F, 235.7F, 54.19F, 237.63F);
            bezierPath.CubicTo(54.69F, 238.77F, 55.42F, 239.82F, 56.38F, 240.79F);
            bezierPath.CubicTo(58.36F, 242.77F, 60.71F, 243.76F, 63.42F, 243.76F);
            bezierPath.LineTo(96.51F, 243.76F);
            bezierPath.CubicTo(97.55F, 243.76F, 98.41F, 244.56F, 98.49F, 245.59F);
            bezierPath.CubicTo(98.88F, 250.33F, 100.81F, 254.43F, 104.27F, 257.9F);
            bezierPath.CubicTo(112.17F, 265.8F, 124.66F, 265.8F, 132.56F, 257.9F);
            bezierPath.CubicTo(136.02F, 254.43F, 137.95F, 250.33F, 138.34F, 245.59F);
            bezierPath.CubicTo(138.43F, 244.56F, 139.29F, 243.76F, 140.32F, 243.76F);
            bezierPath.LineTo(173.42F, 243.76F);
            bezierPath.CubicTo(176.12F, 243.76F, 178.47F, 242.77F, 180.45F, 240.79F);
            bezierPath.CubicTo(181.41F, 239.82F, 182.15F, 238.77F, 182.64F, 237.63F);
            bezierPath.CubicTo(183.48F, 235.7F, 182.98F, 233.42F, 181.42F, 232.01F);
            bezierPath.CubicTo(175.12F, 226.31F, 169.89F, 219.74F, 165.69F, 212.33F);
            bezierPath.CubicTo(159.49F, 210.68F, 153.57F, 208.2F, 148.07F, 204.93F);
            bezierPath.CubicTo(147.03F, 204.31F, 146.31F, 203.28F, 146.08F, 202.09F);
            bezierPath.Close();

            // Fills the shape first; the white outline below is then drawn over its edge.
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Android.Graphics.Paint.Style.Fill);
            paint.Color = new Color(innerFillColor);
            canvas.DrawPath(bezierPath, paint);

            // Reset drops the fill style set above before the outline settings are applied;
            // without it, the stroke would inherit leftover state.
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            // The stroke width of 1 is in the 300-unit space, so the outline scales with the icon;
            // at a 0.16 scale it becomes about 0.16 pixels wide.
            paint.StrokeWidth = 1F;
            // A miter limit of 10 bounds how far sharp corners extend before the join is drawn
            // bevelled instead.
            paint.StrokeMiter = 10F;
            canvas.Save();
            paint.SetStyle(Android.Graphics.Paint.Style.Stroke);
            paint.Color = Android.Graphics.Color.White;
            // Redraws the same Path as a white outline, ignoring both colour parameters, so this
            // edge is white whatever colours the caller passes.
            canvas.DrawPath(bezierPath, paint);
            canvas.Restore();

            //// Bezier 3 Drawing
            RectF bezier3Rect = CacheForNotificationsSettingsIcon.Bezier3Rect;
            bezier3Rect.Set(155.38F, 116.96F, 211.75F, 173.34F);
            Path bezier3Path = CacheForNotificationsSettingsIcon.Bezier3Path;
            bezier3Path.Reset();
            // The inner circle has radius 20.02 (203.58 - 183.56) and is traced top, right,
            // bottom, left.
            bezier3Path.MoveTo(183.56F, 125.13F);
            bezier3Path.CubicTo(194.6F, 125.13F, 203.58F, 134.11F, 203.58F, 145.15F);
            bezier3Path.CubicTo(203.58F, 156.19F, 194.6F, 165.16F, 183.56F, 165.16F);
            bezier3Path.CubicTo(172.53F, 165.16F, 163.55F, 156.19F, 163.55F, 145.15F);
            bezier3Path.CubicTo(163.55F, 134.11F, 172.53F, 125.13F, 183.56F, 125.13F);
            bezier3Path.Close();
            // The outer circle has radius 28.19 (211.75 - 183.56) and is traced bottom, right,
            // top, left, opposite to the inner one. The winding fill therefore leaves the inner
            // disc empty, giving a ring about 8.2 units wide around the dot.
            bezier3Path.MoveTo(183.56F, 173.34F);
            bezier3Path.CubicTo(199.11F, 173.34F, 211.75F, 160.69F, 211.75F, 145.15F);
            bezier3Path.CubicTo(211.75F, 129.6F, 199.11F, 116.96F, 183.56F, 116.96F);
            bezier3Path.CubicTo(168.02F, 116.96F, 155.38F, 129.6F, 155.38F, 145.15F);
            bezier3Path.CubicTo(155.38F, 160.69F, 168.02F, 173.34F, 183.56F, 173.34F);
            bezier3Path.Close();

            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Android.Graphics.Paint.Style.Fill);
            paint.Color = new Color(innerFillColor);
            canvas.DrawPath(bezier3Path, paint);

            //// Bezier 4 Drawing
            RectF bezier4Rect = CacheForNotificationsSettingsIcon.Bezier4Rect;
            bezier4Rect.Set(116.07F, 77.65F, 251.07F, 212.65F);
            Path bezier4Path = CacheForNotificationsSettingsIcon.Bezier4Path;
            bezier4Path.Reset();
            // The first contour is a closed loop around (183.56, 145.15) with a radius of about
            // 36.64 (220.2 - 183.56). It is wound opposite to the outline that follows, which
            // makes it a hole, so the ring and dot inside it show against the layer below.
            bezier4Path.MoveTo(183.56F, 181.78F);
            bezier4Path.CubicTo(171.1F, 181.78F, 160.07F, 175.51F, 153.45F, 165.97F);
            bezier4Path.CubicTo(149.35F, 160.05F, 146.93F, 152.88F, 146.93F, 145.15F);
            bezier4Path.CubicTo(146.93F, 144.9F, 146.95F, 144.66F, 146.95F, 144.41F);
            bezier4Path.CubicTo(147.35F, 124.55F, 163.62F, 108.51F, 183.56F, 108.51F);
            bezier4Path.CubicTo(203.77F, 108.51F, 220.2F, 124.94F, 220.2F, 145.15F);
            bezier4Path.CubicTo(220.2F, 165.35F, 203.77F, 181.78F, 183.56F, 181.78F);
            bezier4Path.Close();
            // The outer outline, built from many short cubic segments and closed at 431. Its
            // coordinates repeat at regular turns around the same centre.
            bezier4Path.MoveTo(247.39F, 157.09F);
            bezier4Path.CubicTo(241.36F, 156.31F, 236.81F, 151.18F, 236.81F, 145.15F);
            bezier4Path.CubicTo(236.81F, 139.11F, 241.36F, 133.98F, 247.39F, 133.2F);
            bezier4Path.CubicTo(248.58F, 133.05F, 249.66F, 132.39F, 250.34F, 131.39F);
            bezier4Path.CubicTo(251.02F, 130.39F, 251.24F, 129.15F, 250.94F, 127.98F);
            bezier4Path.CubicTo(249.3F, 121.53F, 246.75F, 115.36F, 243.35F, 109.65F);
            bezier4Path.CubicTo(242.73F, 108.61F, 241.7F, 107.88F, 240.51F, 107.66F);
            bezier4Path.CubicTo(239.31F, 107.44F, 238.09F, 107.73F, 237.14F, 108.47F);
            bezier4Path.CubicTo(232.48F, 112.06F, 225.38F, 111.66F, 221.22F, 107.5F);
            bezier4Path.CubicTo(216.95F, 103.23F, 216.53F, 96.39F, 220.24F, 91.58F);
            bezier4Path.CubicTo(220.98F, 90.62F, 221.29F, 89.39F, 221.05F, 88.21F);
            bezier4Path.CubicTo(220.83F, 87.02F, 220.1F, 85.98F, 219.07F, 85.37F);
            bezier4Path.CubicTo(213.36F, 81.97F, 207.2F, 79.42F, 200.74F, 77.77F);
            bezier4Path.CubicTo(199.56F, 77.48F, 198.33F, 77.7F, 197.33F, 78.37F);
            bezier4Path.CubicTo(196.33F, 79.05F, 195.67F, 80.13F, 195.51F, 81.33F);
            bezier4Path.CubicTo(194.73F, 87.35F, 189.6F, 91.9F, 183.56F, 91.9F);
            bezier4Path.CubicTo(177.53F, 91.9F, 172.4F, 87.35F, 171.63F, 81.33F);
            bezier4Path.CubicTo(171.47F, 80.13F, 170.81F, 79.05F, 169.81F, 78.37F);
            bezier4Path.CubicTo(168.82F, 77.7F, 167.58F, 77.48F, 166.4F, 77.77F);
            bezier4Path.CubicTo(159.93F, 79.42F, 153.77F, 81.97F, 148.07F, 85.37F);
            bezier4Path.CubicTo(147.03F, 85.98F, 146.3F, 87.02F, 146.08F, 88.21F);
            bezier4Path.CubicTo(145.85F, 89.39F, 146.15F, 90.62F, 146.89F, 91.58F);
            bezier4Path.CubicTo(150.6F, 96.39F, 150.19F, 103.23F, 145.92F, 107.5F);
            bezier4Path.CubicTo(141.76F, 111.65F, 134.66F, 112.07F, 130F, 108.47F);
            bezier4Path.CubicTo(129.04F, 107.73F, 127.81F, 107.44F, 126.62F, 107.66F);
            bezier4Path.CubicTo(125.44F, 107.88F, 124.41F, 108.61F, 123.79F, 109.65F);
            bezier4Path.CubicTo(121.13F, 114.13F, 118.99F, 118.87F, 117.41F, 123.81F);
            bezier4Path.CubicTo(116.96F, 125.19F, 116.56F, 126.58F, 116.2F, 127.98F);
            bezier4Path.CubicTo(115.9F, 129.16F, 116.12F, 130.39F, 116.8F, 131.39F);
            bezier4Path.CubicTo(117.48F, 132.39F, 118.56F, 133.05F, 119.75F, 133.2F);
            bezier4Path.CubicTo(125.78F, 133.98F, 130.32F, 139.11F, 130.32F, 145.15F);
            bezier4Path.CubicTo(130.32F, 151.18F, 125.78F, 156.31F, 119.75F, 157.09F);
            bezier4Path.CubicTo(118.56F, 157.24F, 117.48F, 157.91F, 116.8F, 158.9F);
            bezier4Path.CubicTo(116.12F, 159.91F, 115.9F, 161.15F, 116.2F, 162.32F);
            bezier4Path.CubicTo(117.83F, 168.76F, 120.38F, 174.93F, 123.79F, 180.64F);
            bezier4Path.CubicTo(124.41F, 181.68F, 125.44F, 182.41F, 126.62F, 182.64F);
            bezier4Path.CubicTo(127.81F, 182.85F, 129.04F, 182.57F, 129.99F, 181.84F);
            bezier4Path.CubicTo(134.67F, 178.23F, 141.76F, 178.65F, 145.92F, 182.8F);
            bezier4Path.CubicTo(150.19F, 187.06F, 150.6F, 193.91F, 146.89F, 198.72F);
            bezier4Path.CubicTo(146.15F, 199.68F, 145.86F, 200.91F, 146.08F, 202.09F);
            bezier4Path.CubicTo(146.31F, 203.28F, 147.03F, 204.31F, 148.07F, 204.93F);
            bezier4Path.CubicTo(153.57F, 208.2F, 159.49F, 210.68F, 165.69F, 212.33F);
            bezier4Path.CubicTo(165.93F, 212.39F, 166.16F, 212.46F, 166.4F, 212.52F);
            bezier4Path.CubicTo(166.74F, 212.61F, 167.09F, 212.65F, 167.44F, 212.65F);
            bezier4Path.CubicTo(168.28F, 212.65F, 169.1F, 212.4F, 169.81F, 211.92F);
            bezier4Path.CubicTo(170.81F, 211.24F, 171.47F, 210.16F, 171.63F, 208.97F);
            bezier4Path.CubicTo(172.4F, 202.94F, 177.53F, 198.39F, 183.56F, 198.39F);
            bezier4Path.CubicTo(189.6F, 198.39F, 194.73F, 202.94F, 195.51F, 208.97F);
            bezier4Path.CubicTo(195.67F, 210.16F, 196.33F, 211.24F, 197.33F, 211.92F);
            bezier4Path.CubicTo(198.33F, 212.6F, 199.56F, 212.82F, 200.74F, 212.52F);
            bezier4Path.CubicTo(207.2F, 210.88F, 213.36F, 208.32F, 219.06F, 204.93F);
            bezier4Path.CubicTo(220.1F, 204.31F, 220.82F, 203.28F, 221.05F, 202.09F);
            bezier4Path.CubicTo(221.28F, 200.91F, 220.98F, 199.68F, 220.24F, 198.73F);
            bezier4Path.CubicTo(216.54F, 193.91F, 216.96F, 187.06F, 221.22F, 182.8F);
            bezier4Path.CubicTo(225.38F, 178.64F, 232.48F, 178.24F, 237.14F, 181.84F);
            bezier4Path.CubicTo(238.09F, 182.57F, 239.32F, 182.86F, 240.51F, 182.64F);
            bezier4Path.CubicTo(241.7F, 182.41F, 242.73F, 181.68F, 243.35F, 180.64F);
            bezier4Path.CubicTo(246.75F, 174.93F, 249.3F, 168.76F, 250.94F, 162.32F);
            bezier4Path.CubicTo(251.24F, 161.15F, 251.02F, 159.91F, 250.34F, 158.91F);
            bezier4Path.CubicTo(249.66F, 157.91F, 248.58F, 157.24F, 247.39F, 157.09F);
            bezier4Path.Close();

            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Android.Graphics.Paint.Style.Fill);
            paint.Color = new Color(innerFillColor);
            canvas.DrawPath(bezier4Path, paint);

            // Same outline step as for the first Bezier: the paint is reset, then a 1-unit white
            // stroke is drawn over the filled shape's edges, including the hole's edge.
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.StrokeWidth = 1F;
            paint.StrokeMiter = 10F;
            canvas.Save();
            paint.SetStyle(Android.Graphics.Paint.Style.Stroke);
            paint.Color = Android.Graphics.Color.White;
            canvas.DrawPath(bezier4Path, paint);
            canvas.Restore();


            // Pops the Save made at the start of the method, so the caller's canvas keeps no trace
            // of this method's transform.
            canvas.Restore();
        }


        /// <summary>
        /// Draws the bookings settings icon into a 300 by 300 frame with AspectFit by forwarding to
        /// the overload that takes a target frame and resizing behaviour. A new RectF is created on
        /// every call.
        /// </summary>
        public static void DrawBookingsSettingsIcon(Android.Graphics.Canvas canvas, int fillColor, int innerFillColor) {
            DrawBookingsSettingsIcon(canvas, new RectF(0,0,300,300), ResizingBehavior.AspectFit, fillColor, innerFillColor);

            }


    }
}
