/*
 * Draws fixed vector icons onto an Android Canvas: a filled tag outline with a round dot and a
 * dollar-like glyph, three hollow five-pointed stars, a downward chevron, and a ring with a
 * horizontal bar; the last method only forwards a work-location call. Each full drawing method
 * saves the canvas and maps the icon's design frame (300x300, or 300x130 for the chevron) onto
 * targetFrame through ResizingBehaviorApply. It then translates and scales so every coordinate
 * below is in design units, draws its paths and restores the canvas. Paint, Path and RectF objects
 * come from a per-icon Cache class and are reused on every call, which is why each path and the
 * paint are reset before use. The short overloads supply the design frame itself as targetFrame
 * with AspectFit. Warning 1591, about missing XML doc comments on public members, is disabled for
 * the file and restored at its end.
 */
#pragma warning disable 1591

namespace NordeRo.GlobalBooker.CustomControl
{
	using Android.Graphics;
	using System;
	
	public partial class AppStyle
	{

		//// Drawing Methods
		
		public static void DrawPromocodeCarousel(Android.Graphics.Canvas canvas, Android.Graphics.RectF targetFrame, NordeRo.GlobalBooker.CustomControl.AppStyle.ResizingBehavior resizing, int fillColor)
		{
			//// General Declarations
			Android.Graphics.Paint paint = CacheForPromocodeCarousel.Paint;
		
			//// Resize to Target Frame
			canvas.Save();
			// The cached rectangle receives the placement that ResizingBehaviorApply computes from
			// OriginalFrame, targetFrame and the chosen resizing, and is read straight afterwards.
			Android.Graphics.RectF resizedFrame = CacheForPromocodeCarousel.ResizedFrame;
			ResizingBehaviorApply(resizing, CacheForPromocodeCarousel.OriginalFrame, targetFrame, resizedFrame);
			canvas.Translate(resizedFrame.Left, resizedFrame.Top);
			// Maps the 300-unit design space onto the resized frame. For example, a 150x150
			// resized frame gives a scale of 0.5 on both axes, so design point (300, 300) lands at
			// its bottom-right corner.
			canvas.Scale(resizedFrame.Width() / (float)300, resizedFrame.Height() / (float)300);
		
			//// Bezier 3 Drawing
			Android.Graphics.RectF bezierRect = CacheForPromocodeCarousel.BezierRect;
			// Records the glyph's bounds in design units: x runs from 137.81 to 137.81 + 55.57 =
			// 193.38 and y from 97.23 to 210.32, matching the extreme points of the path below.
			bezierRect.Set(137.81f, 97.23f, 137.81f + 55.57f, 97.23f + 113.09f);
			Android.Graphics.Path bezierPath = CacheForPromocodeCarousel.BezierPath;
			// The path object is shared across calls, so without this reset each draw would append
			// another copy of the glyph to the old contours.
			bezierPath.Reset();
			// A single closed contour traces an S curve, and its four straight LineTo runs form
			// the short vertical strokes that stick out above and below it.
			bezierPath.MoveTo(139.15f, 134.9f);
			bezierPath.CubicTo(139.15f, 138.42f, 139.67f, 141.45f, 140.72f, 143.93f);
			bezierPath.CubicTo(141.77f, 146.42f, 143.16f, 148.55f, 144.91f, 150.29f);
			bezierPath.CubicTo(146.66f, 152.03f, 148.63f, 153.51f, 150.83f, 154.7f);
			bezierPath.CubicTo(153.02f, 155.9f, 155.27f, 156.95f, 157.58f, 157.83f);
			bezierPath.CubicTo(159.87f, 158.72f, 162.13f, 159.56f, 164.32f, 160.35f);
			bezierPath.CubicTo(166.53f, 161.12f, 168.49f, 162.02f, 170.24f, 163.03f);
			bezierPath.CubicTo(171.99f, 164.04f, 173.39f, 165.19f, 174.43f, 166.5f);
			bezierPath.CubicTo(175.47f, 167.84f, 176f, 169.51f, 176f, 171.56f);
			bezierPath.CubicTo(176f, 174.62f, 174.78f, 177.08f, 172.34f, 178.92f);
			bezierPath.CubicTo(169.91f, 180.79f, 166.21f, 181.7f, 161.22f, 181.7f);
			bezierPath.CubicTo(158.02f, 181.7f, 155.24f, 181.39f, 152.87f, 180.74f);
			bezierPath.CubicTo(150.5f, 180.11f, 148.49f, 179.4f, 146.82f, 178.65f);
			bezierPath.CubicTo(145.16f, 177.88f, 143.8f, 177.17f, 142.73f, 176.53f);
			bezierPath.CubicTo(141.66f, 175.89f, 140.85f, 175.58f, 140.3f, 175.58f);
			bezierPath.CubicTo(139.88f, 175.58f, 139.51f, 175.68f, 139.19f, 175.87f);
			bezierPath.CubicTo(138.87f, 176.06f, 138.61f, 176.42f, 138.38f, 176.92f);
			bezierPath.CubicTo(138.16f, 177.44f, 138.02f, 178.15f, 137.94f, 179.09f);
			bezierPath.CubicTo(137.85f, 180.03f, 137.81f, 181.22f, 137.81f, 182.67f);
			bezierPath.CubicTo(137.81f, 184.53f, 137.91f, 185.95f, 138.12f, 186.91f);
			bezierPath.CubicTo(138.34f, 187.87f, 138.69f, 188.58f, 139.19f, 189.08f);
			bezierPath.CubicTo(139.67f, 189.57f, 140.41f, 190.07f, 141.36f, 190.59f);
			bezierPath.CubicTo(142.31f, 191.09f, 143.46f, 191.6f, 144.78f, 192.08f);
			bezierPath.CubicTo(146.1f, 192.57f, 147.57f, 193.02f, 149.19f, 193.41f);
			bezierPath.CubicTo(150.81f, 193.83f, 152.54f, 194.16f, 154.38f, 194.42f);
			bezierPath.LineTo(153.04f, 207.38f);
			bezierPath.CubicTo(152.95f, 207.83f, 152.98f, 208.26f, 153.13f, 208.65f);
			bezierPath.CubicTo(153.28f, 209.04f, 153.58f, 209.35f, 154.06f, 209.57f);
			bezierPath.CubicTo(154.52f, 209.81f, 155.18f, 209.99f, 156.01f, 210.13f);
			bezierPath.CubicTo(156.84f, 210.25f, 157.94f, 210.32f, 159.3f, 210.32f);
			bezierPath.CubicTo(160.37f, 210.32f, 161.25f, 210.25f, 161.96f, 210.15f);
			bezierPath.CubicTo(162.65f, 210.03f, 163.22f, 209.91f, 163.61f, 209.75f);
			bezierPath.CubicTo(164.03f, 209.55f, 164.3f, 209.35f, 164.45f, 209.1f);
			bezierPath.CubicTo(164.6f, 208.85f, 164.68f, 208.56f, 164.74f, 208.2f);
			bezierPath.LineTo(166.08f, 194.53f);
			bezierPath.CubicTo(170.18f, 194.21f, 173.9f, 193.39f, 177.26f, 192.11f);
			bezierPath.CubicTo(180.63f, 190.84f, 183.51f, 189.13f, 185.91f, 187.02f);
			bezierPath.CubicTo(188.3f, 184.89f, 190.15f, 182.35f, 191.44f, 179.4f);
			bezierPath.CubicTo(192.74f, 176.48f, 193.38f, 173.17f, 193.38f, 169.51f);
			bezierPath.CubicTo(193.38f, 166.07f, 192.85f, 163.12f, 191.79f, 160.67f);
			bezierPath.CubicTo(190.73f, 158.22f, 189.32f, 156.13f, 187.57f, 154.41f);
			bezierPath.CubicTo(185.82f, 152.68f, 183.83f, 151.23f, 181.6f, 150.07f);
			bezierPath.CubicTo(179.37f, 148.9f, 177.08f, 147.87f, 174.75f, 146.97f);
			bezierPath.CubicTo(172.42f, 146.08f, 170.16f, 145.23f, 167.91f, 144.41f);
			bezierPath.CubicTo(165.66f, 143.61f, 163.66f, 142.72f, 161.9f, 141.74f);
			bezierPath.CubicTo(160.11f, 140.75f, 158.7f, 139.58f, 157.64f, 138.23f);
			bezierPath.CubicTo(156.57f, 136.87f, 156.03f, 135.19f, 156.03f, 133.19f);
			bezierPath.CubicTo(156.03f, 131.91f, 156.27f, 130.73f, 156.74f, 129.67f);
			bezierPath.CubicTo(157.2f, 128.61f, 157.94f, 127.69f, 158.92f, 126.92f);
			bezierPath.CubicTo(159.9f, 126.16f, 161.17f, 125.56f, 162.76f, 125.14f);
			bezierPath.CubicTo(164.32f, 124.71f, 166.22f, 124.5f, 168.44f, 124.5f);
			bezierPath.CubicTo(170.88f, 124.5f, 173.11f, 124.77f, 175.14f, 125.33f);
			bezierPath.CubicTo(177.15f, 125.88f, 178.94f, 126.48f, 180.5f, 127.12f);
			bezierPath.CubicTo(182.06f, 127.76f, 183.37f, 128.36f, 184.42f, 128.91f);
			bezierPath.CubicTo(185.5f, 129.46f, 186.31f, 129.73f, 186.85f, 129.73f);
			bezierPath.CubicTo(187.16f, 129.73f, 187.41f, 129.66f, 187.63f, 129.51f);
			bezierPath.CubicTo(187.85f, 129.36f, 188.03f, 129.06f, 188.21f, 128.62f);
			bezierPath.CubicTo(188.37f, 128.17f, 188.5f, 127.52f, 188.57f, 126.66f);
			bezierPath.CubicTo(188.62f, 125.81f, 188.65f, 124.73f, 188.65f, 123.41f);
			bezierPath.CubicTo(188.65f, 122.43f, 188.62f, 121.56f, 188.59f, 120.83f);
			bezierPath.CubicTo(188.55f, 120.08f, 188.48f, 119.44f, 188.37f, 118.91f);
			bezierPath.CubicTo(188.27f, 118.38f, 188.12f, 117.93f, 187.92f, 117.57f);
			bezierPath.CubicTo(187.73f, 117.21f, 187.45f, 116.85f, 187.1f, 116.48f);
			bezierPath.CubicTo(186.73f, 116.12f, 186.07f, 115.72f, 185.14f, 115.27f);
			bezierPath.CubicTo(184.2f, 114.83f, 183.15f, 114.4f, 182f, 114f);
			bezierPath.CubicTo(180.84f, 113.58f, 179.61f, 113.23f, 178.29f, 112.93f);
			bezierPath.CubicTo(176.97f, 112.63f, 175.71f, 112.41f, 174.52f, 112.24f);
			bezierPath.LineTo(175.8f, 100.17f);
			bezierPath.CubicTo(175.8f, 99.69f, 175.73f, 99.27f, 175.61f, 98.9f);
			bezierPath.CubicTo(175.47f, 98.51f, 175.17f, 98.19f, 174.71f, 97.97f);
			bezierPath.CubicTo(174.23f, 97.73f, 173.57f, 97.55f, 172.71f, 97.43f);
			bezierPath.CubicTo(171.83f, 97.3f, 170.73f, 97.23f, 169.39f, 97.23f);
			bezierPath.CubicTo(168.29f, 97.23f, 167.4f, 97.28f, 166.71f, 97.36f);
			bezierPath.CubicTo(166.04f, 97.44f, 165.5f, 97.59f, 165.09f, 97.78f);
			bezierPath.CubicTo(164.68f, 97.97f, 164.41f, 98.18f, 164.26f, 98.42f);
			bezierPath.CubicTo(164.12f, 98.65f, 164.01f, 98.93f, 163.96f, 99.27f);
			bezierPath.LineTo(162.69f, 112.12f);
			bezierPath.CubicTo(158.99f, 112.53f, 155.66f, 113.36f, 152.74f, 114.56f);
			bezierPath.CubicTo(149.82f, 115.78f, 147.36f, 117.37f, 145.35f, 119.33f);
			bezierPath.CubicTo(143.36f, 121.28f, 141.82f, 123.57f, 140.75f, 126.19f);
			bezierPath.CubicTo(139.69f, 128.81f, 139.15f, 131.71f, 139.15f, 134.9f);
			bezierPath.Close();
			// The cached paint keeps whatever settings the previous shape left, so it is reset and
			// rebuilt before every draw.
			paint.Reset();
			paint.Flags = PaintFlags.AntiAlias;
			paint.SetStyle(Paint.Style.Fill);
			// fillColor arrives as a packed int and is converted through ColorWrapper into an
			// Android Color. Every shape in this icon uses the same colour.
			paint.Color = (Color)(ColorWrapper)fillColor;
			canvas.DrawPath(bezierPath, paint);
		
		
			//// Oval 7 Drawing
			Android.Graphics.RectF ovalRect = CacheForPromocodeCarousel.OvalRect;
			// The dot's box is 48.7 by 49.7 units, so it is drawn as a very slightly
			// taller-than-wide ellipse rather than an exact circle.
			ovalRect.Set(57.55f, 59.48f, 57.55f + 48.7f, 59.48f + 49.7f);
			Android.Graphics.Path ovalPath = CacheForPromocodeCarousel.OvalPath;
			ovalPath.Reset();
			ovalPath.AddOval(ovalRect, Path.Direction.Cw);
			paint.Reset();
			paint.Flags = PaintFlags.AntiAlias;
			paint.SetStyle(Paint.Style.Fill);
			paint.Color = (Color)(ColorWrapper)fillColor;
			canvas.DrawPath(ovalPath, paint);
		
		
			//// Bezier 2 Drawing
			Android.Graphics.RectF bezier2Rect = CacheForPromocodeCarousel.Bezier2Rect;
			// Bounds of the tag shape: x from 5 to 295 and y from 12.9 to 286.67 in design units.
			bezier2Rect.Set(5f, 12.9f, 5f + 290f, 12.9f + 273.77f);
			Android.Graphics.Path bezier2Path = CacheForPromocodeCarousel.Bezier2Path;
			bezier2Path.Reset();
			// The tag is built from two closed contours. This first one is the inner polygon, and
			// it runs top, right, bottom, left on screen. The second, outer contour runs left,
			// bottom, right, top. Because the two go in opposite directions, the default non-zero
			// winding fill leaves the inner area empty. The result is a filled band shaped like a
			// tag.
			bezier2Path.MoveTo(110.13f, 35.97f);
			bezier2Path.LineTo(265.24f, 170.65f);
			bezier2Path.LineTo(190.05f, 256.97f);
			bezier2Path.LineTo(36.22f, 123.41f);
			bezier2Path.LineTo(30.43f, 42.34f);
			bezier2Path.LineTo(110.13f, 35.97f);
			bezier2Path.Close();
			// Outer contour. The near-duplicate points around (116, 13) trace the tag's pointed
			// top corner.
			bezier2Path.MoveTo(9.01f, 75.68f);
			bezier2Path.LineTo(12.81f, 130.97f);
			bezier2Path.LineTo(13.01f, 131.15f);
			bezier2Path.LineTo(192.13f, 286.67f);
			bezier2Path.LineTo(295f, 168.61f);
			bezier2Path.LineTo(116.22f, 13.37f);
			bezier2Path.LineTo(116.23f, 13.33f);
			bezier2Path.LineTo(116.19f, 13.34f);
			bezier2Path.LineTo(115.67f, 12.9f);
			bezier2Path.LineTo(60.62f, 16.77f);
			bezier2Path.LineTo(5f, 20.21f);
			bezier2Path.LineTo(9.01f, 75.68f);
			bezier2Path.Close();
			paint.Reset();
			paint.Flags = PaintFlags.AntiAlias;
			paint.SetStyle(Paint.Style.Fill);
			paint.Color = (Color)(ColorWrapper)fillColor;
			canvas.DrawPath(bezier2Path, paint);
		
			// Pairs with the Save at the start of the method, undoing the translate and scale so
			// the caller's canvas matrix is unchanged after the call.
			canvas.Restore();
		}
		
