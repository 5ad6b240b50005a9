/*
 * Draws filled vector menu icons onto an Android Canvas. Each icon is defined in a 300 by 300
 * design space and scaled into a rectangle the caller supplies. Every full drawing method runs the
 * same sequence: save the canvas, let ResizingBehaviorApply compute a resized frame from the
 * cached original frame and the target, translate and scale the canvas so design units map onto
 * that frame, rebuild a cached Path from fixed coordinates, set up a cached Paint as an
 * anti-aliased fill in the given colour, draw, and restore. The short overloads forward to the
 * full ones with a 300 by 300 frame at the origin and AspectFit. The Paint, Path, RectF and
 * resized frame objects come from static per-icon caches on AppStyle, so each call overwrites
 * whatever the previous call for the same icon left in them.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Java.Security;
using Android.Views;
using Android.Widget;

 

namespace NordeRo.GlobalBooker.CustomControl
{
    public partial class AppStyle
    {
        /// <summary>
        /// Renders the profile icon into targetFrame using the given resizing mode. The colour
        /// arrives as a packed int and is converted only when the paint is set up. The canvas
        /// matrix changes only between Save and Restore, so the caller's transform is unchanged
        /// when the method returns normally.
        /// </summary>
        public static void DrawProfileMenuIcon(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int menuIconColor)
        {
            // Cached Paint reused by every call for this icon. Its earlier settings are discarded
            // by the Reset further down, so nothing from a previous draw carries into this one.
            Paint paint = AppStyle.CacheForProfileMenuIcon.Paint;
            // Saving first lets the Restore at the end undo the Translate and Scale below. Without
            // it the scaling would compound across later draws on the same canvas.
            canvas.Save();

            // The resized frame is a cached RectF passed as the last argument and read right after
            // the call, so its bounds come from ResizingBehaviorApply working on the cached
            // original frame and the target.
            RectF resizedFrame = AppStyle.CacheForProfileMenuIcon.ResizedFrame;
            AppStyle.ResizingBehaviorApply(resizing, AppStyle.CacheForProfileMenuIcon.OriginalFrame, targetFrame, resizedFrame);
            // Moves the origin to the resized frame's top-left corner, then scales so the 300-unit
            // design space spans it exactly. Example: a resized frame from (10, 20) to (58, 68)
            // gives translate (10, 20) and scale 48 / 300 = 0.16 on both axes, so design point
            // (300, 300) lands at (58, 68). A non-square frame scales the two axes differently.
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);

            // Records the shape's extents in design units on the cached rect. The path below is
            // built independently of this rect.
            RectF profileMenuIconShapeRect = AppStyle.CacheForProfileMenuIcon.ProfileMenuIconShapeRect;
            profileMenuIconShapeRect.Set(0f, 0f, 300f, 300f);
            // The cached path is cleared before rebuilding because MoveTo, CubicTo and LineTo
            // append to it. Skipping Reset would stack another copy of the outline on every call.
            Path menuIconShapePath = AppStyle.CacheForProfileMenuIcon.ProfileMenuIconShapePath;
            menuIconShapePath.Reset();

            // First closed contour: a rounded outline whose end points span x 65.63 to 234.37 and
            // y 0 to 206.25. It starts and ends at its bottom point (150, 206.25).
            menuIconShapePath.MoveTo(150f, 206.25f);
            menuIconShapePath.CubicTo(103.47f, 206.25f, 65.63f, 159.98f, 65.63f, 103.13f);
            menuIconShapePath.CubicTo(65.63f, 75.97f, 74.15f, 50.34f, 89.64f, 30.98f);
            menuIconShapePath.CubicTo(105.61f, 11f, 127.06f, 0f, 150f, 0f);
            menuIconShapePath.CubicTo(196.52f, 0f, 234.37f, 46.27f, 234.37f, 103.13f);
            menuIconShapePath.CubicTo(234.37f, 159.98f, 196.53f, 206.25f, 150f, 206.25f);
            menuIconShapePath.Close();
            // Second closed contour, between y 187.93 and 300. Its top edge dips from the corners
            // at x 76.08 and 223.92 down to (150, 225), and its bottom corners are rounded with a
            // radius of about 28.
            menuIconShapePath.MoveTo(223.92f, 187.93f);
            menuIconShapePath.CubicTo(205.17f, 210.75f, 178.98f, 225f, 150f, 225f);
            menuIconShapePath.CubicTo(121.01f, 225f, 94.83f, 210.75f, 76.08f, 187.93f);
            menuIconShapePath.CubicTo(33.43f, 192.1f, 0f, 228.15f, 0f, 271.87f);
            menuIconShapePath.CubicTo(0f, 287.38f, 12.61f, 300f, 28.12f, 300f);
            // Both line segments lie on y = 300 and together form one straight bottom edge from x
            // 28.12 to 271.87.
            menuIconShapePath.LineTo(239.06f, 300f);
            menuIconShapePath.LineTo(271.87f, 300f);
            menuIconShapePath.CubicTo(287.38f, 300f, 300f, 287.38f, 300f, 271.87f);
            menuIconShapePath.CubicTo(300f, 228.15f, 266.56f, 192.1f, 223.92f, 187.93f);
            menuIconShapePath.Close();
            // Reset clears everything the cached paint held from its previous use. The three
            // assignments after it then set only anti-aliasing, fill style and colour.
            paint.Reset();
            // Assigning Flags replaces the whole flag set, so anti-aliasing is the only flag here.
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            // The int colour is cast through ColorWrapper to reach the Android Color value the
            // paint expects.
            paint.Color = (Color)(ColorWrapper)menuIconColor;
            // All contours of the path are filled in one call. Which inner areas stay empty is
            // decided by the path's fill rule and the direction each contour runs.
            canvas.DrawPath(menuIconShapePath, paint);
            // Restores the matrix saved at the start, so later drawing on this canvas is
            // unaffected by this icon's translate and scale.
            canvas.Restore();

        }


        /// <summary>
        /// Convenience overload that draws at the design size with the top-left corner at the
        /// canvas origin.
        /// </summary>
        public static void DrawLogoutMenuCanvas(Canvas canvas, int logoutMenuIconColor)
        {
            // Allocates a fresh 300 by 300 target at (0, 0) on each call and uses AspectFit. If
            // the cached original frame is also 300 by 300, the resulting scale factors are 1.
            DrawLogoutMenuCanvas(canvas, new RectF(0f, 0f, 300f, 300f), AppStyle.ResizingBehavior.AspectFit, logoutMenuIconColor);
        }

        /// <summary>
        /// Full logout drawing method, following the same save, fit, build, paint, draw and restore
        /// sequence as the profile icon.
        /// </summary>
        public static void DrawLogoutMenuCanvas(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int logoutMenuIconColor)
        {
            // Every object here comes from the logout cache, so each call overwrites the path and
            // rects a previous logout draw left behind.
            Paint paint = AppStyle.CacheForLogoutMenuCanvas.Paint;
            canvas.Save();

            RectF resizedFrame = AppStyle.CacheForLogoutMenuCanvas.ResizedFrame;
            // The fit is computed against the logout cache's original frame. The divisor 300 on
            // the next lines matches the 0 to 300 range of the coordinates below.
            AppStyle.ResizingBehaviorApply(resizing, AppStyle.CacheForLogoutMenuCanvas.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);

            RectF bezierRect = AppStyle.CacheForLogoutMenuCanvas.BezierRect;
            // The stored extents, y from 3.68 to 296.31, match the lowest and highest end points
            // in the path, while x covers the full 0 to 300.
            bezierRect.Set(0f, 3.68f, 300f, 296.31f);
            Path bezierPath = AppStyle.CacheForLogoutMenuCanvas.BezierPath;
            // Cleared for the same reason as in the profile icon: path commands append.
            bezierPath.Reset();

            // First of two nested pairs. This contour runs from (124.66, 138.6) up and to the
            // right, across to about x 280, down and back, then closes. The next contour encloses
            // it about 20 units further out and runs the opposite way, so under either fill rule
            // the band between them is filled and this contour's interior stays empty.
            bezierPath.MoveTo(124.66f, 138.6f);
            bezierPath.LineTo(202.75f, 63.15f);
            bezierPath.CubicTo(206.51f, 59.38f, 213.11f, 59.36f, 216.88f, 63.15f);
            bezierPath.CubicTo(218.78f, 65.03f, 219.81f, 67.54f, 219.81f, 70.2f);
            bezierPath.CubicTo(219.81f, 72.86f, 218.78f, 75.37f, 216.75f, 77.39f);
            bezierPath.LineTo(189.02f, 106.18f);
            bezierPath.CubicTo(185.25f, 109.95f, 183.19f, 114.96f, 183.19f, 120.29f);
            bezierPath.CubicTo(183.19f, 125.62f, 185.25f, 130.62f, 188.97f, 134.35f);
            bezierPath.CubicTo(192.75f, 138.16f, 197.79f, 140.28f, 203.16f, 140.28f);
            bezierPath.LineTo(270.03f, 140.28f);
            bezierPath.CubicTo(274.69f, 140.28f, 278.44f, 143.54f, 279.54f, 147.78f);
            bezierPath.CubicTo(279.73f, 148.57f, 280.02f, 149.31f, 280.02f, 150.15f);
            bezierPath.CubicTo(280.02f, 150.41f, 279.89f, 150.64f, 279.86f, 150.89f);
            bezierPath.CubicTo(279.4f, 155.99f, 275.24f, 160.03f, 270.03f, 160.03f);
            bezierPath.LineTo(203.16f, 160.03f);
            bezierPath.CubicTo(197.79f, 160.03f, 192.75f, 162.13f, 189f, 165.92f);
            bezierPath.CubicTo(185.25f, 169.68f, 183.19f, 174.67f, 183.19f, 179.99f);
            bezierPath.CubicTo(183.19f, 185.33f, 185.25f, 190.35f, 188.9f, 194f);
            bezierPath.LineTo(216.88f, 223.04f);
            bezierPath.CubicTo(218.78f, 224.93f, 219.81f, 227.44f, 219.81f, 230.1f);
            bezierPath.CubicTo(219.81f, 232.75f, 218.78f, 235.26f, 216.87f, 237.16f);
            bezierPath.CubicTo(213.1f, 240.92f, 206.62f, 241.03f, 202.63f, 237.03f);
            bezierPath.LineTo(124.66f, 161.69f);
            bezierPath.CubicTo(124.4f, 161.45f, 124.13f, 161.21f, 123.86f, 160.99f);
            bezierPath.CubicTo(121.3f, 158f, 119.91f, 154.23f, 119.91f, 150.23f);
            bezierPath.CubicTo(119.91f, 145.8f, 121.64f, 141.62f, 124.66f, 138.6f);
            bezierPath.Close();
            // Outer partner of the previous contour. It starts at (99.92, 150.23), reaches x 300
            // on the right, and returns to its start.
            bezierPath.MoveTo(99.92f, 150.23f);
            bezierPath.CubicTo(99.92f, 160.02f, 103.73f, 169.21f, 110.66f, 176.13f);
            bezierPath.CubicTo(111.08f, 176.55f, 111.54f, 176.93f, 112.02f, 177.26f);
            bezierPath.LineTo(188.63f, 251.28f);
            bezierPath.CubicTo(199.96f, 262.59f, 219.71f, 262.59f, 231.01f, 251.28f);
            bezierPath.CubicTo(236.67f, 245.62f, 239.79f, 238.1f, 239.79f, 230.1f);
            bezierPath.CubicTo(239.79f, 222.09f, 236.67f, 214.57f, 231.15f, 209.04f);
            bezierPath.LineTo(203.16f, 180.01f);
            bezierPath.LineTo(270.02f, 180.01f);
            bezierPath.LineTo(270.02f, 180.12f);
            bezierPath.CubicTo(286.56f, 180.12f, 300f, 166.68f, 300f, 150.15f);
            bezierPath.CubicTo(300f, 133.62f, 286.56f, 120.17f, 270.02f, 120.17f);
            bezierPath.LineTo(270.02f, 120.29f);
            bezierPath.LineTo(203.29f, 120.16f);
            bezierPath.LineTo(231.01f, 91.39f);
            bezierPath.CubicTo(236.67f, 85.73f, 239.79f, 78.2f, 239.79f, 70.2f);
            bezierPath.CubicTo(239.79f, 62.2f, 236.67f, 54.67f, 231.02f, 49.02f);
            bezierPath.CubicTo(225.36f, 43.36f, 217.84f, 40.24f, 209.83f, 40.24f);
            bezierPath.CubicTo(201.81f, 40.24f, 194.28f, 43.36f, 188.74f, 48.9f);
            bezierPath.LineTo(110.66f, 124.35f);
            bezierPath.CubicTo(103.73f, 131.27f, 99.92f, 140.46f, 99.92f, 150.23f);
            bezierPath.Close();
            // Second nested pair, on the left side. This inner contour spans x 19.98 to 129.89
            // with rounded ends. The one after it wraps it about 20 units outward in the opposite
            // direction, again leaving only the band between them filled.
            bezierPath.MoveTo(19.98f, 33.65f);
            bezierPath.CubicTo(19.98f, 28.14f, 24.46f, 23.66f, 29.98f, 23.66f);
            bezierPath.LineTo(109.91f, 23.66f);
            bezierPath.CubicTo(120.94f, 23.66f, 129.89f, 32.63f, 129.89f, 43.65f);
            bezierPath.CubicTo(129.89f, 54.66f, 120.94f, 63.63f, 109.91f, 63.63f);
            bezierPath.LineTo(89.93f, 63.63f);
            bezierPath.CubicTo(73.4f, 63.63f, 59.95f, 77.07f, 59.95f, 93.6f);
            bezierPath.LineTo(59.95f, 206.39f);
            bezierPath.CubicTo(59.95f, 222.92f, 73.4f, 236.37f, 89.93f, 236.37f);
            bezierPath.LineTo(109.91f, 236.37f);
            bezierPath.CubicTo(120.94f, 236.37f, 129.89f, 245.33f, 129.89f, 256.35f);
            bezierPath.CubicTo(129.89f, 267.36f, 120.94f, 276.33f, 109.91f, 276.33f);
            bezierPath.LineTo(29.98f, 276.33f);
            bezierPath.CubicTo(24.46f, 276.33f, 19.98f, 271.85f, 19.98f, 266.34f);
            bezierPath.LineTo(19.98f, 33.65f);
            bezierPath.Close();
            // Outer partner of the left pair, spanning from (0, 3.68) to (149.88, 296.31).
            bezierPath.MoveTo(29.98f, 296.31f);
            bezierPath.LineTo(109.91f, 296.31f);
            bezierPath.CubicTo(131.95f, 296.31f, 149.88f, 278.39f, 149.88f, 256.35f);
            bezierPath.CubicTo(149.88f, 234.31f, 131.95f, 216.38f, 109.91f, 216.38f);
            bezierPath.LineTo(89.93f, 216.38f);
            bezierPath.CubicTo(84.41f, 216.38f, 79.93f, 211.9f, 79.93f, 206.39f);
            bezierPath.LineTo(79.93f, 93.6f);
            bezierPath.CubicTo(79.93f, 88.09f, 84.41f, 83.62f, 89.93f, 83.62f);
            bezierPath.LineTo(109.91f, 83.62f);
            bezierPath.CubicTo(131.95f, 83.62f, 149.88f, 65.69f, 149.88f, 43.65f);
            bezierPath.CubicTo(149.88f, 21.6f, 131.95f, 3.68f, 109.91f, 3.68f);
            bezierPath.LineTo(29.98f, 3.68f);
            bezierPath.CubicTo(13.45f, 3.68f, 0f, 17.12f, 0f, 33.65f);
            bezierPath.LineTo(0f, 266.34f);
            bezierPath.CubicTo(0f, 282.87f, 13.45f, 296.31f, 29.98f, 296.31f);
            bezierPath.Close();
            // Same paint setup as every icon here; the colour argument is the only part that
            // varies between calls.
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)logoutMenuIconColor;
            canvas.DrawPath(bezierPath, paint);
            // Undoes this method's translate and scale.
            canvas.Restore();
        }

        /// <summary>
        /// Default-frame overload for the call operator icon. It forwards to the full method with a
        /// new 0 to 300 square and AspectFit.
        /// </summary>
        public static void DrawCallOperatorMenuIcon(Canvas canvas, int menuIconColor)
        {
            AppStyle.DrawCallOperatorMenuIcon(canvas, new RectF(0f, 0f, 300f, 300f), AppStyle.ResizingBehavior.AspectFit, menuIconColor);
        }

        /// <summary>
        /// Draws the call operator icon as a single closed contour, using the same fit and
        /// transform steps as the other icons.
        /// </summary>
        public static void DrawCallOperatorMenuIcon(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int menuIconColor)
        {
            Paint paint = AppStyle.CacheForCallOperatorMenuIcon.Paint;
            canvas.Save();

            RectF resizedFrame = AppStyle.CacheForCallOperatorMenuIcon.ResizedFrame;
            // The fit uses this icon's own cached original frame, then the same translate and
            // 300-unit scale as the other icons.
            AppStyle.ResizingBehaviorApply(resizing, AppStyle.CacheForCallOperatorMenuIcon.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);

            RectF callOpeartoeMenuIconShapeRect = AppStyle.CacheForCallOperatorMenuIcon.CallOpeartoeMenuIconShapeRect;
            // The stored rect covers the full design square, although some control points below
            // reach past it, for example x = -21.01.
            callOpeartoeMenuIconShapeRect.Set(0f, 0f, 300f, 300f);
            Path menuIconShapePath = AppStyle.CacheForCallOperatorMenuIcon.CallOpeartoeMenuIconShapePath;
            menuIconShapePath.Reset();

            // Starts at the bottom point (47.74, 300) and goes round the whole outline back to it.
            // Straight LineTo segments join the rounded ends to the longer curved stretches.
            menuIconShapePath.MoveTo(47.74f, 300f);
            menuIconShapePath.CubicTo(38.86f, 300f, 30.5f, 296.54f, 24.22f, 290.27f);
            menuIconShapePath.LineTo(15.79f, 281.83f);
            menuIconShapePath.CubicTo(-21.01f, 245.04f, 8.58f, 157.8f, 83.16f, 83.23f);
            menuIconShapePath.CubicTo(134.52f, 31.88f, 194.02f, 0f, 238.46f, 0f);
            menuIconShapePath.CubicTo(256.44f, 0f, 271.44f, 5.49f, 281.83f, 15.88f);
            menuIconShapePath.LineTo(290.24f, 24.3f);
            menuIconShapePath.CubicTo(296.54f, 30.58f, 300f, 38.94f, 300f, 47.83f);
            menuIconShapePath.CubicTo(300f, 56.71f, 296.54f, 65.07f, 290.23f, 71.34f);
            menuIconShapePath.LineTo(256.56f, 105.03f);
            menuIconShapePath.CubicTo(244f, 117.6f, 222.06f, 117.58f, 209.5f, 105.03f);
            menuIconShapePath.LineTo(201.08f, 96.6f);
            menuIconShapePath.CubicTo(198.37f, 93.9f, 194.89f, 92.57f, 190.45f, 92.57f);
            menuIconShapePath.CubicTo(182.04f, 92.57f, 163.05f, 97.47f, 130.23f, 130.27f);
            menuIconShapePath.CubicTo(91.69f, 168.8f, 87.56f, 192.13f, 96.54f, 201.11f);
            menuIconShapePath.LineTo(104.97f, 209.53f);
            menuIconShapePath.CubicTo(117.95f, 222.52f, 117.93f, 243.62f, 104.97f, 256.57f);
            menuIconShapePath.LineTo(71.28f, 290.26f);
            menuIconShapePath.CubicTo(64.99f, 296.54f, 56.63f, 300f, 47.74f, 300f);
            menuIconShapePath.Close();
            // Paint is reset and reconfigured exactly as in the other icons before the fill.
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)menuIconColor;
            canvas.DrawPath(menuIconShapePath, paint);
            canvas.Restore();
        }

        /// <summary>
        /// Default-frame overload for the about icon, forwarding with a new 300 by 300 rect at the
        /// origin and AspectFit.
        /// </summary>
        public static void DrawAboutMenuIcon(Canvas canvas, int menuIconColor)
        {
            AppStyle.DrawAboutMenuIcon(canvas, new RectF(0f, 0f, 300f, 300f), AppStyle.ResizingBehavior.AspectFit, menuIconColor);
        }

        /// <summary>
        /// Draws the about icon from two separate closed contours that do not overlap, so both are
        /// filled whatever the fill rule.
        /// </summary>
        public static void DrawAboutMenuIcon(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int menuIconColor)
        {
            Paint paint = AppStyle.CacheForAboutMenuIcon.Paint;
            canvas.Save();

            RectF resizedFrame = AppStyle.CacheForAboutMenuIcon.ResizedFrame;
            AppStyle.ResizingBehaviorApply(resizing, AppStyle.CacheForAboutMenuIcon.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);

            RectF bezierRect = AppStyle.CacheForAboutMenuIcon.BezierRect;
            // The path's end points use only x from 81 to 219, so the stored extents are narrower
            // than the design width. The canvas scale still divides by the full 300.
            bezierRect.Set(81f, 0f, 219f, 300f);
            Path bezierPath = AppStyle.CacheForAboutMenuIcon.BezierPath;
            bezierPath.Reset();

            // Lower contour, y 105.22 to 300, which starts at its bottom point (124.62, 300) and
            // closes back there.
            bezierPath.MoveTo(124.62f, 300f);
            bezierPath.CubicTo(108.77f, 300f, 97.14f, 290.22f, 108.25f, 247.15f);
            bezierPath.LineTo(126.45f, 170.79f);
            bezierPath.CubicTo(129.62f, 158.55f, 130.14f, 153.66f, 126.45f, 153.66f);
            bezierPath.CubicTo(121.68f, 153.66f, 101.1f, 162.11f, 88.92f, 170.43f);
            bezierPath.LineTo(81f, 157.22f);
            bezierPath.CubicTo(119.58f, 124.44f, 163.98f, 105.22f, 183.01f, 105.22f);
            bezierPath.CubicTo(198.86f, 105.22f, 201.51f, 124.29f, 193.58f, 153.66f);
            bezierPath.LineTo(172.74f, 233.94f);
            bezierPath.CubicTo(169.04f, 248.13f, 170.63f, 253.02f, 174.32f, 253.02f);
            bezierPath.CubicTo(179.08f, 253.02f, 194.68f, 247.13f, 210f, 234.89f);
            bezierPath.LineTo(219f, 247.13f);
            bezierPath.CubicTo(181.46f, 285.29f, 140.48f, 300f, 124.62f, 300f);
            bezierPath.Close();
            // Upper contour: a closed rounded shape between y 0 and 67.03 that starts and ends at
            // (186.48, 0).
            bezierPath.MoveTo(186.48f, 0f);
            bezierPath.CubicTo(206.58f, 0f, 216.61f, 13.69f, 216.61f, 29.37f);
            bezierPath.CubicTo(216.61f, 48.93f, 199.17f, 67.03f, 176.45f, 67.03f);
            bezierPath.CubicTo(157.4f, 67.03f, 146.3f, 55.78f, 146.83f, 37.19f);
            bezierPath.CubicTo(146.83f, 21.53f, 160.04f, 0f, 186.48f, 0f);
            bezierPath.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)menuIconColor;
            canvas.DrawPath(bezierPath, paint);
            canvas.Restore();
        }

        /// <summary>
        /// Default-frame overload for the favourites icon, with the same fixed 300 by 300 target
        /// and AspectFit.
        /// </summary>
        public static void DrawFavouritesMenuIcon(Canvas canvas, int menuIconColor)
        {
            DrawFavouritesMenuIcon(canvas, new RectF(0f, 0f, 300f, 300f), AppStyle.ResizingBehavior.AspectFit, menuIconColor);
        }

        /// <summary>
        /// Draws the favourites icon from four closed contours that overlap in places. The filled
        /// result depends on the path's fill rule and the direction of each contour.
        /// </summary>
        public static void DrawFavouritesMenuIcon(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int menuIconColor)
        {
            Paint paint = AppStyle.CacheForFavouritesMenuIcon.Paint;
            canvas.Save();

            RectF resizedFrame = AppStyle.CacheForFavouritesMenuIcon.ResizedFrame;
            AppStyle.ResizingBehaviorApply(resizing, AppStyle.CacheForFavouritesMenuIcon.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);

            RectF favouritesShapeRect = AppStyle.CacheForFavouritesMenuIcon.FavouritesShapeRect;
            // Stored extents run from y 8.4 to 291.6, the top and bottom points of the main
            // contour.
            favouritesShapeRect.Set(0f, 8.4f, 300f, 291.6f);
            Path favouritesShapePath = AppStyle.CacheForFavouritesMenuIcon.FavouritesShapePath;
            favouritesShapePath.Reset();

            // A tiny closed contour around (150, 33.9), only fractions of a unit across, whose
            // points lie on the main contour's boundary.
            favouritesShapePath.MoveTo(150f, 33.93f);
            favouritesShapePath.CubicTo(150f, 33.93f, 150.14f, 33.74f, 150.36f, 33.45f);
            favouritesShapePath.CubicTo(150.23f, 33.59f, 150.1f, 33.74f, 149.96f, 33.89f);
            favouritesShapePath.CubicTo(149.97f, 33.89f, 150f, 33.93f, 150f, 33.93f);
            favouritesShapePath.Close();
            // Main contour. From the top point (213.95, 8.4) it runs through the notch near (150,
            // 33.9) and the cut-in near (120, 97.7), out to the left edge at y 95.45, down to the
            // bottom point (150, 291.6), up the right edge and back to the start.
            favouritesShapePath.MoveTo(213.95f, 8.4f);
            favouritesShapePath.CubicTo(190.65f, 8.4f, 174.65f, 14.8f, 164.48f, 21.2f);
            favouritesShapePath.CubicTo(164.19f, 21.46f, 163.91f, 21.74f, 163.58f, 21.97f);
            favouritesShapePath.CubicTo(158.4f, 25.58f, 154.09f, 29.47f, 150.36f, 33.45f);
            favouritesShapePath.CubicTo(150.14f, 33.74f, 150f, 33.93f, 150f, 33.93f);
            favouritesShapePath.CubicTo(150f, 33.93f, 149.97f, 33.89f, 149.96f, 33.89f);
            favouritesShapePath.CubicTo(128.13f, 57.6f, 129.67f, 85.19f, 129.76f, 86.54f);
            favouritesShapePath.CubicTo(130.17f, 92.28f, 125.85f, 97.29f, 120.11f, 97.72f);
            favouritesShapePath.CubicTo(119.84f, 97.74f, 119.58f, 97.75f, 119.31f, 97.75f);
            favouritesShapePath.CubicTo(113.91f, 97.75f, 109.34f, 93.63f, 108.9f, 88.17f);
            favouritesShapePath.CubicTo(108.76f, 86.41f, 106.41f, 50.77f, 134.03f, 20.33f);
            favouritesShapePath.CubicTo(123.81f, 14.24f, 108.29f, 8.4f, 86.04f, 8.4f);
            favouritesShapePath.CubicTo(38.95f, 8.4f, 0f, 37.61f, 0f, 95.45f);
            favouritesShapePath.CubicTo(0f, 218.48f, 150f, 291.6f, 150f, 291.6f);
            favouritesShapePath.CubicTo(150f, 291.6f, 300f, 218.48f, 300f, 95.45f);
            favouritesShapePath.CubicTo(300f, 37.61f, 261.05f, 8.4f, 213.95f, 8.4f);
            favouritesShapePath.Close();
            // Separate contour in the upper right, roughly x 205.5 to 281 and y 26 to 98, lying
            // inside the main contour. Whether it shows as a hole or as extra fill follows from
            // its direction and the fill rule.
            favouritesShapePath.MoveTo(270.98f, 97.76f);
            favouritesShapePath.CubicTo(270.77f, 97.77f, 270.55f, 97.77f, 270.33f, 97.77f);
            favouritesShapePath.CubicTo(264.85f, 97.77f, 260.24f, 93.51f, 259.9f, 87.97f);
            favouritesShapePath.CubicTo(257.61f, 50.4f, 217.36f, 47.38f, 215.64f, 47.27f);
            favouritesShapePath.CubicTo(209.89f, 46.9f, 205.5f, 41.95f, 205.85f, 36.21f);
            favouritesShapePath.CubicTo(206.2f, 30.46f, 211.11f, 26.08f, 216.87f, 26.41f);
            favouritesShapePath.CubicTo(237.78f, 27.6f, 278.04f, 41.72f, 280.79f, 86.69f);
            favouritesShapePath.CubicTo(281.15f, 92.45f, 276.75f, 97.41f, 270.98f, 97.76f);
            favouritesShapePath.Close();
            // Retraces two short stretches of the main contour in reverse, from (150.36, 33.45) to
            // (164.48, 21.2). It then closes with a different curve back to its start.
            favouritesShapePath.MoveTo(150.36f, 33.45f);
            favouritesShapePath.CubicTo(154.09f, 29.47f, 158.4f, 25.58f, 163.58f, 21.97f);
            favouritesShapePath.CubicTo(163.91f, 21.74f, 164.19f, 21.46f, 164.48f, 21.2f);
            favouritesShapePath.CubicTo(155.93f, 26.58f, 151.53f, 31.9f, 150.36f, 33.45f);
            favouritesShapePath.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)menuIconColor;
            // One fill call covers all four contours.
            canvas.DrawPath(favouritesShapePath, paint);
            canvas.Restore();
        }

        /// <summary>
        /// Default-frame overload for the settings icon: a new 300 by 300 rect at the origin with
        /// AspectFit.
        /// </summary>
        public static void DrawSettingsMenuIcon(Canvas canvas, int menuIconColor)
        {
            DrawSettingsMenuIcon(canvas, new RectF(0f, 0f, 300f, 300f), AppStyle.ResizingBehavior.AspectFit, menuIconColor);
        }

        /// <summary>
        /// Draws the settings icon from one outer contour and four nested circles centred near
        /// (150, 150).
        /// </summary>
        public static void DrawSettingsMenuIcon(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int menuIconColor)
        {
            Paint paint = AppStyle.CacheForSettingsMenuIcon.Paint;
            canvas.Save();

            RectF resizedFrame = AppStyle.CacheForSettingsMenuIcon.ResizedFrame;
            AppStyle.ResizingBehaviorApply(resizing, AppStyle.CacheForSettingsMenuIcon.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);

            RectF menuIconShapeRect = AppStyle.CacheForSettingsMenuIcon.SettingMenuIconShapeRect;
            // Extents cover the full design square, although a few control points below stray to
            // -0.37 and 300.37.
            menuIconShapeRect.Set(0f, 0f, 300f, 300f);
            Path menuIconShapePath = AppStyle.CacheForSettingsMenuIcon.SettingMenuIconShapePath;
            menuIconShapePath.Reset();

            // Outer contour. It starts on the right at (291.82, 176.54), dips inward to (268.32,
            // 150), and works round the whole square with similar inward dips at the top, left and
            // bottom before closing where it began.
            menuIconShapePath.MoveTo(291.82f, 176.54f);
            menuIconShapePath.CubicTo(278.42f, 174.81f, 268.32f, 163.4f, 268.32f, 150f);
            menuIconShapePath.CubicTo(268.32f, 136.6f, 278.42f, 125.18f, 291.82f, 123.46f);
            menuIconShapePath.CubicTo(294.48f, 123.11f, 296.87f, 121.64f, 298.38f, 119.43f);
            menuIconShapePath.CubicTo(299.89f, 117.2f, 300.37f, 114.44f, 299.71f, 111.84f);
            menuIconShapePath.CubicTo(296.07f, 97.51f, 290.4f, 83.81f, 282.84f, 71.12f);
            menuIconShapePath.CubicTo(281.46f, 68.81f, 279.18f, 67.2f, 276.54f, 66.69f);
            menuIconShapePath.CubicTo(273.88f, 66.2f, 271.17f, 66.84f, 269.04f, 68.49f);
            menuIconShapePath.CubicTo(258.7f, 76.48f, 242.92f, 75.58f, 233.67f, 66.33f);
            menuIconShapePath.CubicTo(224.18f, 56.85f, 223.25f, 41.64f, 231.51f, 30.95f);
            menuIconShapePath.CubicTo(233.15f, 28.84f, 233.81f, 26.11f, 233.3f, 23.47f);
            menuIconShapePath.CubicTo(232.8f, 20.83f, 231.2f, 18.53f, 228.89f, 17.16f);
            menuIconShapePath.CubicTo(216.22f, 9.61f, 202.52f, 3.94f, 188.16f, 0.29f);
            menuIconShapePath.CubicTo(185.54f, -0.37f, 182.79f, 0.12f, 180.58f, 1.62f);
            menuIconShapePath.CubicTo(178.35f, 3.13f, 176.88f, 5.52f, 176.54f, 8.18f);
            menuIconShapePath.CubicTo(174.82f, 21.57f, 163.4f, 31.67f, 149.99f, 31.67f);
            menuIconShapePath.CubicTo(136.58f, 31.67f, 125.18f, 21.57f, 123.47f, 8.19f);
            menuIconShapePath.CubicTo(123.11f, 5.52f, 121.65f, 3.13f, 119.43f, 1.62f);
            menuIconShapePath.CubicTo(117.21f, 0.12f, 114.46f, -0.36f, 111.85f, 0.29f);
            menuIconShapePath.CubicTo(97.48f, 3.94f, 83.78f, 9.61f, 71.11f, 17.16f);
            menuIconShapePath.CubicTo(68.8f, 18.53f, 67.19f, 20.83f, 66.69f, 23.47f);
            menuIconShapePath.CubicTo(66.19f, 26.11f, 66.85f, 28.84f, 68.48f, 30.95f);
            menuIconShapePath.CubicTo(76.74f, 41.64f, 75.83f, 56.85f, 66.34f, 66.34f);
            menuIconShapePath.CubicTo(57.09f, 75.57f, 41.31f, 76.49f, 30.95f, 68.49f);
            menuIconShapePath.CubicTo(28.83f, 66.85f, 26.11f, 66.22f, 23.46f, 66.69f);
            menuIconShapePath.CubicTo(20.82f, 67.2f, 18.53f, 68.81f, 17.15f, 71.12f);
            menuIconShapePath.CubicTo(9.59f, 83.83f, 3.92f, 97.54f, 0.29f, 111.85f);
            menuIconShapePath.CubicTo(-0.37f, 114.45f, 0.12f, 117.21f, 1.62f, 119.43f);
            menuIconShapePath.CubicTo(3.14f, 121.64f, 5.53f, 123.11f, 8.19f, 123.46f);
            menuIconShapePath.CubicTo(21.58f, 125.18f, 31.68f, 136.6f, 31.68f, 150f);
            menuIconShapePath.CubicTo(31.68f, 163.4f, 21.58f, 174.81f, 8.19f, 176.54f);
            menuIconShapePath.CubicTo(5.53f, 176.88f, 3.14f, 178.35f, 1.62f, 180.56f);
            menuIconShapePath.CubicTo(0.12f, 182.79f, -0.37f, 185.55f, 0.29f, 188.15f);
            menuIconShapePath.CubicTo(3.92f, 202.47f, 9.59f, 216.17f, 17.15f, 228.88f);
            menuIconShapePath.CubicTo(18.53f, 231.19f, 20.82f, 232.8f, 23.46f, 233.31f);
            menuIconShapePath.CubicTo(26.09f, 233.78f, 28.83f, 233.15f, 30.94f, 231.52f);
            menuIconShapePath.CubicTo(41.34f, 223.52f, 57.1f, 224.44f, 66.33f, 233.66f);
            menuIconShapePath.CubicTo(75.82f, 243.15f, 76.74f, 258.35f, 68.48f, 269.05f);
            menuIconShapePath.CubicTo(66.85f, 271.17f, 66.2f, 273.9f, 66.7f, 276.54f);
            menuIconShapePath.CubicTo(67.2f, 279.17f, 68.81f, 281.47f, 71.11f, 282.84f);
            menuIconShapePath.CubicTo(83.8f, 290.38f, 97.5f, 296.05f, 111.85f, 299.71f);
            menuIconShapePath.CubicTo(112.61f, 299.9f, 113.39f, 300f, 114.16f, 300f);
            menuIconShapePath.CubicTo(116.02f, 300f, 117.86f, 299.44f, 119.43f, 298.37f);
            menuIconShapePath.CubicTo(121.65f, 296.86f, 123.11f, 294.47f, 123.47f, 291.81f);
            menuIconShapePath.CubicTo(125.18f, 278.42f, 136.58f, 268.32f, 149.99f, 268.32f);
            menuIconShapePath.CubicTo(163.4f, 268.32f, 174.82f, 278.42f, 176.54f, 291.81f);
            menuIconShapePath.CubicTo(176.88f, 294.48f, 178.35f, 296.87f, 180.58f, 298.37f);
            menuIconShapePath.CubicTo(182.79f, 299.9f, 185.54f, 300.37f, 188.16f, 299.71f);
            menuIconShapePath.CubicTo(202.5f, 296.05f, 216.2f, 290.38f, 228.88f, 282.84f);
            menuIconShapePath.CubicTo(231.18f, 281.47f, 232.79f, 279.18f, 233.29f, 276.54f);
            menuIconShapePath.CubicTo(233.8f, 273.9f, 233.15f, 271.18f, 231.51f, 269.06f);
            menuIconShapePath.CubicTo(223.26f, 258.35f, 224.2f, 243.15f, 233.67f, 233.67f);
            menuIconShapePath.CubicTo(242.93f, 224.43f, 258.69f, 223.53f, 269.05f, 231.52f);
            menuIconShapePath.CubicTo(271.17f, 233.16f, 273.9f, 233.81f, 276.54f, 233.31f);
            menuIconShapePath.CubicTo(279.18f, 232.8f, 281.46f, 231.19f, 282.84f, 228.88f);
            menuIconShapePath.CubicTo(290.4f, 216.18f, 296.07f, 202.48f, 299.71f, 188.15f);
            menuIconShapePath.CubicTo(300.37f, 185.55f, 299.89f, 182.79f, 298.38f, 180.57f);
            menuIconShapePath.CubicTo(296.87f, 178.35f, 294.48f, 176.88f, 291.82f, 176.54f);
            menuIconShapePath.Close();
            // First of four near-circular contours centred on about (150, 150), with radii of
            // roughly 81.4, 62.6, 44.5 and 17.6. They alternate in direction, and this first one
            // runs opposite to the outer contour. Under the even-odd rule, and with these
            // directions under the non-zero rule as well, the area outside the first circle is
            // filled, the band to the second is empty, the band to the third is filled, the band
            // to the fourth is empty and the centre disc is filled.
            menuIconShapePath.MoveTo(149.99f, 231.4f);
            menuIconShapePath.CubicTo(105.11f, 231.4f, 68.6f, 194.88f, 68.6f, 150f);
            menuIconShapePath.CubicTo(68.6f, 105.11f, 105.11f, 68.59f, 149.99f, 68.59f);
            menuIconShapePath.CubicTo(194.88f, 68.59f, 231.4f, 105.11f, 231.4f, 150f);
            menuIconShapePath.CubicTo(231.4f, 194.88f, 194.88f, 231.4f, 149.99f, 231.4f);
            menuIconShapePath.Close();
            // Second circle, radius about 62.6, running the same way as the outer contour.
            menuIconShapePath.MoveTo(149.99f, 87.35f);
            menuIconShapePath.CubicTo(115.46f, 87.35f, 87.36f, 115.46f, 87.36f, 150f);
            menuIconShapePath.CubicTo(87.36f, 184.54f, 115.46f, 212.64f, 149.99f, 212.64f);
            menuIconShapePath.CubicTo(184.54f, 212.64f, 212.63f, 184.54f, 212.63f, 150f);
            menuIconShapePath.CubicTo(212.63f, 115.46f, 184.54f, 87.35f, 149.99f, 87.35f);
            menuIconShapePath.Close();
            // Third circle, radius about 44.5, running the same way as the first circle.
            menuIconShapePath.MoveTo(149.99f, 194.48f);
            menuIconShapePath.CubicTo(125.47f, 194.48f, 105.52f, 174.53f, 105.52f, 150f);
            menuIconShapePath.CubicTo(105.52f, 125.47f, 125.47f, 105.51f, 149.99f, 105.51f);
            menuIconShapePath.CubicTo(174.52f, 105.51f, 194.48f, 125.47f, 194.48f, 150f);
            menuIconShapePath.CubicTo(194.48f, 174.53f, 174.52f, 194.48f, 149.99f, 194.48f);
            menuIconShapePath.Close();
            // Innermost circle, radius about 17.6, enclosing the centre disc that ends up filled.
            menuIconShapePath.MoveTo(149.99f, 132.45f);
            menuIconShapePath.CubicTo(140.3f, 132.45f, 132.44f, 140.31f, 132.44f, 150f);
            menuIconShapePath.CubicTo(132.44f, 159.69f, 140.3f, 167.56f, 149.99f, 167.56f);
            menuIconShapePath.CubicTo(159.69f, 167.56f, 167.55f, 159.69f, 167.55f, 150f);
            menuIconShapePath.CubicTo(167.55f, 140.31f, 159.69f, 132.45f, 149.99f, 132.45f);
            menuIconShapePath.Close();
            // Reset clears the settings left by the previous settings-icon draw before the fill is
            // configured.
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)menuIconColor;
            canvas.DrawPath(menuIconShapePath, paint);
            // Restores the canvas state saved at the top of this method.
            canvas.Restore();
        }
    }
}
