/*
 * Draws fixed vector icons onto an Android Canvas, using a 300 by 300 design space that is scaled
 * into whatever frame the caller supplies. Each four-argument method saves the canvas and lets
 * ResizingBehaviorApply fit the original frame into the target frame. It then translates and
 * scales the canvas, builds its shapes from hard-coded coordinates, and fills or strokes them with
 * the one caller-given color before restoring the canvas. The Paint, Path and RectF objects come
 * from per-icon cache holders and are reset before use, so a call reuses those objects instead of
 * allocating new ones. The two-argument overloads forward to the frame-taking versions with a
 * 0,0,300,300 frame and AspectFit.
 */
#pragma warning disable CS1591
using System;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace NordeRo.GlobalBooker.CustomControl
{
	public partial class AppStyle
	{
	/// <summary>
	/// Draws the two-part icon into targetFrame. The lower shape comes from the first path and the
	/// larger tilted shape from the second, and both are filled with fillColor.
	/// </summary>
	public static void DrawBidCarouselCanvas (Android.Graphics.Canvas canvas, Android.Graphics.RectF targetFrame, ResizingBehavior resizing, int fillColor)
	{
		// The paint is shared by both shapes of this icon. Reset is called before each shape, so
		// settings left by an earlier call or shape never carry over.
		var _bidCarouselPaint = CacheForBidCarouselCanvas.Paint;

		// Save Graphics State - 1
		canvas.Save ();
		var resizedFrame = CacheForBidCarouselCanvas.ResizedFrame;
		// ResizingBehaviorApply is given resizedFrame as an argument, and the lines below read its
		// edges afterwards, so it fills that cached rect in place rather than returning a new one.
		ResizingBehaviorApply (resizing, CacheForBidCarouselCanvas.OriginalFrame, targetFrame, resizedFrame);
		// Translation comes before scaling, so the offset stays in target pixels while everything
		// drawn afterwards is in design units. Example: with a resized frame at left 20, top 10
		// and 150 by 150, the scale is 0.5, and the design point (300, 300) lands at (170, 160).
		canvas.Translate (resizedFrame.Left, resizedFrame.Top);
		// Width and height are divided separately, so a non-square resized frame stretches the
		// icon unevenly instead of keeping its proportions.
		canvas.Scale (resizedFrame.Width () / 300.0f, resizedFrame.Height () / 300.0f);

		var bezierRect = CacheForBidCarouselCanvas.BezierRect;
		bezierRect.Set (5.0f, 218.31f, 168.7f, 277.51f);
		var bezierPath = CacheForBidCarouselCanvas.BezierPath;
		// The path is cached, so without this Reset each call would append another copy of the
		// contours to the path left by the previous call.
		bezierPath.Reset ();
		// The three closed contours below are added to one path and drawn with a single DrawPath.
		// Where they overlap, the path's fill rule decides the result rather than the area being
		// painted twice.
		bezierPath.MoveTo (153.55f, 271.05f);
		bezierPath.LineTo (20.15f, 271.05f);
		bezierPath.LineTo (20.15f, 264.95f);
		bezierPath.CubicTo (20.15f, 254.86f, 28.08f, 246.56f, 38.22f, 246.05f);
		bezierPath.LineTo (135.46f, 246.05f);
		bezierPath.CubicTo (145.6f, 246.55f, 153.54f, 254.86f, 153.54f, 264.95f);
		bezierPath.LineTo (153.54f, 271.05f);
		bezierPath.LineTo (153.55f, 271.05f);
		bezierPath.Close ();
		bezierPath.MoveTo (56.82f, 224.44f);
		bezierPath.LineTo (116.88f, 224.44f);
		bezierPath.CubicTo (124.29f, 224.44f, 130.34f, 230.47f, 130.34f, 237.89f);
		bezierPath.LineTo (130.34f, 237.93f);
		bezierPath.LineTo (43.34f, 237.93f);
		bezierPath.LineTo (43.34f, 237.89f);
		bezierPath.CubicTo (43.34f, 230.47f, 49.38f, 224.44f, 56.82f, 224.44f);
		bezierPath.Close ();
		bezierPath.MoveTo (145.6f, 239.79f);
		bezierPath.LineTo (145.6f, 239.55f);
		bezierPath.CubicTo (145.6f, 227.84f, 136.06f, 218.31f, 124.34f, 218.31f);
		bezierPath.LineTo (49.36f, 218.31f);
		bezierPath.CubicTo (37.63f, 218.31f, 28.08f, 227.84f, 28.08f, 239.55f);
		bezierPath.LineTo (28.08f, 239.79f);
		bezierPath.CubicTo (14.99f, 241.5f, 5.0f, 252.61f, 5.0f, 265.99f);
		bezierPath.LineTo (5.0f, 277.51f);
		bezierPath.LineTo (168.7f, 277.51f);
		bezierPath.LineTo (168.7f, 265.99f);
		bezierPath.CubicTo (168.69f, 252.61f, 158.72f, 241.49f, 145.6f, 239.79f);
		bezierPath.Close ();
		// Clearing the paint and then setting anti-aliasing, fill style and color makes this
		// shape's look depend only on these lines, not on whatever the cached paint held before.
		_bidCarouselPaint.Reset ();
		_bidCarouselPaint.Flags = Android.Graphics.PaintFlags.AntiAlias;
		_bidCarouselPaint.SetStyle (Android.Graphics.Paint.Style.Fill);
		// fillColor is a packed ARGB int, so its alpha byte also applies and a translucent color
		// draws a translucent icon.
		_bidCarouselPaint.Color = new Android.Graphics.Color (fillColor);
		canvas.DrawPath (bezierPath, _bidCarouselPaint);

		var bezier2Rect = CacheForBidCarouselCanvas.Bezier2Rect;
		bezier2Rect.Set (71.1f, 22.23f, 295.0f, 245.88f);
		var bezier2Path = CacheForBidCarouselCanvas.Bezier2Path;
		bezier2Path.Reset ();
		// The second shape is built from several closed contours in one path. The small inner
		// outlines sit inside the larger final outline and are resolved against it by the fill
		// rule when drawn together.
		bezier2Path.MoveTo (275.04f, 221.46f);
		bezier2Path.LineTo (270.57f, 225.92f);
		bezier2Path.CubicTo (264.79f, 231.7f, 255.37f, 231.69f, 249.69f, 226.02f);
		bezier2Path.LineTo (198.18f, 166.3f);
		bezier2Path.CubicTo (201.18f, 163.85f, 204.21f, 161.17f, 207.21f, 158.17f);
		bezier2Path.CubicTo (210.25f, 155.13f, 212.91f, 152.11f, 215.38f, 149.12f);
		bezier2Path.LineTo (275.04f, 200.51f);
		bezier2Path.CubicTo (280.83f, 206.29f, 280.83f, 215.69f, 275.04f, 221.46f);
		bezier2Path.Close ();
		bezier2Path.MoveTo (143.94f, 162.05f);
		bezier2Path.LineTo (105.68f, 123.81f);
		bezier2Path.CubicTo (104.09f, 122.21f, 103.27f, 119.9f, 103.27f, 116.9f);
		bezier2Path.CubicTo (103.27f, 106.88f, 111.98f, 92.18f, 126.57f, 77.61f);
		bezier2Path.CubicTo (141.15f, 63.04f, 155.85f, 54.34f, 165.9f, 54.34f);
		bezier2Path.CubicTo (168.9f, 54.34f, 171.23f, 55.15f, 172.83f, 56.75f);
		bezier2Path.LineTo (211.09f, 94.97f);
		bezier2Path.CubicTo (214.21f, 98.1f, 214.27f, 104.26f, 211.25f, 111.89f);
		bezier2Path.CubicTo (207.7f, 120.83f, 200.4f, 130.96f, 190.19f, 141.17f);
		bezier2Path.CubicTo (175.61f, 155.74f, 160.9f, 164.44f, 150.88f, 164.44f);
		bezier2Path.CubicTo (147.87f, 164.44f, 145.54f, 163.63f, 143.94f, 162.05f);
		bezier2Path.Close ();
		bezier2Path.MoveTo (137.23f, 174.4f);
		bezier2Path.CubicTo (139.15f, 176.31f, 140.11f, 177.71f, 140.09f, 178.57f);
		bezier2Path.CubicTo (140.08f, 179.42f, 138.82f, 180.59f, 137.23f, 182.05f);
		bezier2Path.CubicTo (136.56f, 182.67f, 135.81f, 183.37f, 135.02f, 184.13f);
		bezier2Path.CubicTo (134.06f, 185.1f, 132.64f, 185.59f, 130.8f, 185.59f);
		bezier2Path.CubicTo (123.76f, 185.59f, 112.54f, 178.6f, 100.82f, 166.89f);
		bezier2Path.CubicTo (83.94f, 150.02f, 79.36f, 136.92f, 83.55f, 132.72f);
		bezier2Path.CubicTo (84.33f, 131.94f, 85.02f, 131.2f, 85.65f, 130.52f);
		bezier2Path.CubicTo (87.12f, 128.93f, 88.29f, 127.67f, 89.16f, 127.67f);
		bezier2Path.CubicTo (90.02f, 127.67f, 91.42f, 128.63f, 93.32f, 130.54f);
		bezier2Path.LineTo (137.23f, 174.4f);
		bezier2Path.Close ();
		bezier2Path.MoveTo (179.54f, 44.38f);
		bezier2Path.CubicTo (177.63f, 42.46f, 176.68f, 41.06f, 176.68f, 40.22f);
		bezier2Path.CubicTo (176.69f, 39.35f, 177.96f, 38.2f, 179.56f, 36.7f);
		bezier2Path.CubicTo (180.22f, 36.08f, 180.96f, 35.4f, 181.74f, 34.62f);
		bezier2Path.CubicTo (182.71f, 33.65f, 184.13f, 33.16f, 185.97f, 33.16f);
		bezier2Path.CubicTo (193.0f, 33.16f, 204.21f, 40.16f, 215.95f, 51.88f);
		bezier2Path.CubicTo (232.85f, 68.75f, 237.42f, 81.83f, 233.21f, 86.04f);
		bezier2Path.CubicTo (232.43f, 86.81f, 231.75f, 87.56f, 231.13f, 88.24f);
		bezier2Path.CubicTo (229.64f, 89.84f, 228.47f, 91.1f, 227.59f, 91.1f);
		bezier2Path.CubicTo (226.74f, 91.1f, 225.35f, 90.15f, 223.45f, 88.25f);
		bezier2Path.LineTo (219.67f, 84.48f);
		bezier2Path.LineTo (183.31f, 48.15f);
		bezier2Path.LineTo (179.54f, 44.38f);
		bezier2Path.Close ();
		bezier2Path.MoveTo (288.07f, 200.22f);
		bezier2Path.LineTo (211.69f, 134.41f);
		bezier2Path.CubicTo (217.14f, 127.32f, 221.42f, 120.39f, 223.97f, 113.93f);
		bezier2Path.CubicTo (226.11f, 108.57f, 227.07f, 103.71f, 226.87f, 99.57f);
		bezier2Path.CubicTo (228.97f, 101.25f, 230.75f, 102.03f, 232.48f, 102.03f);
		bezier2Path.CubicTo (235.49f, 102.03f, 237.51f, 99.85f, 240.06f, 97.11f);
		bezier2Path.CubicTo (240.8f, 96.31f, 241.6f, 95.44f, 242.51f, 94.53f);
		bezier2Path.CubicTo (250.7f, 86.32f, 242.42f, 67.44f, 221.38f, 46.44f);
		bezier2Path.CubicTo (206.0f, 31.06f, 191.46f, 22.23f, 181.55f, 22.23f);
		bezier2Path.CubicTo (178.11f, 22.23f, 175.23f, 23.31f, 173.21f, 25.33f);
		bezier2Path.CubicTo (172.3f, 26.23f, 171.44f, 27.03f, 170.68f, 27.77f);
		bezier2Path.CubicTo (167.93f, 30.28f, 165.79f, 32.28f, 165.72f, 35.23f);
		bezier2Path.CubicTo (165.69f, 37.0f, 166.48f, 38.82f, 168.23f, 41.02f);
		bezier2Path.CubicTo (167.84f, 41.0f, 167.49f, 40.93f, 167.1f, 40.93f);
		bezier2Path.CubicTo (154.27f, 40.93f, 136.0f, 51.52f, 118.22f, 69.29f);
		bezier2Path.CubicTo (100.43f, 87.05f, 89.83f, 105.3f, 89.83f, 118.12f);
		bezier2Path.CubicTo (89.83f, 118.53f, 89.9f, 118.88f, 89.92f, 119.27f);
		bezier2Path.CubicTo (84.01f, 114.65f, 80.71f, 117.31f, 76.66f, 121.66f);
		bezier2Path.CubicTo (75.94f, 122.44f, 75.14f, 123.31f, 74.21f, 124.21f);
		bezier2Path.CubicTo (66.02f, 132.43f, 74.3f, 151.32f, 95.35f, 172.32f);
		bezier2Path.CubicTo (110.73f, 187.69f, 125.25f, 196.51f, 135.18f, 196.51f);
		bezier2Path.CubicTo (138.62f, 196.51f, 141.5f, 195.46f, 143.5f, 193.42f);
		bezier2Path.CubicTo (144.42f, 192.51f, 145.27f, 191.72f, 146.06f, 190.99f);
		bezier2Path.CubicTo (148.79f, 188.48f, 150.95f, 186.48f, 151.0f, 183.55f);
		bezier2Path.CubicTo (151.04f, 181.76f, 150.24f, 179.95f, 148.49f, 177.75f);
		bezier2Path.CubicTo (148.88f, 177.76f, 149.22f, 177.84f, 149.63f, 177.84f);
		bezier2Path.CubicTo (158.82f, 177.84f, 170.85f, 172.3f, 183.49f, 162.62f);
		bezier2Path.LineTo (249.38f, 239.03f);
		bezier2Path.CubicTo (253.95f, 243.6f, 259.93f, 245.88f, 265.91f, 245.88f);
		bezier2Path.CubicTo (271.91f, 245.88f, 277.89f, 243.6f, 282.44f, 239.03f);
		bezier2Path.LineTo (288.14f, 233.34f);
		bezier2Path.CubicTo (297.3f, 224.27f, 297.3f, 209.44f, 288.07f, 200.22f);
		bezier2Path.Close ();
		// The same settings are applied again after a Reset, so each shape stays independent and a
		// style change on one shape cannot leak into the next.
		_bidCarouselPaint.Reset ();
		_bidCarouselPaint.Flags = Android.Graphics.PaintFlags.AntiAlias;
		_bidCarouselPaint.SetStyle (Android.Graphics.Paint.Style.Fill);
		_bidCarouselPaint.Color = new Android.Graphics.Color (fillColor);
		// This shape is drawn last, so it is painted over the first shape wherever they overlap.
		canvas.DrawPath (bezier2Path, _bidCarouselPaint);

		// Restore Graphics State - 1
		canvas.Restore ();
		}
		/// <summary>
		/// Convenience overload that draws at the design size by passing a frame equal to the 300
		/// by 300 design space with AspectFit.
		/// </summary>
		public static void DrawFastTrackFeeCarouselCanvas (Android.Graphics.Canvas canvas, int fillColor)
		{
			DrawFastTrackFeeCarouselCanvas (canvas, new Android.Graphics.RectF (0.0f, 0.0f, 300.0f, 300.0f), ResizingBehavior.AspectFit, fillColor);
		}

		/// <summary>
		/// Draws the icon into targetFrame as one filled path. It uses the same save, resize,
		/// translate and scale sequence as the other icons, with its own cache holder.
		/// </summary>
		public static void DrawFastTrackFeeCarouselCanvas (Android.Graphics.Canvas canvas, Android.Graphics.RectF targetFrame, ResizingBehavior resizing, int fillColor)
		{
		// This icon uses only one path, so the cached paint is set up once for it below.
		var _fastTrackFeeCarouselPaint = CacheForFastTrackFeeCarouselCanvas.Paint;

		// Save Graphics State - 1
		canvas.Save ();
		// The cached rect is overwritten by ResizingBehaviorApply on every call, so its earlier
		// contents do not matter.
		var resizedFrame = CacheForFastTrackFeeCarouselCanvas.ResizedFrame;
		ResizingBehaviorApply (resizing, CacheForFastTrackFeeCarouselCanvas.OriginalFrame, targetFrame, resizedFrame);
		canvas.Translate (resizedFrame.Left, resizedFrame.Top);
		canvas.Scale (resizedFrame.Width () / 300.0f, resizedFrame.Height () / 300.0f);

		// The bounds set on this rect play no part in what is drawn here; the path coordinates
		// alone define the shape.
		var bezierRect = CacheForFastTrackFeeCarouselCanvas.BezierRect;
		bezierRect.Set (5.0f, 80.15f, 294.53f, 220.17f);
		var bezierPath = CacheForFastTrackFeeCarouselCanvas.BezierPath;
		bezierPath.Reset ();
		// The first three contours are rounded bars at the left, each drawn as straight edges
		// joined by cubic end caps. They have the same form with different lengths and heights.
		bezierPath.MoveTo (46.27f, 186.67f);
		bezierPath.LineTo (12.33f, 186.67f);
		bezierPath.CubicTo (8.28f, 186.67f, 5.0f, 183.37f, 5.0f, 179.29f);
		bezierPath.LineTo (5.0f, 179.29f);
		bezierPath.CubicTo (5.0f, 175.22f, 8.28f, 171.91f, 12.33f, 171.91f);
		bezierPath.LineTo (46.27f, 171.91f);
		bezierPath.CubicTo (50.32f, 171.91f, 53.6f, 175.22f, 53.6f, 179.29f);
		bezierPath.LineTo (53.6f, 179.29f);
		bezierPath.CubicTo (53.6f, 183.37f, 50.32f, 186.67f, 46.27f, 186.67f);
		bezierPath.Close ();
		bezierPath.MoveTo (50.22f, 151.9f);
		bezierPath.LineTo (18.66f, 151.9f);
		bezierPath.CubicTo (14.61f, 151.9f, 11.32f, 148.6f, 11.32f, 144.53f);
		bezierPath.LineTo (11.32f, 144.52f);
		bezierPath.CubicTo (11.32f, 140.45f, 14.61f, 137.15f, 18.66f, 137.15f);
		bezierPath.LineTo (50.22f, 137.15f);
		bezierPath.CubicTo (54.27f, 137.15f, 57.56f, 140.45f, 57.56f, 144.52f);
		bezierPath.LineTo (57.56f, 144.53f);
		bezierPath.CubicTo (57.56f, 148.6f, 54.27f, 151.9f, 50.22f, 151.9f);
		bezierPath.Close ();
		bezierPath.MoveTo (102.78f, 117.14f);
		bezierPath.LineTo (24.58f, 117.14f);
		bezierPath.CubicTo (20.53f, 117.14f, 17.25f, 113.84f, 17.25f, 109.76f);
		bezierPath.LineTo (17.25f, 109.76f);
		bezierPath.CubicTo (17.25f, 105.69f, 20.53f, 102.38f, 24.58f, 102.38f);
		bezierPath.LineTo (102.78f, 102.38f);
		bezierPath.CubicTo (106.83f, 102.38f, 110.11f, 105.69f, 110.11f, 109.76f);
		bezierPath.LineTo (110.11f, 109.76f);
		bezierPath.CubicTo (110.11f, 113.84f, 106.83f, 117.14f, 102.78f, 117.14f);
		bezierPath.Close ();
		// This contour traces the inner outline of the large body, dipping into two arches that
		// frame the circles added next.
		bezierPath.MoveTo (254.53f, 181.97f);
		bezierPath.CubicTo (250.93f, 169.57f, 239.54f, 160.48f, 226.07f, 160.48f);
		bezierPath.CubicTo (212.59f, 160.48f, 201.21f, 169.57f, 197.61f, 181.97f);
		bezierPath.LineTo (162.68f, 181.97f);
		bezierPath.CubicTo (159.08f, 169.57f, 147.69f, 160.48f, 134.22f, 160.48f);
		bezierPath.CubicTo (120.75f, 160.48f, 109.37f, 169.57f, 105.76f, 181.96f);
		bezierPath.LineTo (75.91f, 181.88f);
		bezierPath.CubicTo (74.62f, 166.78f, 75.36f, 153.43f, 77.75f, 148.64f);
		bezierPath.CubicTo (80.21f, 143.73f, 94.44f, 139.67f, 110.11f, 135.59f);
		bezierPath.CubicTo (113.27f, 134.77f, 117.04f, 133.78f, 119.07f, 133.13f);
		bezierPath.CubicTo (120.87f, 132.57f, 122.37f, 131.33f, 123.28f, 129.68f);
		bezierPath.CubicTo (124.77f, 126.99f, 127.4f, 121.54f, 129.51f, 117.15f);
		bezierPath.LineTo (129.76f, 116.64f);
		bezierPath.CubicTo (134.82f, 106.11f, 138.54f, 98.52f, 140.29f, 96.71f);
		bezierPath.CubicTo (142.17f, 95.76f, 150.84f, 94.66f, 181.22f, 94.96f);
		bezierPath.CubicTo (204.6f, 95.19f, 218.0f, 95.83f, 221.08f, 96.87f);
		bezierPath.CubicTo (221.89f, 97.68f, 224.44f, 104.16f, 228.41f, 114.42f);
		bezierPath.CubicTo (230.26f, 119.18f, 232.77f, 125.63f, 234.2f, 128.91f);
		bezierPath.CubicTo (235.12f, 131.03f, 236.97f, 132.58f, 239.2f, 133.12f);
		bezierPath.CubicTo (241.06f, 133.57f, 243.84f, 134.15f, 246.53f, 134.7f);
		bezierPath.CubicTo (256.04f, 136.67f, 269.06f, 139.36f, 272.48f, 142.76f);
		bezierPath.CubicTo (273.04f, 143.31f, 277.96f, 149.11f, 279.75f, 181.97f);
		bezierPath.LineTo (254.53f, 181.97f);
		bezierPath.Close ();
		// The two circle-like contours that follow sit inside the arches, and the final outer
		// outline encloses all of them, so their appearance depends on the fill rule applied
		// across the whole path.
		bezierPath.MoveTo (211.75f, 190.33f);
		bezierPath.CubicTo (211.75f, 182.38f, 218.17f, 175.92f, 226.07f, 175.92f);
		bezierPath.CubicTo (233.96f, 175.92f, 240.39f, 182.38f, 240.39f, 190.33f);
		bezierPath.CubicTo (240.39f, 198.08f, 234.25f, 204.37f, 226.62f, 204.67f);
		bezierPath.CubicTo (219.64f, 204.33f, 213.75f, 199.38f, 211.99f, 192.77f);
		bezierPath.CubicTo (211.86f, 191.97f, 211.75f, 191.16f, 211.75f, 190.33f);
		bezierPath.Close ();
		bezierPath.MoveTo (147.44f, 195.84f);
		bezierPath.CubicTo (144.88f, 200.92f, 139.74f, 204.46f, 133.83f, 204.69f);
		bezierPath.CubicTo (126.12f, 204.48f, 119.9f, 198.13f, 119.9f, 190.33f);
		bezierPath.CubicTo (119.9f, 182.38f, 126.33f, 175.92f, 134.22f, 175.92f);
		bezierPath.CubicTo (142.11f, 175.92f, 148.54f, 182.38f, 148.54f, 190.33f);
		bezierPath.CubicTo (148.54f, 192.28f, 148.14f, 194.14f, 147.44f, 195.84f);
		bezierPath.Close ();
		// This is the outer outline of the body. Its bottom edge runs through the two arch curves
		// at y 196.73 and reaches down to y 220.17 under each circle.
		bezierPath.MoveTo (282.81f, 132.27f);
		bezierPath.CubicTo (276.74f, 126.24f, 265.68f, 123.59f, 249.23f, 120.19f);
		bezierPath.CubicTo (248.25f, 119.99f, 247.22f, 119.78f, 246.21f, 119.57f);
		bezierPath.CubicTo (244.9f, 116.33f, 243.29f, 112.17f, 241.9f, 108.59f);
		bezierPath.CubicTo (235.68f, 92.53f, 234.41f, 89.4f, 231.46f, 86.43f);
		bezierPath.CubicTo (226.98f, 81.93f, 223.81f, 80.62f, 181.36f, 80.19f);
		bezierPath.CubicTo (138.23f, 79.82f, 134.4f, 81.82f, 129.8f, 86.44f);
		bezierPath.CubicTo (126.71f, 89.54f, 124.2f, 94.29f, 116.55f, 110.2f);
		bezierPath.LineTo (116.3f, 110.72f);
		bezierPath.CubicTo (114.93f, 113.58f, 113.18f, 117.2f, 111.83f, 119.88f);
		bezierPath.CubicTo (110.13f, 120.34f, 108.16f, 120.85f, 106.38f, 121.32f);
		bezierPath.CubicTo (83.93f, 127.16f, 69.92f, 131.47f, 64.64f, 142.01f);
		bezierPath.CubicTo (59.54f, 152.21f, 60.35f, 172.16f, 61.29f, 183.13f);
		bezierPath.CubicTo (61.93f, 190.76f, 68.4f, 196.73f, 76.0f, 196.73f);
		bezierPath.LineTo (103.71f, 196.73f);
		bezierPath.CubicTo (105.8f, 204.39f, 110.84f, 210.83f, 117.44f, 214.91f);
		bezierPath.CubicTo (117.63f, 215.04f, 117.83f, 215.17f, 118.03f, 215.3f);
		bezierPath.CubicTo (118.33f, 215.47f, 118.61f, 215.67f, 118.91f, 215.84f);
		bezierPath.CubicTo (123.39f, 218.56f, 128.61f, 220.17f, 134.22f, 220.17f);
		bezierPath.CubicTo (148.39f, 220.17f, 160.26f, 210.11f, 163.18f, 196.73f);
		bezierPath.LineTo (197.1f, 196.73f);
		bezierPath.CubicTo (200.03f, 210.11f, 211.89f, 220.17f, 226.07f, 220.17f);
		bezierPath.CubicTo (231.31f, 220.17f, 236.22f, 218.78f, 240.5f, 216.38f);
		bezierPath.CubicTo (248.41f, 212.52f, 254.54f, 205.4f, 256.9f, 196.73f);
		bezierPath.LineTo (279.75f, 196.73f);
		bezierPath.CubicTo (283.8f, 196.73f, 287.72f, 195.03f, 290.51f, 192.05f);
		bezierPath.CubicTo (293.28f, 189.09f, 294.74f, 185.07f, 294.5f, 181.01f);
		bezierPath.CubicTo (292.46f, 145.74f, 286.85f, 136.3f, 282.81f, 132.27f);
		bezierPath.Close ();
		// Paint setup follows the same order as in the other icons: clear, anti-alias, fill style,
		// then the caller's color.
		_fastTrackFeeCarouselPaint.Reset ();
		_fastTrackFeeCarouselPaint.Flags = Android.Graphics.PaintFlags.AntiAlias;
		_fastTrackFeeCarouselPaint.SetStyle (Android.Graphics.Paint.Style.Fill);
		_fastTrackFeeCarouselPaint.Color = new Android.Graphics.Color (fillColor);
		canvas.DrawPath (bezierPath, _fastTrackFeeCarouselPaint);

		// Restore Graphics State - 1
		canvas.Restore ();
		}
		/// <summary>
		/// Overload that forwards with a frame equal to the design space and AspectFit, so the icon
		/// is drawn at its native 300-unit size.
		/// </summary>
		public static void DrawPaymentTypeAccount (Android.Graphics.Canvas canvas, int fillColor)
		{
			DrawPaymentTypeAccount (canvas, new Android.Graphics.RectF (0.0f, 0.0f, 300.0f, 300.0f), ResizingBehavior.AspectFit, fillColor);
		}

		/// <summary>
		/// Draws three shapes with the same color: a filled circle, a filled rounded shape below
		/// it, and a thin ring around both.
		/// </summary>
		public static void DrawPaymentTypeAccount (Android.Graphics.Canvas canvas, Android.Graphics.RectF targetFrame, ResizingBehavior resizing, int fillColor)
		{
		// The one cached paint is reused for all three shapes, which is why it is reset before
		// each, including before the switch to stroke style.
		var _paymentTypeAccountPaint = CacheForPaymentTypeAccount.Paint;

		// Save Graphics State - 1
		canvas.Save ();
		var resizedFrame = CacheForPaymentTypeAccount.ResizedFrame;
		ResizingBehaviorApply (resizing, CacheForPaymentTypeAccount.OriginalFrame, targetFrame, resizedFrame);
		canvas.Translate (resizedFrame.Left, resizedFrame.Top);
		canvas.Scale (resizedFrame.Width () / 300.0f, resizedFrame.Height () / 300.0f);

		var ovalRect = CacheForPaymentTypeAccount.OvalRect;
		// This square rect spans 94.8 units both ways, giving a circle of radius 47.4 centered at
		// (150, 95.15).
		ovalRect.Set (102.6f, 47.75f, 197.4f, 142.55f);
		var ovalPath = CacheForPaymentTypeAccount.OvalPath;
		ovalPath.Reset ();
		// AddOval reads the rect just set, so the Set call above must come before it.
		ovalPath.AddOval (ovalRect, Android.Graphics.Path.Direction.Cw);
		_paymentTypeAccountPaint.Reset ();
		_paymentTypeAccountPaint.Flags = Android.Graphics.PaintFlags.AntiAlias;
		_paymentTypeAccountPaint.SetStyle (Android.Graphics.Paint.Style.Fill);
		_paymentTypeAccountPaint.Color = new Android.Graphics.Color (fillColor);
		canvas.DrawPath (ovalPath, _paymentTypeAccountPaint);

		var bezierRect = CacheForPaymentTypeAccount.BezierRect;
		bezierRect.Set (66.48f, 154.24f, 233.52f, 231.61f);
		var bezierPath = CacheForPaymentTypeAccount.BezierPath;
		bezierPath.Reset ();
		bezierPath.MoveTo (66.48f, 218.34f);
		// The two cubic curves rise from the corners at y 218.34 to a peak at (150, 154.24). The
		// next two curves form a shallower lower edge that sags to y 231.61 at the center.
		bezierPath.CubicTo (66.48f, 182.94f, 103.87f, 154.24f, 150.0f, 154.24f);
		bezierPath.CubicTo (196.13f, 154.24f, 233.52f, 182.94f, 233.52f, 218.34f);
		bezierPath.CubicTo (233.52f, 218.34f, 204.51f, 231.61f, 150.0f, 231.61f);
		bezierPath.CubicTo (95.49f, 231.61f, 66.48f, 218.34f, 66.48f, 218.34f);
		bezierPath.Close ();
		_paymentTypeAccountPaint.Reset ();
		_paymentTypeAccountPaint.Flags = Android.Graphics.PaintFlags.AntiAlias;
		_paymentTypeAccountPaint.SetStyle (Android.Graphics.Paint.Style.Fill);
		_paymentTypeAccountPaint.Color = new Android.Graphics.Color (fillColor);
		canvas.DrawPath (bezierPath, _paymentTypeAccountPaint);

		var oval2Rect = CacheForPaymentTypeAccount.Oval2Rect;
		// The ring sits 5 units inside the 300-unit box, so the stroke, which is centered on this
		// edge, stays inside the design frame.
		oval2Rect.Set (5.0f, 5.0f, 295.0f, 295.0f);
		var oval2Path = CacheForPaymentTypeAccount.Oval2Path;
		oval2Path.Reset ();
		oval2Path.AddOval (oval2Rect, Android.Graphics.Path.Direction.Cw);
		// The Reset before switching to stroke clears any fill settings, and the stroke width and
		// miter are set fresh for this shape only.
		_paymentTypeAccountPaint.Reset ();
		_paymentTypeAccountPaint.Flags = Android.Graphics.PaintFlags.AntiAlias;
		// Stroke width is in design units and is scaled by the canvas transform. Example: with a
		// 150-pixel frame it draws about 0.84 pixels wide.
		_paymentTypeAccountPaint.StrokeWidth = 1.68f;
		_paymentTypeAccountPaint.StrokeMiter = 10.0f;
		// This inner Save pairs with the Restore after DrawPath. It is balanced on its own, so the
		// outer Restore still undoes only the translate and scale.
		canvas.Save ();
		_paymentTypeAccountPaint.SetStyle (Android.Graphics.Paint.Style.Stroke);
		_paymentTypeAccountPaint.Color = new Android.Graphics.Color (fillColor);
		canvas.DrawPath (oval2Path, _paymentTypeAccountPaint);
		canvas.Restore ();

		// Restore Graphics State - 1
		canvas.Restore ();
		}
		/// <summary>
		/// Forwards with a frame equal to the 300 by 300 design space and AspectFit, matching the
		/// other two-argument overloads.
		/// </summary>
		public static void DrawPromocodeCarousel (Android.Graphics.Canvas canvas, int fillColor)
		{
			DrawPromocodeCarousel (canvas, new Android.Graphics.RectF (0.0f, 0.0f, 300.0f, 300.0f), ResizingBehavior.AspectFit, fillColor);
		}

	}
}