		/// <summary>
		/// Uses the design frame itself as the target, so with AspectFit the stars draw at their
		/// native 300x300 size at the canvas origin.
		/// </summary>
		public static void DrawPreferredService(Android.Graphics.Canvas canvas, int fillColor)
		{
			// The RectF is allocated on every call, unlike the cached rectangles used inside the
			// drawing method.
			DrawPreferredService(canvas, new Android.Graphics.RectF(0f, 0f, 300f, 300f), NordeRo.GlobalBooker.CustomControl.AppStyle.ResizingBehavior.AspectFit, fillColor);
		}
		
		public static void DrawPreferredService(Android.Graphics.Canvas canvas, Android.Graphics.RectF targetFrame, NordeRo.GlobalBooker.CustomControl.AppStyle.ResizingBehavior resizing, int fillColor)
		{
			//// General Declarations
			Android.Graphics.Paint paint = CacheForPreferredService.Paint;
		
			//// Resize to Target Frame
			canvas.Save();
			Android.Graphics.RectF resizedFrame = CacheForPreferredService.ResizedFrame;
			ResizingBehaviorApply(resizing, CacheForPreferredService.OriginalFrame, targetFrame, resizedFrame);
			canvas.Translate(resizedFrame.Left, resizedFrame.Top);
			// Same mapping as the other icons: the resized frame's width and height divided by the
			// 300-unit design size give the x and y scale.
			canvas.Scale(resizedFrame.Width() / (float)300, resizedFrame.Height() / (float)300);
		
			//// Bezier 5 Drawing
			Android.Graphics.RectF bezier5Rect = CacheForPreferredService.Bezier5Rect;
			// Star bounds: 85.17 by 79.91 units with its top-left corner at (209.83, 140.97). The
			// two stars that follow use the same outline shifted. The second star is moved by
			// (-101, -80), for example 225.72 becomes 124.72. The third is moved left by 204.84,
			// for example 225.72 becomes 20.88.
			bezier5Rect.Set(209.83f, 140.97f, 209.83f + 85.17f, 140.97f + 79.91f);
			Android.Graphics.Path bezier5Path = CacheForPreferredService.Bezier5Path;
			bezier5Path.Reset();
			// The outline alternates straight edges between the points with short cubic segments
			// that round off each tip of the star.
			bezier5Path.MoveTo(225.72f, 220.88f);
			bezier5Path.CubicTo(225.34f, 220.88f, 224.97f, 220.76f, 224.66f, 220.52f);
			bezier5Path.CubicTo(224.09f, 220.07f, 223.86f, 219.31f, 224.08f, 218.62f);
			bezier5Path.LineTo(233.42f, 190.23f);
			bezier5Path.LineTo(210.48f, 171.95f);
			bezier5Path.CubicTo(209.91f, 171.5f, 209.69f, 170.73f, 209.93f, 170.04f);
			bezier5Path.CubicTo(210.17f, 169.35f, 210.83f, 168.89f, 211.55f, 168.89f);
			bezier5Path.LineTo(240.74f, 168.89f);
			bezier5Path.LineTo(251.63f, 142.04f);
			bezier5Path.CubicTo(251.9f, 141.39f, 252.43f, 140.93f, 253.25f, 140.97f);
			bezier5Path.CubicTo(253.96f, 140.98f, 254.59f, 141.42f, 254.84f, 142.08f);
			bezier5Path.LineTo(264.94f, 168.9f);
			bezier5Path.LineTo(293.3f, 169.29f);
			bezier5Path.CubicTo(294.02f, 169.3f, 294.65f, 169.76f, 294.9f, 170.43f);
			bezier5Path.CubicTo(295.14f, 171.1f, 294.94f, 171.86f, 294.4f, 172.32f);
			bezier5Path.LineTo(273.45f, 190.17f);
			bezier5Path.LineTo(283.37f, 218.39f);
			bezier5Path.CubicTo(283.61f, 219.08f, 283.4f, 219.84f, 282.83f, 220.3f);
			bezier5Path.CubicTo(282.27f, 220.76f, 281.47f, 220.8f, 280.85f, 220.43f);
			bezier5Path.LineTo(253.64f, 203.79f);
			bezier5Path.LineTo(226.63f, 220.62f);
			bezier5Path.CubicTo(226.35f, 220.8f, 226.03f, 220.88f, 225.72f, 220.88f);
			bezier5Path.Close();
			paint.Reset();
			paint.Flags = PaintFlags.AntiAlias;
			// Stroke width is given in design units and is scaled along with the canvas. At a
			// 150-unit target it becomes 1 pixel wide.
			paint.StrokeWidth = 2f;
			paint.StrokeCap = Paint.Cap.Round;
			paint.StrokeMiter = 10f;
			canvas.Save();
			// Stroke style makes the star hollow: only its outline is painted in fillColor, and
			// the inside is left empty.
			paint.SetStyle(Paint.Style.Stroke);
			paint.Color = (Color)(ColorWrapper)fillColor;
			canvas.DrawPath(bezier5Path, paint);
			canvas.Restore();
		
		
			//// Bezier 6 Drawing
			Android.Graphics.RectF bezier6Rect = CacheForPreferredService.Bezier6Rect;
			// Bounds of the middle star, which sits higher than the two outer stars: it starts at
			// y 60.97, while they start at y 140.97.
			bezier6Rect.Set(108.83f, 60.97f, 108.83f + 85.17f, 60.97f + 79.91f);
			Android.Graphics.Path bezier6Path = CacheForPreferredService.Bezier6Path;
			bezier6Path.Reset();
			bezier6Path.MoveTo(124.72f, 140.88f);
			bezier6Path.CubicTo(124.34f, 140.88f, 123.97f, 140.76f, 123.66f, 140.52f);
			bezier6Path.CubicTo(123.09f, 140.07f, 122.86f, 139.31f, 123.08f, 138.62f);
			bezier6Path.LineTo(132.42f, 110.23f);
			bezier6Path.LineTo(109.48f, 91.95f);
			bezier6Path.CubicTo(108.91f, 91.5f, 108.69f, 90.73f, 108.93f, 90.04f);
			bezier6Path.CubicTo(109.17f, 89.35f, 109.83f, 88.89f, 110.55f, 88.89f);
			bezier6Path.LineTo(139.74f, 88.89f);
			bezier6Path.LineTo(150.63f, 62.04f);
			bezier6Path.CubicTo(150.9f, 61.39f, 151.43f, 60.93f, 152.25f, 60.97f);
			bezier6Path.CubicTo(152.96f, 60.98f, 153.59f, 61.42f, 153.84f, 62.08f);
			bezier6Path.LineTo(163.94f, 88.9f);
			bezier6Path.LineTo(192.3f, 89.29f);
			bezier6Path.CubicTo(193.02f, 89.3f, 193.65f, 89.76f, 193.9f, 90.43f);
			bezier6Path.CubicTo(194.14f, 91.1f, 193.94f, 91.86f, 193.4f, 92.32f);
			bezier6Path.LineTo(172.45f, 110.17f);
			bezier6Path.LineTo(182.37f, 138.39f);
			bezier6Path.CubicTo(182.61f, 139.08f, 182.4f, 139.84f, 181.83f, 140.3f);
			bezier6Path.CubicTo(181.27f, 140.76f, 180.47f, 140.8f, 179.85f, 140.43f);
			bezier6Path.LineTo(152.64f, 123.79f);
			bezier6Path.LineTo(125.63f, 140.62f);
			bezier6Path.CubicTo(125.35f, 140.8f, 125.03f, 140.88f, 124.72f, 140.88f);
			bezier6Path.Close();
			// Reset wipes the stroke settings, so width, cap and miter are set again for each
			// star.
			paint.Reset();
			paint.Flags = PaintFlags.AntiAlias;
			paint.StrokeWidth = 2f;
			paint.StrokeCap = Paint.Cap.Round;
			paint.StrokeMiter = 10f;
			canvas.Save();
			paint.SetStyle(Paint.Style.Stroke);
			paint.Color = (Color)(ColorWrapper)fillColor;
			canvas.DrawPath(bezier6Path, paint);
			canvas.Restore();
		
		
			//// Bezier 4 Drawing
			Android.Graphics.RectF bezier4Rect = CacheForPreferredService.Bezier4Rect;
			// Bounds of the left star. It is 85.16 wide, which differs from the other two by 0.01
			// only through rounding of the shifted coordinates.
			bezier4Rect.Set(5f, 140.97f, 5f + 85.16f, 140.97f + 79.91f);
			Android.Graphics.Path bezier4Path = CacheForPreferredService.Bezier4Path;
			bezier4Path.Reset();
			bezier4Path.MoveTo(20.88f, 220.88f);
			bezier4Path.CubicTo(20.5f, 220.88f, 20.13f, 220.76f, 19.82f, 220.52f);
			bezier4Path.CubicTo(19.25f, 220.07f, 19.02f, 219.31f, 19.25f, 218.62f);
			bezier4Path.LineTo(28.58f, 190.23f);
			bezier4Path.LineTo(5.65f, 171.95f);
			bezier4Path.CubicTo(5.08f, 171.5f, 4.85f, 170.73f, 5.1f, 170.04f);
			bezier4Path.CubicTo(5.34f, 169.35f, 5.99f, 168.89f, 6.72f, 168.89f);
			bezier4Path.LineTo(35.9f, 168.89f);
			bezier4Path.LineTo(46.8f, 142.04f);
			bezier4Path.CubicTo(47.06f, 141.39f, 47.6f, 140.93f, 48.41f, 140.97f);
			bezier4Path.CubicTo(49.12f, 140.98f, 49.75f, 141.42f, 50f, 142.08f);
			bezier4Path.LineTo(60.11f, 168.9f);
			bezier4Path.LineTo(88.47f, 169.29f);
			bezier4Path.CubicTo(89.18f, 169.3f, 89.82f, 169.76f, 90.06f, 170.43f);
			bezier4Path.CubicTo(90.3f, 171.1f, 90.11f, 171.86f, 89.56f, 172.32f);
			bezier4Path.LineTo(68.61f, 190.17f);
			bezier4Path.LineTo(78.54f, 218.39f);
			bezier4Path.CubicTo(78.78f, 219.08f, 78.56f, 219.84f, 77.99f, 220.3f);
			bezier4Path.CubicTo(77.43f, 220.76f, 76.64f, 220.8f, 76.01f, 220.43f);
			bezier4Path.LineTo(48.81f, 203.79f);
			bezier4Path.LineTo(21.79f, 220.62f);
			bezier4Path.CubicTo(21.51f, 220.8f, 21.2f, 220.88f, 20.88f, 220.88f);
			bezier4Path.Close();
			paint.Reset();
			paint.Flags = PaintFlags.AntiAlias;
			paint.StrokeWidth = 2f;
			paint.StrokeCap = Paint.Cap.Round;
			paint.StrokeMiter = 10f;
			canvas.Save();
			paint.SetStyle(Paint.Style.Stroke);
			paint.Color = (Color)(ColorWrapper)fillColor;
			canvas.DrawPath(bezier4Path, paint);
			canvas.Restore();
		
		
			// Undoes the outer Save, restoring the caller's canvas transform once all three stars
			// are drawn.
			canvas.Restore();
		}
		
