/*
 * Draws filled vector icons onto an Android Canvas: a silhouette made of several shapes, three
 * badges that each put a glyph on a filled circle, and a default-frame entry point for a status
 * icon. Each full drawing method saves the canvas and asks ResizingBehaviorApply to fit a
 * 300-by-300 design box into the caller's target frame. It then translates and scales the canvas
 * so the hard-coded coordinates land in that frame, fills its paths and restores the canvas.
 * Paths, rects and the Paint come from per-icon cache objects reached through the AppStyle type,
 * so every call for that icon shares them, and each is reset before use. The short overloads only
 * supply a 300-by-300 frame at the origin and AspectFit.
 */
using System;
using Android.Graphics;
using Android.Util;

namespace NordeRo.GlobalBooker.CustomControl
{
	public partial class AppStyle
	{
		//// Canvas Drawings

		//// Friends Drawing
		public static void DrawFriends(Android.Graphics.Canvas canvas,RectF targetFrame, AppStyle.ResizingBehavior resizing, int fillColor)
		{

			//// Variable Declarations
			Android.Graphics.Paint paint = AppStyle.CacheForFriends.Paint;

			//// General Declarations
			canvas.Save();

			//// Resize to Target Frame
			Android.Graphics.RectF resizedFrame = AppStyle.CacheForFriends.ResizedFrame;
			// ResizingBehaviorApply writes its result into the cached resizedFrame instead of
			// returning a new rect, so the frame from the previous call is overwritten here; the
			// original frame comes from the same cache and describes the design box the
			// coordinates below are written in.
			ResizingBehaviorApply(resizing, AppStyle.CacheForFriends.OriginalFrame, targetFrame, resizedFrame);
			// Translate comes before Scale, so each design point (x, y) ends up at (Left + x * sx,
			// Top + y * sy); for a resized frame at Left 20 with width 150, sx is 0.5 and the
			// right edge at x 295 lands at 167.5. Swapping the two calls would scale the offset as
			// well.
			canvas.Translate(resizedFrame.Left, resizedFrame.Top);
			// Dividing by 300 ties the scale to the design box, so every constant below must stay
			// in the 0 to 300 space; x and y are scaled separately, so unequal factors stretch the
			// icon, and a zero-width frame collapses it to nothing.
			canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);


