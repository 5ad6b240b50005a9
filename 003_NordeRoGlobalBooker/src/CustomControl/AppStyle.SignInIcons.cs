/*
 * Draws vector icons onto an Android Canvas: log-in, sign-up, vehicle-marker and e-mail artwork,
 * plus a password overload that forwards to its full drawing method. Each full drawing method
 * saves the canvas, has ResizingBehaviorApply fit the artwork's original frame into the caller's
 * target frame, then translates and scales the canvas so that coordinates written in a 300 by 300
 * design space land inside that fitted rectangle. It then rebuilds each shape's Path and RectF
 * from per-icon cache members, fills them with the cached Paint, and restores the canvas. The
 * shorter overloads pass a 300 by 300 frame at the origin with AspectFit, so callers can draw an
 * icon without computing a frame. Icons with two colour arguments paint a background shape in the
 * first colour and the foreground artwork in the second.
 */
using System;

using Android.Content;
using Android.Graphics;

namespace NordeRo.GlobalBooker.CustomControl
{
    public partial class AppStyle
    {
        /// <summary>
        /// Fills the log-in artwork into targetFrame in one colour, using resizing to decide how
        /// the 300-unit design square maps onto that frame.
        /// </summary>
        public static void DrawLogIn(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, Int32 fillColor)
        {

            // Cache strokes and stroke styles
            Paint strokePaint = CacheForLogIn.Paint;

            // Save pairs with the Restore at the end. The translate and scale below change the
            // canvas matrix, and without the matching Restore they would also move and scale
            // everything the caller draws afterwards.
            canvas.Save();
            RectF resizedFrame = CacheForLogIn.ResizedFrame;
            // resizedFrame is passed in as the output argument. The next two lines read its left,
            // top, width and height as the rectangle the artwork should occupy.
            ResizingBehaviorApply(resizing, (CacheForLogIn.OriginalFrame), targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            // Dividing by 300 maps the design space onto the fitted rectangle. For example, a
            // resized frame of 150 by 150 at (10, 20) gives a translation of (10, 20) and a scale
            // of 0.5, so design point (300, 300) lands at (160, 170).
            canvas.Scale(resizedFrame.Width() / 300.0f, resizedFrame.Height() / 300.0f);

            RectF bezierRect = CacheForLogIn.BezierRect;
            bezierRect.Set(25.0f, 28.07f, 275.0f, 271.93f);
            Path bezierPath = CacheForLogIn.BezierPath;
            // Reset empties the path before it is rebuilt, so contours from an earlier draw into
            // the same Path object do not pile up.
            bezierPath.Reset();
            // Each MoveTo … Close pair adds one closed contour, and this path has four. The first
            // two span roughly x 25 to 191.74, and the last two span x 150.1 to 275. Whether the
            // inner contour of each pair shows as a hole depends on the path's fill type and the
            // direction each contour runs.
            bezierPath.MoveTo(171.12f, 159.49f);
            bezierPath.LineTo(106.04f, 222.37f);
            bezierPath.CubicTo(102.91f, 225.51f, 97.41f, 225.53f, 94.27f, 222.37f);
            bezierPath.CubicTo(92.68f, 220.8f, 91.82f, 218.71f, 91.82f, 216.5f);
            bezierPath.CubicTo(91.82f, 214.28f, 92.68f, 212.19f, 94.38f, 210.51f);
            bezierPath.LineTo(117.49f, 186.51f);
            bezierPath.CubicTo(120.62f, 183.37f, 122.34f, 179.2f, 122.34f, 174.76f);
            bezierPath.CubicTo(122.34f, 170.31f, 120.62f, 166.14f, 117.52f, 163.03f);
            bezierPath.CubicTo(114.37f, 159.86f, 110.17f, 158.1f, 105.7f, 158.1f);
            bezierPath.LineTo(49.97f, 158.1f);
            bezierPath.CubicTo(46.09f, 158.1f, 42.97f, 155.38f, 42.05f, 151.84f);
            bezierPath.CubicTo(41.89f, 151.19f, 41.65f, 150.57f, 41.65f, 149.87f);
            bezierPath.CubicTo(41.65f, 149.65f, 41.76f, 149.46f, 41.78f, 149.25f);
            bezierPath.CubicTo(42.16f, 145.01f, 45.63f, 141.64f, 49.97f, 141.64f);
            bezierPath.LineTo(105.7f, 141.64f);
            bezierPath.CubicTo(110.18f, 141.64f, 114.37f, 139.88f, 117.5f, 136.73f);
            bezierPath.CubicTo(120.62f, 133.59f, 122.34f, 129.43f, 122.34f, 125.0f);
            bezierPath.CubicTo(122.34f, 120.55f, 120.62f, 116.37f, 117.58f, 113.33f);
            bezierPath.LineTo(94.27f, 89.12f);
            bezierPath.CubicTo(92.68f, 87.56f, 91.82f, 85.47f, 91.82f, 83.24f);
            bezierPath.CubicTo(91.82f, 81.04f, 92.68f, 78.94f, 94.28f, 77.37f);
            bezierPath.CubicTo(97.41f, 74.23f, 102.82f, 74.14f, 106.14f, 77.47f);
            bezierPath.LineTo(171.12f, 140.26f);
            bezierPath.CubicTo(171.33f, 140.45f, 171.56f, 140.65f, 171.78f, 140.83f);
            bezierPath.CubicTo(173.92f, 143.33f, 175.08f, 146.47f, 175.08f, 149.8f);
            bezierPath.CubicTo(175.08f, 153.49f, 173.63f, 156.98f, 171.12f, 159.49f);
            bezierPath.Close();
            // This contour is the outer edge around the first one. It reaches left to x 25, where
            // two curves form a round end of radius about 25 centred near (49.98, 149.87).
            bezierPath.MoveTo(191.74f, 149.8f);
            bezierPath.CubicTo(191.74f, 141.65f, 188.56f, 133.98f, 182.79f, 128.22f);
            bezierPath.CubicTo(182.43f, 127.87f, 182.05f, 127.55f, 181.65f, 127.28f);
            bezierPath.LineTo(117.81f, 65.59f);
            bezierPath.CubicTo(108.37f, 56.17f, 91.91f, 56.17f, 82.5f, 65.59f);
            bezierPath.CubicTo(77.77f, 70.31f, 75.17f, 76.58f, 75.17f, 83.24f);
            bezierPath.CubicTo(75.17f, 89.92f, 77.77f, 96.19f, 82.38f, 100.79f);
            bezierPath.LineTo(105.7f, 124.98f);
            bezierPath.LineTo(49.98f, 124.98f);
            bezierPath.LineTo(49.98f, 124.89f);
            bezierPath.CubicTo(36.2f, 124.89f, 25.0f, 136.1f, 25.0f, 149.87f);
            bezierPath.CubicTo(25.0f, 163.65f, 36.2f, 174.85f, 49.98f, 174.85f);
            bezierPath.LineTo(49.98f, 174.76f);
            bezierPath.LineTo(105.59f, 174.86f);
            bezierPath.LineTo(82.5f, 198.84f);
            bezierPath.CubicTo(77.77f, 203.55f, 75.17f, 209.83f, 75.17f, 216.5f);
            bezierPath.CubicTo(75.17f, 223.17f, 77.77f, 229.44f, 82.48f, 234.15f);
            bezierPath.CubicTo(87.2f, 238.86f, 93.47f, 241.46f, 100.14f, 241.46f);
            bezierPath.CubicTo(106.82f, 241.46f, 113.1f, 238.86f, 117.71f, 234.25f);
            bezierPath.LineTo(182.79f, 171.37f);
            bezierPath.CubicTo(188.56f, 165.61f, 191.74f, 157.95f, 191.74f, 149.8f);
            bezierPath.Close();
            // This contour is the inner edge of the right-hand shape. It runs from x 166.76 to
            // 258.35, between y 44.72 and 255.28.
            bezierPath.MoveTo(258.35f, 246.96f);
            bezierPath.CubicTo(258.35f, 251.54f, 254.62f, 255.28f, 250.02f, 255.28f);
            bezierPath.LineTo(183.41f, 255.28f);
            bezierPath.CubicTo(174.22f, 255.28f, 166.76f, 247.81f, 166.76f, 238.62f);
            bezierPath.CubicTo(166.76f, 229.44f, 174.22f, 221.97f, 183.41f, 221.97f);
            bezierPath.LineTo(200.06f, 221.97f);
            bezierPath.CubicTo(213.83f, 221.97f, 225.04f, 210.77f, 225.04f, 197.0f);
            bezierPath.LineTo(225.04f, 103.01f);
            bezierPath.CubicTo(225.04f, 89.23f, 213.83f, 78.02f, 200.06f, 78.02f);
            bezierPath.LineTo(183.41f, 78.02f);
            bezierPath.CubicTo(174.22f, 78.02f, 166.76f, 70.55f, 166.76f, 61.37f);
            bezierPath.CubicTo(166.76f, 52.19f, 174.22f, 44.72f, 183.41f, 44.72f);
            bezierPath.LineTo(250.02f, 44.72f);
            bezierPath.CubicTo(254.62f, 44.72f, 258.35f, 48.45f, 258.35f, 53.05f);
            bezierPath.LineTo(258.35f, 246.96f);
            bezierPath.Close();
            // This contour is the outer edge of the right-hand shape. Its corners are curves of
            // radius about 25, for example from (250.02, 28.07) out to (275, 53.05).
            bezierPath.MoveTo(250.02f, 28.07f);
            bezierPath.LineTo(183.41f, 28.07f);
            bezierPath.CubicTo(165.05f, 28.07f, 150.1f, 43.01f, 150.1f, 61.37f);
            bezierPath.CubicTo(150.1f, 79.74f, 165.05f, 94.68f, 183.41f, 94.68f);
            bezierPath.LineTo(200.06f, 94.68f);
            bezierPath.CubicTo(204.66f, 94.68f, 208.39f, 98.41f, 208.39f, 103.01f);
            bezierPath.LineTo(208.39f, 197.0f);
            bezierPath.CubicTo(208.39f, 201.59f, 204.66f, 205.32f, 200.06f, 205.32f);
            bezierPath.LineTo(183.41f, 205.32f);
            bezierPath.CubicTo(165.05f, 205.32f, 150.1f, 220.26f, 150.1f, 238.62f);
            bezierPath.CubicTo(150.1f, 256.99f, 165.05f, 271.93f, 183.41f, 271.93f);
            bezierPath.LineTo(250.02f, 271.93f);
            bezierPath.CubicTo(263.79f, 271.93f, 275.0f, 260.73f, 275.0f, 246.96f);
            bezierPath.LineTo(275.0f, 53.05f);
            bezierPath.CubicTo(275.0f, 39.27f, 263.79f, 28.07f, 250.02f, 28.07f);
            bezierPath.Close();
            // Resetting the paint drops any flags, style or colour left over from an earlier use,
            // so the fill below depends only on the three settings that follow.
            strokePaint.Reset();
            strokePaint.Flags = PaintFlags.AntiAlias;
            strokePaint.SetStyle(Paint.Style.Fill);
            // The Int32 argument is converted through ColorWrapper into the Android Color the
            // paint needs.
            strokePaint.Color = (Color)(ColorWrapper)fillColor;
            // A single DrawPath call fills all four contours together with the same paint.
            canvas.DrawPath(bezierPath, strokePaint);
            canvas.Restore();

        }

        /// <summary>
        /// Utility method which calls the main drawing method with hard-coded values for target frame and resizing behavior
        /// </summary>
        public static void DrawSignUp(Canvas canvas, Int32 fillColor)
        {
            // Supplies a frame at the canvas origin with the same 300-unit extent that the drawing
            // code divides by, and AspectFit as the resizing rule.
            DrawSignUp(canvas, new RectF(0.0f, 0.0f, 300.0f, 300.0f), ResizingBehavior.AspectFit, fillColor);
        }

        /// <summary>
        /// Main method to draw the SignUp icon vector artwork
        /// </summary>
        public static void DrawSignUp(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, Int32 fillColor)
        {

            // Cache strokes and stroke styles
            Paint strokePaint = CacheForSignUp.Paint;

            // Same save, fit, translate and scale sequence as the log-in icon. This time it reads
            // and writes the sign-up cache's frames.
            canvas.Save();
            RectF resizedFrame = CacheForSignUp.ResizedFrame;
            ResizingBehaviorApply(resizing, (CacheForSignUp.OriginalFrame), targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            // After this scale, every coordinate below is in the 300-unit design space.
            canvas.Scale(resizedFrame.Width() / 300.0f, resizedFrame.Height() / 300.0f);

            RectF pencilBezierRect = CacheForSignUp.PencilBezierRect;
            pencilBezierRect.Set((float)110.03, (float)51.18, (float)275.0, (float)236.21);
            Path pencilBezierPath = CacheForSignUp.PencilBezierPath;
            // The pencil path holds five closed contours, all lying between x 110.03 and 275 and
            // between y 51.18 and 236.21.
            pencilBezierPath.Reset();
            pencilBezierPath.MoveTo(222.82f, 98.12f);
            pencilBezierPath.LineTo(172.17f, 156.77f);
            pencilBezierPath.CubicTo(170.19f, 159.06f, 170.43f, 162.52f, 172.73f, 164.5f);
            pencilBezierPath.CubicTo(173.87f, 165.49f, 175.29f, 165.92f, 176.71f, 165.81f);
            pencilBezierPath.CubicTo(178.11f, 165.71f, 179.46f, 165.08f, 180.45f, 163.94f);
            pencilBezierPath.LineTo(231.11f, 105.29f);
            pencilBezierPath.CubicTo(233.09f, 103f, 232.84f, 99.53f, 230.54f, 97.56f);
            pencilBezierPath.CubicTo(228.25f, 95.58f, 224.81f, 95.83f, 222.82f, 98.12f);
            pencilBezierPath.Close();
            // This contour is bounded by an arc from about (226.7, 69.5) round to (258.86, 97.3)
            // and by a short straight edge back to (254.14, 102.76).
            pencilBezierPath.MoveTo(258.86f, 97.3f);
            pencilBezierPath.LineTo(254.14f, 102.76f);
            pencilBezierPath.CubicTo(253.07f, 94.99f, 249.31f, 87.95f, 243.31f, 82.77f);
            pencilBezierPath.CubicTo(237.32f, 77.59f, 229.79f, 74.88f, 221.95f, 74.98f);
            pencilBezierPath.LineTo(226.68f, 69.52f);
            pencilBezierPath.LineTo(226.7f, 69.5f);
            pencilBezierPath.CubicTo(230.4f, 65.21f, 235.56f, 62.62f, 241.22f, 62.21f);
            pencilBezierPath.CubicTo(246.87f, 61.79f, 252.38f, 63.6f, 256.68f, 67.31f);
            pencilBezierPath.CubicTo(260.97f, 71.02f, 263.56f, 76.19f, 263.98f, 81.84f);
            pencilBezierPath.CubicTo(264.39f, 87.52f, 262.58f, 93.0f, 258.86f, 97.3f);
            pencilBezierPath.Close();
            pencilBezierPath.MoveTo(238.34f, 121.04f);
            pencilBezierPath.LineTo(176.61f, 192.5f);
            pencilBezierPath.LineTo(177.88f, 183.37f);
            pencilBezierPath.CubicTo(178.1f, 181.72f, 177.57f, 180.07f, 176.43f, 178.86f);
            pencilBezierPath.CubicTo(175.29f, 177.66f, 173.69f, 177.03f, 172.03f, 177.15f);
            pencilBezierPath.LineTo(161.11f, 177.95f);
            pencilBezierPath.LineTo(160.31f, 167.01f);
            pencilBezierPath.CubicTo(160.09f, 164.0f, 157.47f, 161.73f, 154.44f, 161.95f);
            pencilBezierPath.LineTo(145.83f, 162.58f);
            pencilBezierPath.LineTo(206.1f, 93.2f);
            pencilBezierPath.LineTo(206.17f, 93.25f);
            pencilBezierPath.CubicTo(209.89f, 88.96f, 215.04f, 86.37f, 220.7f, 85.95f);
            pencilBezierPath.CubicTo(226.36f, 85.54f, 231.85f, 87.35f, 236.14f, 91.06f);
            pencilBezierPath.CubicTo(240.44f, 94.78f, 243.05f, 99.94f, 243.46f, 105.6f);
            pencilBezierPath.CubicTo(243.88f, 111.27f, 242.05f, 116.75f, 238.34f, 121.04f);
            pencilBezierPath.Close();
            // This small contour spans x 129.76 to 166.09, near the lower-left end of the pencil
            // outline that starts next.
            pencilBezierPath.MoveTo(163.68f, 206.14f);
            pencilBezierPath.LineTo(143.78f, 213.88f);
            pencilBezierPath.CubicTo(142.34f, 210.49f, 140.27f, 207.53f, 137.56f, 205.2f);
            pencilBezierPath.CubicTo(135.22f, 203.16f, 132.55f, 201.67f, 129.76f, 200.49f);
            pencilBezierPath.LineTo(137.21f, 174.19f);
            pencilBezierPath.LineTo(149.78f, 173.27f);
            pencilBezierPath.LineTo(150.58f, 184.21f);
            pencilBezierPath.CubicTo(150.79f, 187.23f, 153.42f, 189.5f, 156.44f, 189.27f);
            pencilBezierPath.LineTo(166.09f, 188.57f);
            pencilBezierPath.LineTo(163.68f, 206.14f);
            pencilBezierPath.Close();
            // This is the largest pencil contour. It runs from the rounded top near (263.83,
            // 59.02) down to the point at about (110.24, 229.23).
            pencilBezierPath.MoveTo(263.83f, 59.02f);
            pencilBezierPath.CubicTo(257.34f, 53.4f, 249.01f, 50.64f, 240.43f, 51.27f);
            pencilBezierPath.CubicTo(231.85f, 51.9f, 224.05f, 55.82f, 218.42f, 62.33f);
            pencilBezierPath.LineTo(128.85f, 165.41f);
            pencilBezierPath.CubicTo(128.31f, 166.04f, 127.93f, 166.74f, 127.71f, 167.52f);
            pencilBezierPath.LineTo(110.24f, 229.23f);
            pencilBezierPath.CubicTo(109.67f, 231.24f, 110.28f, 233.38f, 111.83f, 234.79f);
            pencilBezierPath.CubicTo(112.95f, 235.8f, 114.44f, 236.31f, 115.9f, 236.19f);
            pencilBezierPath.CubicTo(116.46f, 236.15f, 116.97f, 236.04f, 117.5f, 235.83f);
            pencilBezierPath.LineTo(170.65f, 215.2f);
            pencilBezierPath.CubicTo(171.5f, 214.87f, 172.23f, 214.33f, 172.81f, 213.66f);
            pencilBezierPath.LineTo(267.16f, 104.45f);
            pencilBezierPath.CubicTo(272.77f, 97.95f, 275.53f, 89.63f, 274.91f, 81.05f);
            pencilBezierPath.CubicTo(274.27f, 72.47f, 270.34f, 64.64f, 263.83f, 59.02f);
            pencilBezierPath.Close();
            // The paint is reset and configured again before every shape in this method, even
            // though each shape uses the same colour. This keeps each fill independent of the
            // shape drawn before it.
            strokePaint.Reset();
            strokePaint.Flags = PaintFlags.AntiAlias;
            strokePaint.SetStyle(Paint.Style.Fill);
            strokePaint.Color = (Color)(ColorWrapper)fillColor;
            // Every shape here uses fillColor, so drawing order shows only where shapes overlap
            // and the colour is translucent. In that case overlapping areas come out denser.
            canvas.DrawPath(pencilBezierPath, strokePaint);

            RectF rectangleOneRect = CacheForSignUp.RectangleOneRect;
            // The rectangle spans 54.35 to 102.05 across and 208.81 to 223.51 down, so it is 47.7
            // wide and 14.7 tall.
            rectangleOneRect.Set((float)54.35, (float)208.81, (float)102.05, (float)223.51);
            Path rectangleOnePath = CacheForSignUp.RectangleOnePath;
            rectangleOnePath.Reset();
            // A corner radius of 7.35 is exactly half the 14.7 height, so each short end becomes a
            // full semicircle.
            rectangleOnePath.AddRoundRect(rectangleOneRect, 7.35f, 7.35f, Path.Direction.Cw);
            strokePaint.Reset();
            strokePaint.Flags = PaintFlags.AntiAlias;
            strokePaint.SetStyle(Paint.Style.Fill);
            strokePaint.Color = (Color)(ColorWrapper)fillColor;
            canvas.DrawPath(rectangleOnePath, strokePaint);

            RectF mainBezierRect = CacheForSignUp.MainBezierRect;
            // The main outline spans x 25 to 201.24 and y 32.7 to 267.51, and it is built as one
            // closed contour.
            mainBezierRect.Set(25.0f, 32.7f, 201.24f, 267.51f);
            Path mainBezierPath = CacheForSignUp.MainBezierPath;
            mainBezierPath.Reset();
            mainBezierPath.MoveTo(201.11f, 222.98f);
            // The path begins on the right edge at y 222.98 and curves round to (186.35, 224.47).
            // From there it runs down the inner right side to y 246.42.
            mainBezierPath.CubicTo(201.11f, 220.46f, 197.56f, 217.13f, 193.69f, 217.13f);
            mainBezierPath.CubicTo(189.64f, 217.13f, 186.35f, 220.41f, 186.35f, 224.47f);
            mainBezierPath.LineTo(186.35f, 243.21f);
            mainBezierPath.CubicTo(186.35f, 243.36f, 186.43f, 243.49f, 186.44f, 243.63f);
            mainBezierPath.LineTo(186.44f, 246.42f);
            mainBezierPath.CubicTo(186.44f, 249.96f, 183.97f, 252.84f, 180.93f, 252.84f);
            mainBezierPath.LineTo(45.19f, 252.84f);
            mainBezierPath.CubicTo(42.15f, 252.84f, 39.68f, 249.96f, 39.68f, 246.42f);
            mainBezierPath.LineTo(39.68f, 53.8f);
            mainBezierPath.CubicTo(39.68f, 50.26f, 42.15f, 47.37f, 45.19f, 47.37f);
            // Along the top, the inner edge turns down at x 142.41 and curves across to x 164.5 at
            // y 91.55. It then climbs back up through x 157.09, so the outline leaves a notch in
            // the top-right corner.
            mainBezierPath.LineTo(136.91f, 47.37f);
            mainBezierPath.CubicTo(139.94f, 47.37f, 142.41f, 50.26f, 142.41f, 53.8f);
            mainBezierPath.LineTo(142.41f, 70.31f);
            mainBezierPath.CubicTo(142.41f, 80.95f, 150.01f, 89.69f, 159.82f, 91.11f);
            mainBezierPath.CubicTo(160.53f, 91.34f, 164.5f, 91.55f, 164.5f, 91.55f);
            mainBezierPath.CubicTo(168.56f, 91.55f, 171.84f, 88.27f, 171.84f, 84.21f);
            mainBezierPath.CubicTo(171.84f, 80.17f, 168.56f, 76.88f, 164.5f, 76.88f);
            mainBezierPath.LineTo(162.59f, 76.73f);
            mainBezierPath.CubicTo(159.56f, 76.73f, 157.09f, 73.85f, 157.09f, 70.31f);
            mainBezierPath.LineTo(157.09f, 53.8f);
            mainBezierPath.CubicTo(157.09f, 42.16f, 148.04f, 32.7f, 136.91f, 32.7f);
            // From here the contour traces the outer edge: left along the top, down the left side
            // at x 25 with rounded corners of about 20, and across the bottom at y 267.51.
            mainBezierPath.LineTo(45.19f, 32.7f);
            mainBezierPath.CubicTo(34.05f, 32.7f, 25.0f, 42.16f, 25.0f, 53.8f);
            mainBezierPath.LineTo(25.0f, 246.42f);
            mainBezierPath.CubicTo(25.0f, 258.05f, 34.05f, 267.51f, 45.19f, 267.51f);
            mainBezierPath.LineTo(180.93f, 267.51f);
            mainBezierPath.CubicTo(192.06f, 267.51f, 201.11f, 258.05f, 201.11f, 246.42f);
            // This last curve runs from the bottom-right corner back up to the starting point
            // (201.11, 222.98), which closes the right side.
            mainBezierPath.CubicTo(201.11f, 246.42f, 201.41f, 222.88f, 201.11f, 222.98f);
            mainBezierPath.Close();
            strokePaint.Reset();
            strokePaint.Flags = PaintFlags.AntiAlias;
            strokePaint.SetStyle(Paint.Style.Fill);
            strokePaint.Color = (Color)(ColorWrapper)fillColor;
            canvas.DrawPath(mainBezierPath, strokePaint);

            RectF rectangleTwoRect = CacheForSignUp.RectangleTwoRect;
            // This rectangle spans 54.35 to 108.75 across and is 14.7 tall. Its radius of 7.33 is
            // just under half that height.
            rectangleTwoRect.Set((float)54.35, (float)179.48, (float)108.75, (float)194.18);
            Path rectangleTwoPath = CacheForSignUp.RectangleTwoPath;
            rectangleTwoPath.Reset();
            rectangleTwoPath.AddRoundRect(rectangleTwoRect, 7.33f, 7.33f, Path.Direction.Cw);
            strokePaint.Reset();
            strokePaint.Flags = PaintFlags.AntiAlias;
            strokePaint.SetStyle(Paint.Style.Fill);
            strokePaint.Color = (Color)(ColorWrapper)fillColor;
            canvas.DrawPath(rectangleTwoPath, strokePaint);

            RectF rectangleThreeRect = CacheForSignUp.RectangleThreeRect;
            // This rectangle is also 14.7 tall, spans 54.35 to 118.45 across, and uses a radius of
            // 7.35.
            rectangleThreeRect.Set((float)54.35, (float)150.11, (float)118.45, (float)164.81);
            Path rectangleThreePath = CacheForSignUp.RectangleThreePath;
            rectangleThreePath.Reset();
            rectangleThreePath.AddRoundRect(rectangleThreeRect, 7.35f, 7.35f, Path.Direction.Cw);
            strokePaint.Reset();
            strokePaint.Flags = PaintFlags.AntiAlias;
            strokePaint.SetStyle(Paint.Style.Fill);
            strokePaint.Color = (Color)(ColorWrapper)fillColor;
            canvas.DrawPath(rectangleThreePath, strokePaint);

            RectF rectangleFourRect = CacheForSignUp.RectangleFourRect;
            // This rectangle starts at x 54.38 rather than 54.35 and spans to 139.13, giving a
            // width of 84.75 and a height of 14.7.
            rectangleFourRect.Set((float)54.38, (float)120.76, (float)139.13, (float)135.46);
            Path rectangleFourPath = CacheForSignUp.RectangleFourPath;
            rectangleFourPath.Reset();
            rectangleFourPath.AddRoundRect(rectangleFourRect, 7.35f, 7.35f, Path.Direction.Cw);
            strokePaint.Reset();
            strokePaint.Flags = PaintFlags.AntiAlias;
            strokePaint.SetStyle(Paint.Style.Fill);
            strokePaint.Color = (Color)(ColorWrapper)fillColor;
            canvas.DrawPath(rectangleFourPath, strokePaint);

            RectF rectangleFiveRect = CacheForSignUp.RectangleFiveRect;
            // This rectangle spans 54.35 to 127.75 across and is 14.7 tall. The five rounded
            // rectangles are stacked 29.35 units apart, from top y 91.41 to top y 208.81.
            rectangleFiveRect.Set((float)54.35, (float)91.41, (float)127.75, (float)106.11);
            Path rectangleFivePath = CacheForSignUp.RectangleFivePath;
            rectangleFivePath.Reset();
            rectangleFivePath.AddRoundRect(rectangleFiveRect, 7.35f, 7.35f, Path.Direction.Cw);
            strokePaint.Reset();
            strokePaint.Flags = PaintFlags.AntiAlias;
            strokePaint.SetStyle(Paint.Style.Fill);
            strokePaint.Color = (Color)(ColorWrapper)fillColor;
            canvas.DrawPath(rectangleFivePath, strokePaint);
            // This Restore undoes the translate and scale applied after the Save at the start of
            // the method.
            canvas.Restore();

        }

        /// <summary>
        /// Utility method which calls the main drawing method with hard-coded values for target frame and resizing behavior
        /// </summary>
        public static void DrawVehicleMarker(Canvas canvas, Int32 fillColor, Int32 innerFillColor)
        {
            // Forwards both colours unchanged. fillColor goes to the background circle and
            // innerFillColor goes to the car shape.
            DrawVehicleMarker(canvas, new RectF(0.0f, 0.0f, 300.0f, 300.0f), ResizingBehavior.AspectFit, fillColor, innerFillColor);
        }

        /// <summary>
        /// Main method to draw the VehicleMarker icon vector artwork
        /// </summary>
        public static void DrawVehicleMarker(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, Int32 fillColor, Int32 innerFillColor)
        {
            // Cache strokes and stroke styles
            Paint strokePaint = CacheForVehicleMarker.Paint;

            // Same save, fit, translate and scale steps as the other icons, using the
            // vehicle-marker cache.
            canvas.Save();
            RectF resizedFrame = CacheForVehicleMarker.ResizedFrame;
            ResizingBehaviorApply(resizing, (CacheForVehicleMarker.OriginalFrame), targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300.0f, resizedFrame.Height() / 300.0f);

            RectF ovalRect = CacheForVehicleMarker.OvalRect;
            // The oval fills the whole design square, so it is a circle of diameter 300 centred at
            // (150, 150). It is drawn first in fillColor so that the car can be painted over it.
            ovalRect.Set(0.0f, 0.0f, 300.0f, 300.0f);
            Path ovalPath = CacheForVehicleMarker.OvalPath;
            ovalPath.Reset();
            ovalPath.AddOval(ovalRect, Path.Direction.Cw);
            strokePaint.Reset();
            strokePaint.Flags = PaintFlags.AntiAlias;
            strokePaint.SetStyle(Paint.Style.Fill);
            strokePaint.Color = (Color)(ColorWrapper)fillColor;
            canvas.DrawPath(ovalPath, strokePaint);

            RectF carBezierRect = CacheForVehicleMarker.CarBezierRect;
            carBezierRect.Set(30.0f, 82.2f, 270.0f, 217.81f);
            Path carBezierPath = CacheForVehicleMarker.CarBezierPath;
            carBezierPath.Reset();
            // The car path has three contours. The first two are circles of radius about 14.86,
            // centred near (204.16, 191.59) and (101.48, 191.59). The third is the body outline.
            carBezierPath.MoveTo(204.16f, 206.46f);
            carBezierPath.CubicTo(195.96f, 206.46f, 189.3f, 199.79f, 189.3f, 191.59f);
            carBezierPath.CubicTo(189.3f, 183.41f, 195.96f, 176.74f, 204.16f, 176.74f);
            carBezierPath.CubicTo(212.34f, 176.74f, 219.01f, 183.41f, 219.01f, 191.59f);
            carBezierPath.CubicTo(219.01f, 199.79f, 212.34f, 206.46f, 204.16f, 206.46f);
            carBezierPath.Close();
            carBezierPath.MoveTo(101.48f, 206.46f);
            carBezierPath.CubicTo(93.29f, 206.46f, 86.63f, 199.79f, 86.63f, 191.59f);
            carBezierPath.CubicTo(86.63f, 183.41f, 93.29f, 176.74f, 101.48f, 176.74f);
            carBezierPath.CubicTo(109.68f, 176.74f, 116.34f, 183.41f, 116.34f, 191.59f);
            carBezierPath.CubicTo(116.34f, 199.79f, 109.68f, 206.46f, 101.48f, 206.46f);
            carBezierPath.Close();
            // The body outline runs from x 30 to 270. Along its bottom edge at y 193.01 it dips
            // into two arcs reaching y 217.81, spanning x 76.02 to 126.95 and x 179.04 to 229.97,
            // which sit around the two small circles.
            carBezierPath.MoveTo(259.55f, 136.6f);
            carBezierPath.CubicTo(254.5f, 131.6f, 242.92f, 128.92f, 227.11f, 125.68f);
            carBezierPath.CubicTo(224.47f, 125.12f, 221.38f, 124.5f, 219.34f, 124.01f);
            carBezierPath.CubicTo(217.75f, 120.38f, 214.94f, 113.16f, 212.94f, 108.04f);
            carBezierPath.CubicTo(206.29f, 90.98f, 205.21f, 88.58f, 203.32f, 86.68f);
            carBezierPath.CubicTo(200.9f, 84.28f, 199.32f, 82.69f, 154.07f, 82.25f);
            carBezierPath.CubicTo(108.31f, 81.83f, 106.02f, 84.06f, 103.39f, 86.69f);
            carBezierPath.CubicTo(100.88f, 89.18f, 98.1f, 94.52f, 90.43f, 110.38f);
            carBezierPath.CubicTo(88.13f, 115.12f, 85.13f, 121.33f, 83.56f, 124.16f);
            carBezierPath.CubicTo(81.4f, 124.85f, 77.41f, 125.88f, 74.08f, 126.74f);
            carBezierPath.CubicTo(49.2f, 133.19f, 37.45f, 137.36f, 33.55f, 145.1f);
            carBezierPath.CubicTo(28.55f, 155.05f, 30.11f, 178.58f, 30.71f, 185.57f);
            carBezierPath.CubicTo(31.07f, 189.78f, 34.6f, 193.01f, 38.82f, 193.01f);
            carBezierPath.LineTo(76.02f, 193.01f);
            carBezierPath.CubicTo(76.39f, 206.75f, 87.66f, 217.81f, 101.48f, 217.81f);
            carBezierPath.CubicTo(115.31f, 217.81f, 126.58f, 206.75f, 126.95f, 193.01f);
            carBezierPath.LineTo(179.04f, 193.01f);
            carBezierPath.CubicTo(179.41f, 206.75f, 190.68f, 217.81f, 204.5f, 217.81f);
            carBezierPath.CubicTo(218.33f, 217.81f, 229.6f, 206.75f, 229.97f, 193.01f);
            carBezierPath.LineTo(261.86f, 193.01f);
            carBezierPath.CubicTo(264.1f, 193.01f, 266.24f, 192.08f, 267.78f, 190.45f);
            carBezierPath.CubicTo(269.32f, 188.83f, 270.12f, 186.64f, 269.99f, 184.4f);
            // The final curve returns to the starting point (259.55, 136.6) by way of the
            // right-hand end near x 270 and y 184.4.
            carBezierPath.CubicTo(268.93f, 166.27f, 266.27f, 143.26f, 259.55f, 136.6f);
            carBezierPath.Close();
            strokePaint.Reset();
            strokePaint.Flags = PaintFlags.AntiAlias;
            strokePaint.SetStyle(Paint.Style.Fill);
            // The body is filled with innerFillColor rather than fillColor. This is the only place
            // the second colour is used.
            strokePaint.Color = (Color)(ColorWrapper)innerFillColor;
            // The car is drawn after the oval, so wherever the two overlap it covers the circle.
            canvas.DrawPath(carBezierPath, strokePaint);
            canvas.Restore();
        }

        /// <summary>
        /// Utility method which calls the main drawing method with hard-coded values for target frame and resizing behavior
        /// </summary>
        public static void DrawEmailIcon(Canvas canvas, Int32 fillColor, Int32 innerFillColor)
        {
            // Forwards both colours unchanged. fillColor is used for the round background and
            // innerFillColor for the symbol on top.
            DrawEmailIcon(canvas, new RectF(0.0f, 0.0f, 300.0f, 300.0f), ResizingBehavior.AspectFit, fillColor, innerFillColor);
        }

        /// <summary>
        /// Main method to draw the EmailIcon icon vector artwork
        /// </summary>
        public static void DrawEmailIcon(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, Int32 fillColor, Int32 innerFillColor)
        {
            // Cache strokes and stroke styles
            Paint strokePaint = CacheForEmailIcon.Paint;

            // Same save, fit, translate and scale steps as the other icons, using the e-mail
            // cache.
            canvas.Save();
            RectF resizedFrame = CacheForEmailIcon.ResizedFrame;
            ResizingBehaviorApply(resizing, (CacheForEmailIcon.OriginalFrame), targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300.0f, resizedFrame.Height() / 300.0f);

            RectF ovalRect = CacheForEmailIcon.OvalRect;
            // Unlike the vehicle marker, this oval is inset by 25 on every side. That gives a
            // circle of diameter 250 centred at (150, 150) with a 25-unit margin inside the design
            // square.
            ovalRect.Set(25.0f, 25.0f, 275.0f, 275.0f);
            Path ovalPath = CacheForEmailIcon.OvalPath;
            ovalPath.Reset();
            ovalPath.AddOval(ovalRect, Path.Direction.Cw);
            strokePaint.Reset();
            strokePaint.Flags = PaintFlags.AntiAlias;
            strokePaint.SetStyle(Paint.Style.Fill);
            strokePaint.Color = (Color)(ColorWrapper)fillColor;
            canvas.DrawPath(ovalPath, strokePaint);

            RectF bezierRect = CacheForEmailIcon.BezierRect;
            bezierRect.Set(61.8f, 66.6f, 238.0f, 236.6f);
            Path bezierPath = CacheForEmailIcon.BezierPath;
            bezierPath.Reset();
            // The symbol path has two contours. The outer one spans x 61.8 to 238 and y 66.6 to
            // 236.6, and it winds from the top round the left side and back.
            bezierPath.MoveTo(151.2f, 66.6f);
            bezierPath.CubicTo(101.2f, 66.6f, 61.8f, 104.4f, 61.8f, 153.2f);
            bezierPath.CubicTo(61.8f, 201.0f, 99.2f, 236.6f, 148.6f, 236.6f);
            bezierPath.CubicTo(164.0f, 236.6f, 183.8f, 231.0f, 195.6f, 222.2f);
            bezierPath.LineTo(186.6f, 206.8f);
            bezierPath.CubicTo(175.4f, 215.0f, 160.2f, 218.8f, 148.6f, 218.8f);
            bezierPath.CubicTo(110.2f, 218.8f, 80.6f, 191.0f, 80.6f, 153.2f);
            bezierPath.CubicTo(80.6f, 114.8f, 112.0f, 84.0f, 151.2f, 84.0f);
            bezierPath.CubicTo(193.6f, 84.0f, 219.4f, 114.0f, 219.4f, 152.4f);
            bezierPath.CubicTo(219.4f, 172.0f, 211.0f, 185.6f, 202.2f, 185.6f);
            bezierPath.CubicTo(197.4f, 185.6f, 194.0f, 183.0f, 194.0f, 175.6f);
            bezierPath.LineTo(194.0f, 107.6f);
            bezierPath.LineTo(170.6f, 107.6f);
            bezierPath.LineTo(170.6f, 118.8f);
            bezierPath.CubicTo(169.2f, 116.2f, 158.4f, 105.4f, 142.0f, 105.4f);
            bezierPath.CubicTo(116.4f, 105.4f, 100.0f, 126.8f, 100.0f, 152.6f);
            bezierPath.CubicTo(100.0f, 180.4f, 121.4f, 199.0f, 144.4f, 199.0f);
            bezierPath.CubicTo(156.6f, 199.0f, 168.2f, 194.0f, 176.0f, 182.6f);
            bezierPath.LineTo(176.4f, 185.6f);
            bezierPath.CubicTo(179.0f, 196.4f, 187.6f, 201.2f, 199.8f, 201.2f);
            bezierPath.CubicTo(222.2f, 201.2f, 238.0f, 181.8f, 238.0f, 151.8f);
            bezierPath.CubicTo(238.0f, 102.6f, 201.0f, 66.6f, 151.2f, 66.6f);
            bezierPath.Close();
            // The second contour is a small loop from x 125.6 to 169 and y 127.2 to 177.6, sitting
            // inside the area enclosed by the first contour.
            bezierPath.MoveTo(146.6f, 127.2f);
            bezierPath.CubicTo(160.4f, 127.2f, 169.0f, 138.2f, 169.0f, 151.8f);
            bezierPath.CubicTo(169.0f, 166.0f, 160.8f, 177.6f, 147.0f, 177.6f);
            bezierPath.CubicTo(134.0f, 177.6f, 125.6f, 165.6f, 125.6f, 151.6f);
            bezierPath.CubicTo(125.6f, 138.2f, 134.0f, 127.2f, 146.6f, 127.2f);
            bezierPath.Close();
            strokePaint.Reset();
            strokePaint.Flags = PaintFlags.AntiAlias;
            strokePaint.SetStyle(Paint.Style.Fill);
            strokePaint.Color = (Color)(ColorWrapper)innerFillColor;
            // The symbol is drawn in innerFillColor after the circle, so it appears on top of the
            // background.
            canvas.DrawPath(bezierPath, strokePaint);
            canvas.Restore();
        }

        /// <summary>
        /// Utility method which calls the main drawing method with hard-coded values for target frame and resizing behavior
        /// </summary>
        public static void DrawPassword(Canvas canvas, Int32 fillColor, Int32 innerFillColor)
        {
            // Forwards to the full password overload with a 300 by 300 frame at the origin and
            // AspectFit, the same defaults the other short overloads use.
            DrawPassword(canvas, new RectF(0.0f, 0.0f, 300.0f, 300.0f), ResizingBehavior.AspectFit, fillColor, innerFillColor);
        }
    }
}