		/// <summary>
		/// The default frame is 300x130, matching this icon's non-square design frame, so AspectFit
		/// keeps the chevron's proportions.
		/// </summary>
		public static void DrawDownArrowCanvas(Android.Graphics.Canvas canvas, int fillColor)
		{
			DrawDownArrowCanvas(canvas, new Android.Graphics.RectF(0f, 0f, 300f, 130f), NordeRo.GlobalBooker.CustomControl.AppStyle.ResizingBehavior.AspectFit, fillColor);
		}
		
		public static void DrawDownArrowCanvas(Android.Graphics.Canvas canvas, Android.Graphics.RectF targetFrame, NordeRo.GlobalBooker.CustomControl.AppStyle.ResizingBehavior resizing, int fillColor)
		{
			//// General Declarations
			Android.Graphics.Paint paint = CacheForDownArrowCanvas.Paint;
		
			//// Resize to Target Frame
			canvas.Save();
			Android.Graphics.RectF resizedFrame = CacheForDownArrowCanvas.ResizedFrame;
			ResizingBehaviorApply(resizing, CacheForDownArrowCanvas.OriginalFrame, targetFrame, resizedFrame);
			canvas.Translate(resizedFrame.Left, resizedFrame.Top);
			// The height divisor is 130, not 300, because this icon's design frame is 300x130. For
			// example, a 60x26 resized frame gives a scale of 0.2 on both axes.
			canvas.Scale(resizedFrame.Width() / (float)300, resizedFrame.Height() / (float)130);
		
			//// Bezier Drawing
			Android.Graphics.RectF bezierRect = CacheForDownArrowCanvas.BezierRect;
			// Bounds of the chevron: x from 5 to 295 and y from 3 to 124.68.
			bezierRect.Set(5f, 3f, 5f + 290f, 3f + 121.68f);
			Android.Graphics.Path bezierPath = CacheForDownArrowCanvas.BezierPath;
			bezierPath.Reset();
			// Two open subpaths, each running from a top corner down to the shared point (150,
			// 124.68), form a V. MoveTo starts the second line without joining it to the first.
			bezierPath.MoveTo(295f, 3f);
			bezierPath.LineTo(150f, 124.68f);
			bezierPath.MoveTo(5f, 3f);
			bezierPath.LineTo(150f, 124.68f);
			paint.Reset();
			paint.Flags = PaintFlags.AntiAlias;
			paint.SetStyle(Paint.Style.Fill);
			paint.Color = (Color)(ColorWrapper)fillColor;
			canvas.DrawPath(bezierPath, paint);
			paint.Reset();
			paint.Flags = PaintFlags.AntiAlias;
			// A 5-unit stroke with round caps and joins gives the chevron rounded ends. The design
			// inset of 5 on the x axis is at least half the stroke width, so the caps stay inside
			// the 300-unit width.
			paint.StrokeWidth = 5f;
			paint.StrokeJoin = Paint.Join.Round;
			paint.StrokeCap = Paint.Cap.Round;
			paint.StrokeMiter = 10f;
			canvas.Save();
			paint.SetStyle(Paint.Style.Stroke);
			paint.Color = (Color)(ColorWrapper)fillColor;
			canvas.DrawPath(bezierPath, paint);
			canvas.Restore();
		
			canvas.Restore();
		}
		