			//// Bezier Drawing
			Android.Graphics.RectF bezierRect = AppStyle.CacheForFriends.BezierRect;
			// These bounds, 5 to 295 on both axes, match the extent of the outline below and leave
			// a 5-unit margin inside the design box.
			bezierRect.Set(5f, 5f, 295f, 295f);
			Android.Graphics.Path bezierPath = AppStyle.CacheForFriends.BezierPath;
			// Reset empties the cached path; without it each call would append another copy of the
			// outline to whatever the last call left in it.
			bezierPath.Reset();
			// The outline is nine closed subpaths, each opened by MoveTo and ended by Close, all
			// filled together in one colour; this first one spans the lower right from x 159.69 to
			// 261.19 with its flat base on y 295.
			bezierPath.MoveTo(250.54f, 260.28f);
			bezierPath.CubicTo(245.44f, 256.6f, 201.88f, 237.91f, 185.17f, 227.31f);
			bezierPath.CubicTo(182.85f, 241.76f, 177.7f, 272.23f, 159.69f, 295f);
			bezierPath.LineTo(261.19f, 295f);
			bezierPath.LineTo(261.19f, 277.67f);
			bezierPath.CubicTo(261.19f, 270.81f, 256.54f, 264.64f, 250.54f, 260.28f);
			bezierPath.Close();
			// Lower-left counterpart of the previous shape, from x 48.5 to 150, sharing the same
			// base line at y 295.
			bezierPath.MoveTo(59.15f, 260.28f);
			bezierPath.CubicTo(53.09f, 264.64f, 48.5f, 270.81f, 48.5f, 277.61f);
			bezierPath.LineTo(48.5f, 295f);
			bezierPath.LineTo(150f, 295f);
			bezierPath.CubicTo(131.99f, 272.23f, 126.83f, 241.76f, 124.51f, 227.31f);
			bezierPath.CubicTo(107.86f, 237.96f, 64.25f, 256.6f, 59.15f, 260.28f);
			bezierPath.Close();
			// The central shape, whose top is at y 82.37 and whose bottom curve reaches y 237 at x
			// 154.87.
			bezierPath.MoveTo(130.69f, 203.98f);
			bezierPath.LineTo(130.69f, 220.4f);
			bezierPath.CubicTo(130.69f, 220.4f, 134.88f, 237f, 154.87f, 237f);
			bezierPath.CubicTo(174.87f, 237f, 179f, 220.4f, 179f, 220.4f);
			bezierPath.LineTo(179f, 203.98f);
			bezierPath.CubicTo(180.98f, 196.62f, 191.57f, 185.06f, 191.57f, 169.26f);
			bezierPath.CubicTo(191.57f, 153.46f, 198.31f, 141.5f, 198.31f, 125.76f);
			bezierPath.CubicTo(198.31f, 110.07f, 189.31f, 82.37f, 154.81f, 82.37f);
			bezierPath.CubicTo(120.38f, 82.37f, 111.31f, 110.07f, 111.31f, 125.76f);
			bezierPath.CubicTo(111.31f, 141.5f, 118.05f, 153.46f, 118.05f, 169.26f);
			bezierPath.CubicTo(118.05f, 185.06f, 128.76f, 196.62f, 130.69f, 203.98f);
			bezierPath.Close();
			// A shape above the central one, topped at y 5 and centred near x 142.75, with its
			// lower edge running through (154.81, 77.5), just above the central shape's top at y
			// 82.37.
			bezierPath.MoveTo(122.02f, 89.05f);
			bezierPath.CubicTo(129.44f, 82.26f, 140.03f, 77.5f, 154.81f, 77.5f);
			bezierPath.CubicTo(159.91f, 77.5f, 164.44f, 78.07f, 168.58f, 79.09f);
			bezierPath.CubicTo(169.6f, 76.37f, 170.28f, 73.37f, 170.28f, 70.19f);
			bezierPath.CubicTo(170.28f, 58.36f, 174.13f, 49.35f, 174.13f, 37.57f);
			bezierPath.CubicTo(174.13f, 25.79f, 168.58f, 5f, 142.75f, 5f);
			bezierPath.CubicTo(116.92f, 5f, 111.31f, 25.79f, 111.31f, 37.57f);
			bezierPath.CubicTo(111.31f, 49.41f, 115.17f, 58.36f, 115.17f, 70.19f);
			bezierPath.CubicTo(115.17f, 77.78f, 118.96f, 84.07f, 122.02f, 89.05f);
			bezierPath.Close();
			bezierPath.MoveTo(121.91f, 223.24f);
			bezierPath.LineTo(125.81f, 220.74f);
			bezierPath.LineTo(125.81f, 220.4f);
			bezierPath.LineTo(125.81f, 204.66f);
			bezierPath.CubicTo(125.19f, 202.79f, 123.83f, 200.24f, 122.3f, 197.58f);
			bezierPath.CubicTo(121.34f, 195.82f, 120.26f, 193.9f, 119.24f, 191.86f);
			bezierPath.CubicTo(117.54f, 190.72f, 115.9f, 189.65f, 114.43f, 188.63f);
			bezierPath.CubicTo(112.67f, 198.88f, 111.54f, 216.55f, 104.74f, 232.58f);
			bezierPath.CubicTo(111.6f, 229.24f, 117.66f, 225.96f, 121.91f, 223.24f);
			bezierPath.Close();
			// Left-hand shape reaching from x 29.13 on the left to x 128.65 on the right, with its
			// top at y 63.
			bezierPath.MoveTo(41.82f, 150.28f);
			bezierPath.CubicTo(49.29f, 154.81f, 53.37f, 154.81f, 56.09f, 151.42f);
			bezierPath.LineTo(58.81f, 147.73f);
			bezierPath.CubicTo(61.47f, 153.74f, 65.49f, 158.5f, 69.85f, 162.06f);
			bezierPath.LineTo(73.48f, 181.44f);
			bezierPath.CubicTo(73.25f, 182f, 73.76f, 182.79f, 72.69f, 183.7f);
			bezierPath.CubicTo(72.8f, 183.98f, 72.35f, 184.32f, 72.69f, 185f);
			bezierPath.CubicTo(73.2f, 186.02f, 73.59f, 187.44f, 74.89f, 188.86f);
			bezierPath.CubicTo(77.61f, 191.63f, 82.03f, 193.5f, 89.56f, 193.5f);
			bezierPath.CubicTo(100.84f, 193.44f, 104.74f, 188.12f, 106.5f, 185f);
			bezierPath.CubicTo(106.84f, 184.32f, 106.39f, 183.93f, 106.5f, 183.7f);
			bezierPath.CubicTo(105.42f, 182.74f, 105.93f, 182f, 105.71f, 181.44f);
			bezierPath.LineTo(109.33f, 162.06f);
			bezierPath.CubicTo(110.35f, 161.21f, 111.37f, 160.31f, 112.33f, 159.35f);
			bezierPath.CubicTo(111.71f, 155.78f, 110.86f, 152.27f, 110.01f, 148.64f);
			bezierPath.CubicTo(108.31f, 141.56f, 106.5f, 134.2f, 106.5f, 125.76f);
			bezierPath.CubicTo(106.5f, 113.81f, 111.71f, 94.38f, 128.65f, 84.18f);
			bezierPath.CubicTo(124.57f, 73.65f, 113.69f, 63f, 106.44f, 63f);
			bezierPath.CubicTo(98.63f, 63f, 89.56f, 72.69f, 89.56f, 72.69f);
			bezierPath.CubicTo(89.56f, 72.69f, 80.56f, 63f, 72.69f, 63f);
			bezierPath.CubicTo(64.98f, 63f, 53.03f, 75.18f, 49.75f, 86.34f);
			bezierPath.CubicTo(46.4f, 97.55f, 47.08f, 103.78f, 46.29f, 113.01f);
			bezierPath.CubicTo(45.5f, 122.19f, 39.49f, 137.09f, 29.13f, 138.16f);
			bezierPath.CubicTo(32.47f, 146.21f, 37.34f, 147.62f, 41.82f, 150.28f);
			bezierPath.Close();
			// The bottom-left band ends at y 246.69 and its bottom-right counterpart at y 246.63,
			// so both sit above the y 295 base of the first two shapes.
			bezierPath.MoveTo(77.9f, 245.61f);
			bezierPath.CubicTo(78.8f, 245.16f, 79.77f, 244.76f, 80.67f, 244.31f);
			bezierPath.CubicTo(68.1f, 226.01f, 66.85f, 201.49f, 64.64f, 188.69f);
			bezierPath.CubicTo(49.8f, 198.94f, 21.09f, 215.42f, 17.06f, 218.03f);
			bezierPath.CubicTo(11.85f, 221.71f, 8.12f, 234.79f, 8.12f, 234.79f);
			bezierPath.LineTo(5f, 246.69f);
			bezierPath.LineTo(75.63f, 246.69f);
			bezierPath.CubicTo(76.42f, 246.29f, 77.1f, 246.01f, 77.9f, 245.61f);
			bezierPath.Close();
			bezierPath.MoveTo(285.82f, 216.67f);
			bezierPath.CubicTo(281.46f, 213.49f, 243.8f, 197.8f, 229.41f, 188.63f);
			bezierPath.CubicTo(227.71f, 199.16f, 224.65f, 219.33f, 214.34f, 237.23f);
			bezierPath.CubicTo(220.23f, 240.06f, 226.24f, 242.95f, 231.79f, 245.55f);
			bezierPath.CubicTo(232.58f, 245.95f, 233.32f, 246.29f, 234.11f, 246.63f);
			bezierPath.LineTo(295f, 246.63f);
			bezierPath.LineTo(295f, 231.62f);
			bezierPath.CubicTo(295f, 225.79f, 290.98f, 220.4f, 285.82f, 216.67f);
			bezierPath.Close();
			bezierPath.MoveTo(170.62f, 79.65f);
			bezierPath.CubicTo(176.28f, 70.59f, 186.42f, 63f, 203.24f, 63f);
			bezierPath.CubicTo(232.98f, 63f, 241.87f, 86.96f, 241.87f, 100.5f);
			bezierPath.CubicTo(241.87f, 114.09f, 234.96f, 124.46f, 234.96f, 138.11f);
			bezierPath.CubicTo(234.96f, 151.76f, 224.26f, 161.72f, 222.56f, 168.07f);
			bezierPath.LineTo(222.56f, 182.23f);
			bezierPath.CubicTo(222.56f, 182.23f, 220.4f, 193.5f, 203.24f, 193.5f);
			bezierPath.CubicTo(197.75f, 193.5f, 193.84f, 192.37f, 190.95f, 190.78f);
			bezierPath.CubicTo(193.84f, 184.78f, 196.45f, 177.58f, 196.45f, 169.26f);
			bezierPath.CubicTo(196.45f, 161.95f, 198.03f, 155.44f, 199.67f, 148.64f);
			bezierPath.CubicTo(201.37f, 141.56f, 203.19f, 134.2f, 203.19f, 125.76f);
			bezierPath.CubicTo(203.19f, 111.65f, 195.88f, 87.02f, 170.62f, 79.65f);
			bezierPath.Close();
			// Reset returns the shared Paint to defaults, so colour, style or other settings left
			// by earlier drawing with this cache cannot carry into this fill.
			paint.Reset();
			// Assigning Flags replaces the whole flag set, so anti-aliasing is the only flag on
			// after this line.
			paint.Flags = PaintFlags.AntiAlias;
			paint.SetStyle(Android.Graphics.Paint.Style.Fill);
			// fillColor is a packed ARGB integer and its alpha byte is used as given; a value
			// whose top byte is zero draws fully transparent.
			paint.Color = new Android.Graphics.Color(fillColor);
			// Drawing happens under the translate and scale set above, which is why the path can
			// use fixed design coordinates.
			canvas.DrawPath(bezierPath, paint);

