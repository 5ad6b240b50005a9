/*
 * Draws share and ride-pay menu icons onto an Android Canvas, with overloads (including one for
 * the parent tracker icon) that supply a default 300 by 300 frame and AspectFit resizing. Each
 * full drawing method fits its 300-unit design square into the caller's target frame through
 * ResizingBehaviorApply, then translates and scales the canvas, rebuilds its paths from fixed
 * coordinates and fills or strokes them in the given color. Paint, path, rect and frame objects
 * come from per-icon static caches and are reset and refilled on every call instead of being
 * allocated. Canvas changes are bracketed by Save and Restore, so the caller's transform is left
 * as it was.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Util;

namespace NordeRo.GlobalBooker.CustomControl
{
	public partial class AppStyle
	{
		/// <summary>
		/// Draws the share icon, three discs joined by straight connectors with a smaller circle
		/// inside each disc, as one filled path scaled into targetFrame.
		/// </summary>
		public static void DrawShareMenuIcon(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int menuIconColor)
		{
			// The Paint is held in the cache and reused across calls, so it is reset before use
			// below.
			var paint = CacheForShareMenuIcon.Paint;
			// Paired with the Restore at the end, so the translate and scale below do not leak
			// into the caller's later drawing.
			canvas.Save();
			var resizedFrame = CacheForShareMenuIcon.ResizedFrame;
			// resizedFrame is passed in to receive the fitted frame, which the next two lines read
			// for the offset and scale.
			ResizingBehaviorApply(resizing, CacheForShareMenuIcon.OriginalFrame, targetFrame, resizedFrame);
			canvas.Translate(resizedFrame.Left, resizedFrame.Top);
			// Maps the 300-unit design square onto the fitted frame; for example a frame 48 wide
			// gives 48 / 300 = 0.16, so the design x of 262.5 lands at 42.
			canvas.Scale(resizedFrame.Width() / 300.00f, resizedFrame.Height() / 300.00f);

			var shareMenuIconShapeRect = CacheForShareMenuIcon.ShareMenuIconShapeRect;
			shareMenuIconShapeRect.Set(0.00f, 0.00f, 300.00f, 300.00f);
			var shareMenuIconShapePath = CacheForShareMenuIcon.ShareMenuIconShapePath;
			// The cached path keeps its contours between calls, so without this Reset every call
			// would append another copy of the outline.
			shareMenuIconShapePath.Reset();
			// The outer contour starts at the top of the bottom-right disc (center 262.5, 262.5,
			// radius 37.5) and runs through the connectors and the other discs back to its start
			// as one closed shape.
			shareMenuIconShapePath.MoveTo(262.50f, 225.00f);
			shareMenuIconShapePath.CubicTo(255.57f, 225.00f, 249.15f, 227.01f, 243.57f, 230.32f);
			shareMenuIconShapePath.LineTo(182.19f, 168.93f);
			shareMenuIconShapePath.CubicTo(185.48f, 163.35f, 187.50f, 156.94f, 187.50f, 150.00f);
			shareMenuIconShapePath.CubicTo(187.50f, 136.84f, 180.64f, 125.27f, 170.35f, 118.58f);
			shareMenuIconShapePath.LineTo(184.96f, 74.74f);
			shareMenuIconShapePath.CubicTo(185.82f, 74.80f, 186.63f, 75.00f, 187.50f, 75.00f);
			shareMenuIconShapePath.CubicTo(208.18f, 75.00f, 225.00f, 58.17f, 225.00f, 37.50f);
			shareMenuIconShapePath.CubicTo(225.00f, 16.82f, 208.18f, 0.00f, 187.50f, 0.00f);
			shareMenuIconShapePath.CubicTo(166.82f, 0.00f, 150.00f, 16.82f, 150.00f, 37.50f);
			shareMenuIconShapePath.CubicTo(150.00f, 50.68f, 156.86f, 62.22f, 167.15f, 68.92f);
			shareMenuIconShapePath.LineTo(152.53f, 112.76f);
			shareMenuIconShapePath.CubicTo(151.68f, 112.70f, 150.87f, 112.50f, 150.00f, 112.50f);
			shareMenuIconShapePath.CubicTo(129.32f, 112.50f, 112.50f, 129.32f, 112.50f, 150.00f);
			shareMenuIconShapePath.CubicTo(112.50f, 154.31f, 113.38f, 158.39f, 114.72f, 162.25f);
			shareMenuIconShapePath.LineTo(67.70f, 193.60f);
			shareMenuIconShapePath.CubicTo(60.87f, 184.27f, 49.92f, 178.13f, 37.50f, 178.13f);
			shareMenuIconShapePath.CubicTo(16.82f, 178.13f, 0.00f, 194.95f, 0.00f, 215.63f);
			shareMenuIconShapePath.CubicTo(0.00f, 236.30f, 16.82f, 253.13f, 37.50f, 253.13f);
			shareMenuIconShapePath.CubicTo(58.18f, 253.13f, 75.00f, 236.30f, 75.00f, 215.63f);
			shareMenuIconShapePath.CubicTo(75.00f, 214.22f, 74.73f, 212.91f, 74.59f, 211.54f);
			shareMenuIconShapePath.LineTo(125.13f, 177.85f);
			shareMenuIconShapePath.CubicTo(131.76f, 183.78f, 140.41f, 187.50f, 150.00f, 187.50f);
			shareMenuIconShapePath.CubicTo(156.93f, 187.50f, 163.35f, 185.49f, 168.93f, 182.18f);
			shareMenuIconShapePath.LineTo(230.31f, 243.58f);
			shareMenuIconShapePath.CubicTo(227.02f, 249.15f, 225.00f, 255.57f, 225.00f, 262.50f);
			shareMenuIconShapePath.CubicTo(225.00f, 283.18f, 241.82f, 300.00f, 262.50f, 300.00f);
			shareMenuIconShapePath.CubicTo(283.18f, 300.00f, 300.00f, 283.18f, 300.00f, 262.50f);
			shareMenuIconShapePath.CubicTo(300.00f, 241.83f, 283.18f, 225.00f, 262.50f, 225.00f);
			shareMenuIconShapePath.Close();
			// This circle of radius 18.75 shares the top disc's center (187.5, 37.5); it is added
			// to the same path so a single DrawPath fills all contours together.
			shareMenuIconShapePath.MoveTo(187.50f, 18.75f);
			shareMenuIconShapePath.CubicTo(197.84f, 18.75f, 206.25f, 27.16f, 206.25f, 37.50f);
			shareMenuIconShapePath.CubicTo(206.25f, 47.84f, 197.84f, 56.25f, 187.50f, 56.25f);
			shareMenuIconShapePath.CubicTo(177.16f, 56.25f, 168.75f, 47.84f, 168.75f, 37.50f);
			shareMenuIconShapePath.CubicTo(168.75f, 27.16f, 177.16f, 18.75f, 187.50f, 18.75f);
			shareMenuIconShapePath.Close();
			// The next three contours repeat the 18.75-radius circle for the left disc (center
			// 37.5, 215.63), the middle disc (150, 150) and the bottom-right disc (262.5, 262.5).
			shareMenuIconShapePath.MoveTo(37.50f, 234.38f);
			shareMenuIconShapePath.CubicTo(27.16f, 234.38f, 18.75f, 225.96f, 18.75f, 215.63f);
			shareMenuIconShapePath.CubicTo(18.75f, 205.28f, 27.16f, 196.88f, 37.50f, 196.88f);
			shareMenuIconShapePath.CubicTo(47.84f, 196.88f, 56.25f, 205.28f, 56.25f, 215.63f);
			shareMenuIconShapePath.CubicTo(56.25f, 225.96f, 47.84f, 234.38f, 37.50f, 234.38f);
			shareMenuIconShapePath.Close();
			shareMenuIconShapePath.MoveTo(131.25f, 150.00f);
			shareMenuIconShapePath.CubicTo(131.25f, 139.65f, 139.66f, 131.25f, 150.00f, 131.25f);
			shareMenuIconShapePath.CubicTo(160.34f, 131.25f, 168.75f, 139.65f, 168.75f, 150.00f);
			shareMenuIconShapePath.CubicTo(168.75f, 160.35f, 160.34f, 168.75f, 150.00f, 168.75f);
			shareMenuIconShapePath.CubicTo(139.66f, 168.75f, 131.25f, 160.35f, 131.25f, 150.00f);
			shareMenuIconShapePath.Close();
			shareMenuIconShapePath.MoveTo(262.50f, 281.25f);
			shareMenuIconShapePath.CubicTo(252.17f, 281.25f, 243.75f, 272.85f, 243.75f, 262.50f);
			shareMenuIconShapePath.CubicTo(243.75f, 252.17f, 252.17f, 243.75f, 262.50f, 243.75f);
			shareMenuIconShapePath.CubicTo(272.84f, 243.75f, 281.25f, 252.17f, 281.25f, 262.50f);
			shareMenuIconShapePath.CubicTo(281.25f, 272.85f, 272.84f, 281.25f, 262.50f, 281.25f);
			shareMenuIconShapePath.Close();
			// Clears whatever style and color the reused Paint kept from the previous call before
			// this fill is configured.
			paint.Reset();
			paint.Flags = PaintFlags.AntiAlias;
			paint.SetStyle(Paint.Style.Fill);
			// The integer color is converted through ColorWrapper into an Android Color.
			paint.Color = (Color)(ColorWrapper)menuIconColor;
			canvas.DrawPath(shareMenuIconShapePath, paint);
			// Undoes the translate and scale applied after the Save above.
			canvas.Restore();
		}

		/// <summary>
		/// Convenience overload that passes the design square itself as the target frame with
		/// AspectFit.
		/// </summary>
		public static void DrawRidePayMenuIcon(Canvas canvas, int menuIconColor)
		{
			DrawRidePayMenuIcon(canvas, new RectF(0.00f, 0.00f, 300.00f, 300.00f), ResizingBehavior.AspectFit, menuIconColor);
		}
		/// <summary>
		/// Draws the ride-pay icon in order: a filled slanted band, a stroked body outline with two
		/// wheel circles, then three filled capsule bars on the left; the shared Paint is reset
		/// before each shape so settings never carry over.
		/// </summary>
		public static void DrawRidePayMenuIcon(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int menuIconColor)
		{
			var paint = CacheForRidePayMenuIcon.Paint;
			canvas.Save();
			var resizedFrame = CacheForRidePayMenuIcon.ResizedFrame;
			ResizingBehaviorApply(resizing, CacheForRidePayMenuIcon.OriginalFrame, targetFrame, resizedFrame);
			canvas.Translate(resizedFrame.Left, resizedFrame.Top);
			canvas.Scale(resizedFrame.Width() / 300.00f, resizedFrame.Height() / 300.00f);

			var bezierRect = CacheForRidePayMenuIcon.BezierRect;
			// The band is a parallelogram whose top edge is shifted right by 6.38 over a height of
			// 30.35, a slant of about 0.21 that matches the body outline's sides (about 21 units
			// across per 100 down).
			bezierRect.Set(110.30f, 105.76f, 291.78f, 136.11f);
			var bezierPath = CacheForRidePayMenuIcon.BezierPath;
			bezierPath.Reset();
			bezierPath.MoveTo(285.40f, 136.11f);
			bezierPath.LineTo(110.30f, 136.11f);
			bezierPath.LineTo(116.68f, 105.76f);
			bezierPath.LineTo(291.78f, 105.76f);
			bezierPath.LineTo(285.40f, 136.11f);
			bezierPath.Close();
			paint.Reset();
			paint.Flags = PaintFlags.AntiAlias;
			paint.SetStyle(Paint.Style.Fill);
			paint.Color = (Color)(ColorWrapper)menuIconColor;
			canvas.DrawPath(bezierPath, paint);

			var bezier2Rect = CacheForRidePayMenuIcon.Bezier2Rect;
			bezier2Rect.Set(99.18f, 85.22f, 295.45f, 214.27f);
			var bezier2Path = CacheForRidePayMenuIcon.Bezier2Path;
			bezier2Path.Reset();
			// Two wheel circles of radius about 22.17 (144.95 minus 122.78), both centered at y
			// 192.14 and 82.78 units apart.
			bezier2Path.MoveTo(144.95f, 170.01f);
			bezier2Path.CubicTo(132.71f, 170.01f, 122.78f, 179.92f, 122.78f, 192.14f);
			bezier2Path.CubicTo(122.78f, 204.36f, 132.71f, 214.27f, 144.95f, 214.27f);
			bezier2Path.CubicTo(157.20f, 214.27f, 167.12f, 204.36f, 167.12f, 192.14f);
			bezier2Path.CubicTo(167.12f, 179.92f, 157.20f, 170.01f, 144.95f, 170.01f);
			bezier2Path.Close();
			bezier2Path.MoveTo(227.73f, 170.01f);
			bezier2Path.CubicTo(215.49f, 170.01f, 205.56f, 179.92f, 205.56f, 192.14f);
			bezier2Path.CubicTo(205.56f, 204.36f, 215.49f, 214.27f, 227.73f, 214.27f);
			bezier2Path.CubicTo(239.98f, 214.27f, 249.91f, 204.36f, 249.91f, 192.14f);
			bezier2Path.CubicTo(249.91f, 179.92f, 239.98f, 170.01f, 227.73f, 170.01f);
			bezier2Path.Close();
			// The body outline starts at the left wheel's leftmost point, climbs the slanted left
			// side, runs along the top at y 85.22 in many short segments, descends the right side
			// and stops at the right wheel's rightmost point (249.91); it is left open so the
			// stroke does not pass over the wheels.
			bezier2Path.MoveTo(122.78f, 192.14f);
			bezier2Path.LineTo(102.03f, 192.14f);
			bezier2Path.CubicTo(100.11f, 192.14f, 98.86f, 190.61f, 99.25f, 188.73f);
			bezier2Path.LineTo(100.63f, 182.19f);
			bezier2Path.CubicTo(101.02f, 180.31f, 101.66f, 177.24f, 102.06f, 175.36f);
			bezier2Path.LineTo(103.43f, 168.82f);
			bezier2Path.CubicTo(103.83f, 166.95f, 104.47f, 163.87f, 104.87f, 162.00f);
			bezier2Path.LineTo(106.24f, 155.46f);
			bezier2Path.CubicTo(106.63f, 153.58f, 107.28f, 150.51f, 107.67f, 148.63f);
			bezier2Path.LineTo(109.05f, 142.09f);
			bezier2Path.CubicTo(109.44f, 140.22f, 110.09f, 137.14f, 110.48f, 135.27f);
			bezier2Path.LineTo(111.85f, 128.73f);
			bezier2Path.CubicTo(112.25f, 126.85f, 112.89f, 123.78f, 113.29f, 121.90f);
			bezier2Path.LineTo(114.66f, 115.36f);
			bezier2Path.CubicTo(115.06f, 113.49f, 115.70f, 110.41f, 116.09f, 108.54f);
			bezier2Path.LineTo(117.47f, 102.00f);
			bezier2Path.CubicTo(117.86f, 100.12f, 118.51f, 97.05f, 118.90f, 95.17f);
			bezier2Path.LineTo(120.28f, 88.63f);
			bezier2Path.CubicTo(120.67f, 86.76f, 122.56f, 85.22f, 124.48f, 85.22f);
			bezier2Path.LineTo(139.39f, 85.22f);
			bezier2Path.LineTo(146.37f, 85.22f);
			bezier2Path.LineTo(161.27f, 85.22f);
			bezier2Path.LineTo(168.26f, 85.22f);
			bezier2Path.LineTo(183.16f, 85.22f);
			bezier2Path.LineTo(190.15f, 85.22f);
			bezier2Path.LineTo(205.05f, 85.22f);
			bezier2Path.LineTo(212.03f, 85.22f);
			bezier2Path.LineTo(226.94f, 85.22f);
			bezier2Path.LineTo(233.92f, 85.22f);
			bezier2Path.LineTo(248.82f, 85.22f);
			bezier2Path.LineTo(255.81f, 85.22f);
			bezier2Path.LineTo(270.71f, 85.22f);
			bezier2Path.LineTo(277.70f, 85.22f);
			bezier2Path.LineTo(292.60f, 85.22f);
			bezier2Path.CubicTo(294.52f, 85.22f, 295.77f, 86.76f, 295.37f, 88.63f);
			bezier2Path.LineTo(294.00f, 95.17f);
			bezier2Path.CubicTo(293.61f, 97.05f, 292.96f, 100.12f, 292.57f, 102.00f);
			bezier2Path.LineTo(291.19f, 108.54f);
			bezier2Path.CubicTo(290.80f, 110.41f, 290.15f, 113.49f, 289.76f, 115.36f);
			bezier2Path.LineTo(288.39f, 121.90f);
			bezier2Path.CubicTo(287.99f, 123.78f, 287.35f, 126.85f, 286.95f, 128.73f);
			bezier2Path.LineTo(285.58f, 135.27f);
			bezier2Path.CubicTo(285.19f, 137.14f, 284.54f, 140.22f, 284.15f, 142.09f);
			bezier2Path.LineTo(282.77f, 148.63f);
			bezier2Path.CubicTo(282.38f, 150.51f, 281.73f, 153.58f, 281.34f, 155.46f);
			bezier2Path.LineTo(279.96f, 162.00f);
			bezier2Path.CubicTo(279.57f, 163.87f, 278.93f, 166.95f, 278.53f, 168.82f);
			bezier2Path.LineTo(277.16f, 175.36f);
			bezier2Path.CubicTo(276.76f, 177.24f, 276.12f, 180.31f, 275.73f, 182.19f);
			bezier2Path.LineTo(274.35f, 188.73f);
			bezier2Path.CubicTo(273.96f, 190.61f, 272.06f, 192.14f, 270.14f, 192.14f);
			bezier2Path.LineTo(249.91f, 192.14f);
			// MoveTo lifts the pen so the bottom edge runs only between the wheels, from the right
			// wheel's left edge (205.56) to the left wheel's right edge (167.12).
			bezier2Path.MoveTo(205.56f, 192.14f);
			bezier2Path.LineTo(189.58f, 192.14f);
			bezier2Path.LineTo(182.59f, 192.14f);
			bezier2Path.LineTo(167.12f, 192.14f);
			// The stroke width is in design units, so at a scale of 0.16 the 5-unit stroke draws
			// 0.8 pixels wide.
			paint.Reset();
			paint.Flags = PaintFlags.AntiAlias;
			paint.StrokeWidth = 5.00f;
			paint.StrokeJoin = Paint.Join.Round;
			paint.StrokeCap = Paint.Cap.Round;
			// StrokeMiter applies only to miter joins, so with the round join set above it does
			// not change the result.
			paint.StrokeMiter = 10.00f;
			// Nothing between this Save and its Restore changes the canvas matrix, so the pair
			// leaves the canvas state as it was before.
			canvas.Save();
			paint.SetStyle(Paint.Style.Stroke);
			paint.Color = (Color)(ColorWrapper)menuIconColor;
			canvas.DrawPath(bezier2Path, paint);
			canvas.Restore();

			var bezier3Rect = CacheForRidePayMenuIcon.Bezier3Rect;
			// Each capsule bar is 5 units tall with 2.5-radius rounded ends built from two cubics;
			// this one spans x 21.02 to 55.04 around y 132.85.
			bezier3Rect.Set(21.02f, 130.35f, 55.04f, 135.35f);
			var bezier3Path = CacheForRidePayMenuIcon.Bezier3Path;
			bezier3Path.Reset();
			bezier3Path.MoveTo(23.52f, 130.35f);
			bezier3Path.LineTo(52.54f, 130.35f);
			bezier3Path.CubicTo(53.92f, 130.35f, 55.04f, 131.47f, 55.04f, 132.85f);
			bezier3Path.CubicTo(55.04f, 134.23f, 53.92f, 135.35f, 52.54f, 135.35f);
			bezier3Path.LineTo(23.52f, 135.35f);
			bezier3Path.CubicTo(22.14f, 135.35f, 21.02f, 134.23f, 21.02f, 132.85f);
			bezier3Path.CubicTo(21.02f, 131.47f, 22.14f, 130.35f, 23.52f, 130.35f);
			bezier3Path.Close();
			// This reset matters after the stroked outline: it returns the Paint to its defaults,
			// clearing the stroke settings, so the bar is filled as set next rather than outlined.
			paint.Reset();
			paint.Flags = PaintFlags.AntiAlias;
			paint.SetStyle(Paint.Style.Fill);
			paint.Color = (Color)(ColorWrapper)menuIconColor;
			canvas.DrawPath(bezier3Path, paint);

			var bezier4Rect = CacheForRidePayMenuIcon.Bezier4Rect;
			// The longest bar, spanning x 40.67 to 102.76 around y 97.36.
			bezier4Rect.Set(40.67f, 94.86f, 102.76f, 99.86f);
			var bezier4Path = CacheForRidePayMenuIcon.Bezier4Path;
			bezier4Path.Reset();
			bezier4Path.MoveTo(43.17f, 94.86f);
			bezier4Path.LineTo(100.26f, 94.86f);
			bezier4Path.CubicTo(101.64f, 94.86f, 102.76f, 95.98f, 102.76f, 97.36f);
			bezier4Path.CubicTo(102.76f, 98.74f, 101.64f, 99.86f, 100.26f, 99.86f);
			bezier4Path.LineTo(43.17f, 99.86f);
			bezier4Path.CubicTo(41.79f, 99.86f, 40.67f, 98.74f, 40.67f, 97.36f);
			bezier4Path.CubicTo(40.67f, 95.98f, 41.79f, 94.86f, 43.17f, 94.86f);
			bezier4Path.Close();
			paint.Reset();
			paint.Flags = PaintFlags.AntiAlias;
			paint.SetStyle(Paint.Style.Fill);
			paint.Color = (Color)(ColorWrapper)menuIconColor;
			canvas.DrawPath(bezier4Path, paint);

			var bezier5Rect = CacheForRidePayMenuIcon.Bezier5Rect;
			// The lowest bar, spanning x 2.50 to 55.04 around y 169.27.
			bezier5Rect.Set(2.50f, 166.77f, 55.04f, 171.77f);
			var bezier5Path = CacheForRidePayMenuIcon.Bezier5Path;
			bezier5Path.Reset();
			bezier5Path.MoveTo(5.00f, 166.77f);
			bezier5Path.LineTo(52.54f, 166.77f);
			bezier5Path.CubicTo(53.92f, 166.77f, 55.04f, 167.89f, 55.04f, 169.27f);
			bezier5Path.CubicTo(55.04f, 170.65f, 53.92f, 171.77f, 52.54f, 171.77f);
			bezier5Path.LineTo(5.00f, 171.77f);
			bezier5Path.CubicTo(3.62f, 171.77f, 2.50f, 170.65f, 2.50f, 169.27f);
			bezier5Path.CubicTo(2.50f, 167.89f, 3.62f, 166.77f, 5.00f, 166.77f);
			bezier5Path.Close();
			paint.Reset();
			paint.Flags = PaintFlags.AntiAlias;
			paint.SetStyle(Paint.Style.Fill);
			paint.Color = (Color)(ColorWrapper)menuIconColor;
			canvas.DrawPath(bezier5Path, paint);
			// Undoes the outer Save, removing the translate and scale applied for this icon.
			canvas.Restore();
		}

		/// <summary>
		/// Convenience overload that forwards to the full DrawParentTrackerMenuIcon with the 300 by
		/// 300 design square as the frame and AspectFit.
		/// </summary>
		public static void DrawParentTrackerMenuIcon(Canvas canvas, int menuIconColor)
		{
			DrawParentTrackerMenuIcon(canvas, new RectF(0.00f, 0.00f, 300.00f, 300.00f), ResizingBehavior.AspectFit, menuIconColor);
		}
	}        
}