		/// <summary>
		/// Forwards with a 300x300 target and AspectFit, so the icon draws at design size.
		/// </summary>
		public static void DrawDismissIcon(Android.Graphics.Canvas canvas, int fillColor)
		{
			DrawDismissIcon(canvas, new Android.Graphics.RectF(0f, 0f, 300f, 300f), NordeRo.GlobalBooker.CustomControl.AppStyle.ResizingBehavior.AspectFit, fillColor);
		}
		
		public static void DrawDismissIcon(Android.Graphics.Canvas canvas, Android.Graphics.RectF targetFrame, NordeRo.GlobalBooker.CustomControl.AppStyle.ResizingBehavior resizing, int fillColor)
		{
			//// General Declarations
			Android.Graphics.Paint paint = CacheForDismissIcon.Paint;
		
			//// Resize to Target Frame
			canvas.Save();
			Android.Graphics.RectF resizedFrame = CacheForDismissIcon.ResizedFrame;
			ResizingBehaviorApply(resizing, CacheForDismissIcon.OriginalFrame, targetFrame, resizedFrame);
			canvas.Translate(resizedFrame.Left, resizedFrame.Top);
			canvas.Scale(resizedFrame.Width() / (float)300, resizedFrame.Height() / (float)300);
		
			//// Oval Drawing
			Android.Graphics.RectF ovalRect = CacheForDismissIcon.OvalRect;
			// The circle's diameter is 290 units, inset 5 from each edge. Its 10-unit stroke is
			// centred on the outline and reaches 5 units outward, so the ring spans exactly 0 to
			// 300 and fills the design frame.
			ovalRect.Set(5f, 5f, 5f + 290f, 5f + 290f);
			Android.Graphics.Path ovalPath = CacheForDismissIcon.OvalPath;
			ovalPath.Reset();
			ovalPath.AddOval(ovalRect, Path.Direction.Cw);
			paint.Reset();
			paint.Flags = PaintFlags.AntiAlias;
			// The ring is stroked in fillColor with no fill, so the inside of the circle is left
			// undrawn.
			paint.StrokeWidth = 10f;
			paint.StrokeMiter = 10f;
			canvas.Save();
			paint.SetStyle(Paint.Style.Stroke);
			paint.Color = (Color)(ColorWrapper)fillColor;
			canvas.DrawPath(ovalPath, paint);
			canvas.Restore();
		
		
			//// Rectangle Drawing
			Android.Graphics.RectF rectangleRect = CacheForDismissIcon.RectangleRect;
			// A 250x10 bar centred vertically on y = 150, the middle of the 300-unit frame. It
			// spans x 25 to 275, which leaves a 15-unit gap to the ring's inner edge at 10 and
			// 290.
			rectangleRect.Set(25f, 145f, 25f + 250f, 145f + 10f);
			Android.Graphics.Path rectanglePath = CacheForDismissIcon.RectanglePath;
			rectanglePath.Reset();
			// The bar is a pill shape: its corners have radius 5, which is half its height. Each
			// cubic uses control offsets of 2.76, about 0.552 times the radius, the usual cubic
			// approximation of a quarter circle.
			rectanglePath.MoveTo(25f, 150f);
			rectanglePath.CubicTo(25f, 152.76f, 27.24f, 155f, 30f, 155f);
			rectanglePath.LineTo(270f, 155f);
			rectanglePath.CubicTo(272.76f, 155f, 275f, 152.76f, 275f, 150f);
			rectanglePath.LineTo(275f, 150f);
			rectanglePath.CubicTo(275f, 147.24f, 272.76f, 145f, 270f, 145f);
			rectanglePath.LineTo(30f, 145f);
			rectanglePath.CubicTo(27.24f, 145f, 25f, 147.24f, 25f, 150f);
			rectanglePath.Close();
			paint.Reset();
			paint.Flags = PaintFlags.AntiAlias;
			// The bar is filled, not stroked, so its thickness stays the 10 units set by its path.
			paint.SetStyle(Paint.Style.Fill);
			paint.Color = (Color)(ColorWrapper)fillColor;
			canvas.DrawPath(rectanglePath, paint);
		
			// Pairs with the opening Save, restoring the caller's canvas after the ring and bar
			// are drawn.
			canvas.Restore();
		}
		
		/// <summary>
		/// Takes a second colour, innerFillColor, and passes it on along with fillColor unchanged.
		/// </summary>
		public static void DrawWorkLocation(Android.Graphics.Canvas canvas, int fillColor, int innerFillColor)
		{
			// Same default as the other icons: a 300x300 target at the origin with AspectFit,
			// forwarded to the overload that takes a frame and a resizing behaviour.
			DrawWorkLocation(canvas, new Android.Graphics.RectF(0f, 0f, 300f, 300f), NordeRo.GlobalBooker.CustomControl.AppStyle.ResizingBehavior.AspectFit, fillColor, innerFillColor);
		}
	}
}
#pragma warning restore 1591