			//// Restore Graphics State
			canvas.Restore();

		}

		/// <summary>
		/// Overload for drawing at design size: it passes a 300-by-300 frame at the origin with
		/// AspectFit and hands the two colours on in the same order.
		/// </summary>
		public static void DrawTwitterShare(Android.Graphics.Canvas canvas, int shareInnerFillColor, int twitterOuterFillColor)
		{
			// A new RectF is allocated on every call here, unlike the cached rects used inside the
			// full overload.
			DrawTwitterShare(canvas, new Android.Graphics.RectF(0f, 0f, 300f, 300f), AppStyle.ResizingBehavior.AspectFit, shareInnerFillColor, twitterOuterFillColor);

		}

		/// <summary>
		/// Paints two layers in order: the circle in twitterOuterFillColor first, then the glyph in
		/// shareInnerFillColor on top, so the glyph covers the circle where they overlap.
		/// </summary>
		public static void DrawTwitterShare(Android.Graphics.Canvas canvas, Android.Graphics.RectF targetFrame, AppStyle.ResizingBehavior resizing, int shareInnerFillColor, int twitterOuterFillColor)
		{

			//// Variable Declarations
			Android.Graphics.Paint paint = AppStyle.CacheForTwitterShare.Paint;

			//// General Declarations
			canvas.Save();

			//// Resize to Target Frame
			Android.Graphics.RectF resizedFrame = AppStyle.CacheForTwitterShare.ResizedFrame;
			// Same fitting step as the other icons, but against this icon's own cache, so the
			// icons never share frames or paths with each other.
			ResizingBehaviorApply(resizing, AppStyle.CacheForTwitterShare.OriginalFrame, targetFrame, resizedFrame);
			canvas.Translate(resizedFrame.Left, resizedFrame.Top);
			canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);


			//// Oval Drawing
			Android.Graphics.RectF ovalRect = AppStyle.CacheForTwitterShare.OvalRect;
			// A 290-unit square from 5 to 295 gives a circle of radius 145 centred at (150, 150).
			ovalRect.Set(5f, 5f, 295f, 295f);
			Android.Graphics.Path ovalPath = AppStyle.CacheForTwitterShare.OvalPath;
			ovalPath.Reset();
			// The path was reset on the line above, so it holds exactly one oval after this call
			// even though it is reused across calls.
			ovalPath.AddOval(ovalRect, Android.Graphics.Path.Direction.Cw);
			paint.Reset();
			paint.Flags = PaintFlags.AntiAlias;
			paint.SetStyle(Android.Graphics.Paint.Style.Fill);
			// The paint was reset just before, so only the flag, style and colour set here apply
			// to the circle.
			paint.Color = new Android.Graphics.Color(twitterOuterFillColor);
			canvas.DrawPath(ovalPath, paint);


			//// Bezier Drawing
			Android.Graphics.RectF bezierRect = AppStyle.CacheForTwitterShare.BezierRect;
			// The glyph spans 66.19 to 233.81 across and 81.89 to 218.11 down; both ranges have
			// their midpoint at 150, so the glyph sits at the centre of the circle.
			bezierRect.Set(66.19f, 81.89f, 233.81f, 218.11f);
			Android.Graphics.Path bezierPath = AppStyle.CacheForTwitterShare.BezierPath;
			bezierPath.Reset();
			// One closed subpath of cubic segments traces the whole glyph, starting and ending at
			// (233.81, 98.01).
			bezierPath.MoveTo(233.81f, 98.01f);
			bezierPath.CubicTo(227.65f, 100.75f, 221.02f, 102.6f, 214.06f, 103.43f);
			bezierPath.CubicTo(221.17f, 99.17f, 226.61f, 92.44f, 229.18f, 84.4f);
			bezierPath.CubicTo(222.54f, 88.34f, 215.18f, 91.2f, 207.34f, 92.75f);
			bezierPath.CubicTo(201.07f, 86.07f, 192.13f, 81.89f, 182.24f, 81.89f);
			bezierPath.CubicTo(163.25f, 81.89f, 147.85f, 97.29f, 147.85f, 116.28f);
			bezierPath.CubicTo(147.85f, 118.97f, 148.16f, 121.59f, 148.75f, 124.11f);
			bezierPath.CubicTo(120.16f, 122.68f, 94.82f, 108.99f, 77.86f, 88.18f);
			bezierPath.CubicTo(74.9f, 93.26f, 73.2f, 99.17f, 73.2f, 105.47f);
			bezierPath.CubicTo(73.2f, 117.4f, 79.27f, 127.93f, 88.5f, 134.1f);
			bezierPath.CubicTo(82.87f, 133.92f, 77.56f, 132.37f, 72.92f, 129.79f);
			bezierPath.CubicTo(72.92f, 129.94f, 72.92f, 130.08f, 72.92f, 130.23f);
			bezierPath.CubicTo(72.92f, 146.89f, 84.78f, 160.79f, 100.51f, 163.95f);
			bezierPath.CubicTo(97.62f, 164.74f, 94.58f, 165.16f, 91.45f, 165.16f);
			bezierPath.CubicTo(89.23f, 165.16f, 87.07f, 164.94f, 84.97f, 164.54f);
			bezierPath.CubicTo(89.35f, 178.2f, 102.05f, 188.15f, 117.1f, 188.42f);
			bezierPath.CubicTo(105.33f, 197.65f, 90.5f, 203.15f, 74.39f, 203.15f);
			bezierPath.CubicTo(71.62f, 203.15f, 68.88f, 202.98f, 66.19f, 202.66f);
			bezierPath.CubicTo(81.41f, 212.42f, 99.49f, 218.11f, 118.9f, 218.11f);
			bezierPath.CubicTo(182.16f, 218.11f, 216.75f, 165.71f, 216.75f, 120.26f);
			bezierPath.CubicTo(216.75f, 118.77f, 216.72f, 117.28f, 216.66f, 115.81f);
			bezierPath.CubicTo(223.38f, 110.97f, 229.21f, 104.91f, 233.81f, 98.01f);
			bezierPath.Close();
			paint.Reset();
			paint.Flags = PaintFlags.AntiAlias;
			paint.SetStyle(Android.Graphics.Paint.Style.Fill);
			// The glyph uses shareInnerFillColor, the parameter this method has in common with the
			// message and email badges.
			paint.Color = new Android.Graphics.Color(shareInnerFillColor);
			canvas.DrawPath(bezierPath, paint);

			//// Restore Graphics State
			canvas.Restore();

		}

		/// <summary>
		/// Forwards with a 300-by-300 frame at the origin and AspectFit; the second colour is used
		/// for the circle behind the glyphs.
		/// </summary>
		public static void DrawMessageShare(Android.Graphics.Canvas canvas, int shareInnerFillColor, int messageInnerFillColor)
		{
			DrawMessageShare(canvas, new Android.Graphics.RectF(0f, 0f, 300f, 300f), AppStyle.ResizingBehavior.AspectFit, shareInnerFillColor, messageInnerFillColor);

		}

		/// <summary>
		/// Paints three layers in order: a circle in messageInnerFillColor, then a lower-right
		/// bubble and an upper-left bubble, both in shareInnerFillColor.
		/// </summary>
		public static void DrawMessageShare(Android.Graphics.Canvas canvas, Android.Graphics.RectF targetFrame, AppStyle.ResizingBehavior resizing, int shareInnerFillColor, int messageInnerFillColor)
		{

			//// Variable Declarations
			Android.Graphics.Paint paint = AppStyle.CacheForMessageShare.Paint;

			//// General Declarations
			canvas.Save();

			//// Resize to Target Frame
			Android.Graphics.RectF resizedFrame = AppStyle.CacheForMessageShare.ResizedFrame;
			ResizingBehaviorApply(resizing, AppStyle.CacheForMessageShare.OriginalFrame, targetFrame, resizedFrame);
			canvas.Translate(resizedFrame.Left, resizedFrame.Top);
			canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);


			//// Oval Drawing
			Android.Graphics.RectF ovalRect = AppStyle.CacheForMessageShare.OvalRect;
			// Same circle geometry as the other badges: radius 145 around (150, 150).
			ovalRect.Set(5f, 5f, 295f, 295f);
			Android.Graphics.Path ovalPath = AppStyle.CacheForMessageShare.OvalPath;
			ovalPath.Reset();
			ovalPath.AddOval(ovalRect, Android.Graphics.Path.Direction.Cw);
			paint.Reset();
			paint.Flags = PaintFlags.AntiAlias;
			paint.SetStyle(Android.Graphics.Paint.Style.Fill);
			// The circle takes messageInnerFillColor, not shareInnerFillColor, so the caller sets
			// the background and the glyph colour separately.
			paint.Color = new Android.Graphics.Color(messageInnerFillColor);
			canvas.DrawPath(ovalPath, paint);


			//// Bezier 1 Drawing
			Android.Graphics.RectF bezier1Rect = AppStyle.CacheForMessageShare.Bezier1Rect;
			// Bounds of the lower-right bubble: 140.91 to 234.88 across and 140.51 to 219.89 down.
			bezier1Rect.Set(140.91f, 140.51f, 234.88f, 219.89f);
			Android.Graphics.Path bezier1Path = AppStyle.CacheForMessageShare.Bezier1Path;
			bezier1Path.Reset();
			// The first three subpaths are small loops about 11 units wide, centred near x 209.5,
			// 187.4 and 165.2 on y 177.7; the fourth subpath is the bubble outline around them.
			bezier1Path.MoveTo(209.49f, 183.39f);
			bezier1Path.CubicTo(206.33f, 183.39f, 203.9f, 180.89f, 203.9f, 177.73f);
			bezier1Path.CubicTo(203.94f, 174.61f, 206.48f, 172.11f, 209.6f, 172.19f);
			bezier1Path.CubicTo(212.68f, 172.26f, 215.25f, 174.94f, 215.14f, 177.95f);
			bezier1Path.CubicTo(215.07f, 180.92f, 212.5f, 183.39f, 209.49f, 183.39f);
			bezier1Path.Close();
			bezier1Path.MoveTo(187.37f, 183.39f);
			bezier1Path.CubicTo(184.29f, 183.42f, 181.68f, 180.85f, 181.68f, 177.77f);
			bezier1Path.CubicTo(181.68f, 174.76f, 184.33f, 172.11f, 187.37f, 172.15f);
			bezier1Path.CubicTo(190.45f, 172.19f, 192.99f, 174.8f, 192.99f, 177.88f);
			bezier1Path.CubicTo(192.96f, 180.85f, 190.42f, 183.35f, 187.37f, 183.39f);
			bezier1Path.Close();
			bezier1Path.MoveTo(165.19f, 183.39f);
			bezier1Path.CubicTo(162.11f, 183.39f, 159.46f, 180.78f, 159.53f, 177.73f);
			bezier1Path.CubicTo(159.57f, 174.72f, 162.07f, 172.22f, 165.08f, 172.15f);
			bezier1Path.CubicTo(168.16f, 172.08f, 170.73f, 174.61f, 170.77f, 177.7f);
			bezier1Path.CubicTo(170.81f, 180.85f, 168.34f, 183.39f, 165.19f, 183.39f);
			bezier1Path.Close();
			// The bubble outline starts at (224.02, 202.2), runs round the body and comes out to a
			// tail tip at (231.74, 219.89), the lowest point of this path.
			bezier1Path.MoveTo(224.02f, 202.2f);
			bezier1Path.CubicTo(223.33f, 200.71f, 223.62f, 199.95f, 224.75f, 198.87f);
			bezier1Path.CubicTo(237.04f, 187.27f, 238.27f, 170.45f, 227.79f, 157.47f);
			bezier1Path.CubicTo(224.46f, 153.34f, 220.36f, 150.04f, 215.72f, 147.5f);
			bezier1Path.CubicTo(203.58f, 140.83f, 190.64f, 139.16f, 177.12f, 141.52f);
			bezier1Path.CubicTo(166.75f, 143.33f, 157.54f, 147.57f, 150.07f, 155.18f);
			bezier1Path.CubicTo(140.72f, 164.75f, 138.33f, 177.59f, 143.8f, 189.04f);
			bezier1Path.CubicTo(146.99f, 195.71f, 152.03f, 200.82f, 158.34f, 204.56f);
			bezier1Path.CubicTo(173.85f, 213.69f, 190.2f, 214.82f, 207.2f, 209.41f);
			bezier1Path.CubicTo(208.4f, 209.05f, 209.31f, 209.05f, 210.43f, 209.6f);
			bezier1Path.CubicTo(217.35f, 213f, 224.31f, 216.34f, 231.74f, 219.89f);
			bezier1Path.CubicTo(231.38f, 218.98f, 231.24f, 218.55f, 231.06f, 218.11f);
			bezier1Path.CubicTo(228.73f, 212.82f, 226.49f, 207.46f, 224.02f, 202.2f);
			bezier1Path.Close();
			paint.Reset();
			paint.Flags = PaintFlags.AntiAlias;
			paint.SetStyle(Android.Graphics.Paint.Style.Fill);
			paint.Color = new Android.Graphics.Color(shareInnerFillColor);
			// Whether the three loops show as gaps in the bubble or merge into it depends on the
			// path's fill type and on each loop's winding direction against the outline; no fill
			// type is set here.
			canvas.DrawPath(bezier1Path, paint);


			//// Bezier Drawing
			Android.Graphics.RectF bezierRect = AppStyle.CacheForMessageShare.BezierRect;
			// Bounds of the upper-left bubble: 67.91 to 189.95 across and 89.57 to 198.68 down,
			// with its tail tip at the lower left at (67.93, 198.68).
			bezierRect.Set(67.91f, 89.57f, 189.95f, 198.68f);
			Android.Graphics.Path bezierPath = AppStyle.CacheForMessageShare.BezierPath;
			bezierPath.Reset();
			// This subpath traces the outer edge and then an inner edge in one closed run, so the
			// fill covers only a band and leaves the middle open; the band breaks off at the lower
			// right, between about (137, 184) and (180, 136), where the other bubble lies.
			bezierPath.MoveTo(87.54f, 178.13f);
			bezierPath.CubicTo(91.09f, 176.43f, 94.21f, 174.94f, 97.33f, 173.45f);
			bezierPath.CubicTo(99.58f, 172.37f, 101.68f, 170.84f, 104.04f, 170.37f);
			bezierPath.CubicTo(106.43f, 169.87f, 108.68f, 171.68f, 111.03f, 172.33f);
			bezierPath.CubicTo(118.9f, 174.54f, 126.91f, 175.38f, 135.03f, 174.65f);
			bezierPath.CubicTo(136.44f, 174.51f, 136.95f, 174.83f, 136.84f, 176.32f);
			bezierPath.CubicTo(136.7f, 178.57f, 136.84f, 180.81f, 137.42f, 182.99f);
			bezierPath.CubicTo(137.78f, 184.33f, 137.28f, 184.47f, 136.19f, 184.55f);
			bezierPath.CubicTo(126.15f, 185.45f, 116.29f, 184.44f, 106.68f, 181.39f);
			bezierPath.CubicTo(105.45f, 180.99f, 104.43f, 181.07f, 103.27f, 181.65f);
			bezierPath.CubicTo(92.04f, 187.12f, 80.76f, 192.52f, 69.53f, 197.92f);
			bezierPath.CubicTo(69.05f, 198.14f, 68.55f, 198.39f, 67.93f, 198.68f);
			bezierPath.CubicTo(67.82f, 197.81f, 68.26f, 197.23f, 68.55f, 196.62f);
			bezierPath.CubicTo(72.68f, 187.12f, 76.85f, 177.59f, 81.05f, 168.09f);
			bezierPath.CubicTo(81.56f, 166.97f, 81.41f, 166.31f, 80.58f, 165.41f);
			bezierPath.CubicTo(73.4f, 157.72f, 69.09f, 148.73f, 68.87f, 138.07f);
			bezierPath.CubicTo(68.62f, 126.51f, 73.11f, 116.8f, 81.05f, 108.6f);
			bezierPath.CubicTo(90.73f, 98.6f, 102.77f, 93.05f, 116.32f, 90.77f);
			bezierPath.CubicTo(134.41f, 87.72f, 151.6f, 90.37f, 167.33f, 100.12f);
			bezierPath.CubicTo(177.66f, 106.54f, 185.27f, 115.27f, 188.68f, 127.24f);
			bezierPath.CubicTo(189.4f, 129.74f, 189.8f, 132.31f, 189.95f, 134.88f);
			bezierPath.CubicTo(189.98f, 135.83f, 189.84f, 136.3f, 188.72f, 136.33f);
			bezierPath.CubicTo(186.18f, 136.37f, 183.64f, 136.51f, 181.1f, 136.66f);
			bezierPath.CubicTo(180.52f, 136.7f, 180.09f, 136.77f, 180.02f, 135.94f);
			bezierPath.CubicTo(178.96f, 122.45f, 171.28f, 113.24f, 159.9f, 107.3f);
			bezierPath.CubicTo(138.4f, 96.06f, 116.87f, 96.6f, 95.91f, 109.04f);
			bezierPath.CubicTo(89.79f, 112.66f, 84.93f, 117.77f, 81.85f, 124.3f);
			bezierPath.CubicTo(76.34f, 136.01f, 78.33f, 146.81f, 86.27f, 156.78f);
			bezierPath.CubicTo(88.12f, 159.1f, 90.33f, 161.09f, 92.58f, 162.98f);
			bezierPath.CubicTo(93.45f, 163.67f, 93.56f, 164.28f, 93.09f, 165.3f);
			bezierPath.CubicTo(91.27f, 169.43f, 89.5f, 173.56f, 87.54f, 178.13f);
			bezierPath.Close();
			// Three dots of radius about 6.17, centred on y 139.49 at x 105.77, 129.7 and 153.99,
			// roughly 24 units apart inside the open middle of the band.
			bezierPath.MoveTo(105.77f, 133.32f);
			bezierPath.CubicTo(109.18f, 133.32f, 111.94f, 136.08f, 111.94f, 139.49f);
			bezierPath.CubicTo(111.94f, 142.9f, 109.18f, 145.65f, 105.77f, 145.65f);
			bezierPath.CubicTo(102.37f, 145.65f, 99.61f, 142.9f, 99.61f, 139.49f);
			bezierPath.CubicTo(99.61f, 136.08f, 102.37f, 133.32f, 105.77f, 133.32f);
			bezierPath.Close();
			bezierPath.MoveTo(129.7f, 133.32f);
			bezierPath.CubicTo(133.11f, 133.32f, 135.86f, 136.08f, 135.86f, 139.49f);
			bezierPath.CubicTo(135.86f, 142.9f, 133.11f, 145.65f, 129.7f, 145.65f);
			bezierPath.CubicTo(126.29f, 145.65f, 123.54f, 142.9f, 123.54f, 139.49f);
			bezierPath.CubicTo(123.54f, 136.08f, 126.29f, 133.32f, 129.7f, 133.32f);
			bezierPath.Close();
			bezierPath.MoveTo(153.99f, 133.32f);
			bezierPath.CubicTo(157.4f, 133.32f, 160.15f, 136.08f, 160.15f, 139.49f);
			bezierPath.CubicTo(160.15f, 142.9f, 157.4f, 145.65f, 153.99f, 145.65f);
			bezierPath.CubicTo(150.58f, 145.65f, 147.82f, 142.9f, 147.82f, 139.49f);
			bezierPath.CubicTo(147.82f, 136.08f, 150.58f, 133.32f, 153.99f, 133.32f);
			bezierPath.Close();
			paint.Reset();
			paint.Flags = PaintFlags.AntiAlias;
			paint.SetStyle(Android.Graphics.Paint.Style.Fill);
			// Same colour as the first bubble, so both bubbles read as one glyph colour against
			// the circle.
			paint.Color = new Android.Graphics.Color(shareInnerFillColor);
			canvas.DrawPath(bezierPath, paint);

			//// Restore Graphics State
			canvas.Restore();

		}

		/// <summary>
		/// Forwards with a 300-by-300 frame at the origin and AspectFit; the last colour goes to
		/// the circle.
		/// </summary>
		public static void DrawEmailShare(Android.Graphics.Canvas canvas, int shareInnerFillColor, int emailOuterFillColor)
		{
			DrawEmailShare(canvas, new Android.Graphics.RectF(0f, 0f, 300f, 300f), AppStyle.ResizingBehavior.AspectFit, shareInnerFillColor, emailOuterFillColor);

		}

		/// <summary>
		/// Paints the circle in emailOuterFillColor, then the envelope glyph in shareInnerFillColor
		/// over it.
		/// </summary>
		public static void DrawEmailShare(Android.Graphics.Canvas canvas, RectF targetFrame, AppStyle.ResizingBehavior resizing, int shareInnerFillColor, int emailOuterFillColor)
		{

			//// Variable Declarations
			Android.Graphics.Paint paint = AppStyle.CacheForEmailShare.Paint;

			//// General Declarations
			canvas.Save();

			//// Resize to Target Frame
			Android.Graphics.RectF resizedFrame = AppStyle.CacheForEmailShare.ResizedFrame;
			ResizingBehaviorApply(resizing, AppStyle.CacheForEmailShare.OriginalFrame, targetFrame, resizedFrame);
			canvas.Translate(resizedFrame.Left, resizedFrame.Top);
			canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);


			//// Oval Drawing
			Android.Graphics.RectF ovalRect = AppStyle.CacheForEmailShare.OvalRect;
			// Same 5-unit inset as the other badges, giving a circle of radius 145.
			ovalRect.Set(5f, 5f, 295f, 295f);
			Android.Graphics.Path ovalPath = AppStyle.CacheForEmailShare.OvalPath;
			ovalPath.Reset();
			ovalPath.AddOval(ovalRect, Android.Graphics.Path.Direction.Cw);
			paint.Reset();
			paint.Flags = PaintFlags.AntiAlias;
			paint.SetStyle(Android.Graphics.Paint.Style.Fill);
			paint.Color = new Android.Graphics.Color(emailOuterFillColor);
			canvas.DrawPath(ovalPath, paint);


			//// Bezier Drawing
			Android.Graphics.RectF bezierRect = AppStyle.CacheForEmailShare.BezierRect;
			// The envelope spans 55.29 to 243.87 across and 79.28 to 220.72 down; the midpoints,
			// 149.58 and 150, put it at the centre of the circle.
			bezierRect.Set(55.29f, 79.28f, 243.87f, 220.72f);
			Android.Graphics.Path bezierPath = AppStyle.CacheForEmailShare.BezierPath;
			bezierPath.Reset();
			// Upper subpath: a band with corners rounded by about 11.78 units (67.07 minus 55.29),
			// whose lower edge runs from y 100 at both sides down to a point at (149.58, 149.57).
			bezierPath.MoveTo(232.09f, 79.28f);
			bezierPath.LineTo(67.07f, 79.28f);
			bezierPath.CubicTo(60.59f, 79.28f, 55.29f, 84.58f, 55.29f, 91.07f);
			bezierPath.LineTo(55.29f, 100f);
			bezierPath.LineTo(149.58f, 149.57f);
			bezierPath.LineTo(243.87f, 100f);
			bezierPath.LineTo(243.87f, 91.07f);
			bezierPath.CubicTo(243.87f, 84.58f, 238.57f, 79.28f, 232.09f, 79.28f);
			bezierPath.Close();
			// Lower subpath: the body, whose top edge runs from y 126.43 at both sides down to
			// 173.57 at the centre, so between the two subpaths a V-shaped strip, 26.43 units tall
			// at the sides and 24 at the centre, stays unfilled and the circle colour shows
			// through.
			bezierPath.MoveTo(149.58f, 173.57f);
			bezierPath.CubicTo(146.45f, 173.57f, 143.69f, 172.46f, 137.79f, 169.61f);
			bezierPath.LineTo(55.29f, 126.43f);
			bezierPath.LineTo(55.29f, 208.93f);
			bezierPath.CubicTo(55.29f, 215.42f, 60.59f, 220.72f, 67.07f, 220.72f);
			bezierPath.LineTo(232.09f, 220.72f);
			bezierPath.CubicTo(238.57f, 220.72f, 243.87f, 215.42f, 243.87f, 208.93f);
			bezierPath.LineTo(243.87f, 126.43f);
			bezierPath.LineTo(161.37f, 169.61f);
			bezierPath.CubicTo(155.47f, 172.46f, 152.72f, 173.57f, 149.58f, 173.57f);
			bezierPath.Close();
			paint.Reset();
			paint.Flags = PaintFlags.AntiAlias;
			paint.SetStyle(Android.Graphics.Paint.Style.Fill);
			paint.Color = new Android.Graphics.Color(shareInnerFillColor);
			canvas.DrawPath(bezierPath, paint);

			//// Restore Graphics State
			canvas.Restore();

		}

		/// <summary>
		/// Forwards with a 300-by-300 frame at the origin and AspectFit, passing fillColor and
		/// innerFillColor on in that order.
		/// </summary>
		public static void DrawCreditStatusIcon(Android.Graphics.Canvas canvas, int fillColor, int innerFillColor)
		{
			DrawCreditStatusIcon(canvas, new Android.Graphics.RectF(0f, 0f, 300f, 300f), AppStyle.ResizingBehavior.AspectFit, fillColor, innerFillColor);

		}
	}
}
