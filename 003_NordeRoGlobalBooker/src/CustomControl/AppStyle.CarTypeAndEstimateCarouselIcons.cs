/*
 * Draws filled and stroked vector icons onto an Android Canvas from hard-coded coordinates in a
 * 300 by 300 design space, scaled into a caller's frame. Each full drawing method first saves the
 * canvas. It then has ResizingBehaviorApply fit the cached original frame into the target frame,
 * writing the result into a cached RectF, and translates and scales the canvas so the fixed
 * coordinates land inside that result. It builds each shape in a cached Path, resets and
 * configures a cached Paint for that shape, draws it, and finally restores the canvas. The Paint,
 * Path and RectF objects are reached through type-level caches, so every call of a given icon
 * reuses the same objects instead of allocating new ones. The two-argument overloads only supply a
 * 0,0,300,300 frame with AspectFit.
 */
using System;

using Android.Graphics;

namespace NordeRo.GlobalBooker.CustomControl
{
    public partial class AppStyle
    {
        #region Drawing Methods

        /// <summary>
        /// Draws a slanted bar over an open, stroked outline with two circles below it, plus three
        /// short rounded bars at the left. Every shape uses fillColor. The canvas matrix is changed
        /// only between the Save and Restore calls made here.
        /// </summary>
        public static void DrawRidePayCarousel(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int fillColor)
        {
            Paint paint = CacheForRidePayCarousel.Paint;

            //// General Declarations
            canvas.Save();

            //// Resize to Target Frame
            RectF resizedFrame = CacheForRidePayCarousel.ResizedFrame;
            // The result arrives in resizedFrame, the last argument, which the Translate and Scale
            // calls below then read. The cache's OriginalFrame gives the icon's own bounds for the
            // fit.
            AppStyle.ResizingBehaviorApply(resizing, CacheForRidePayCarousel.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            // Dividing by 300 maps the design space onto the resized frame. For example, a 150 by
            // 150 result gives a factor of 0.5, so the design point (285.4, 136.11) lands at
            // (142.7, 68.06) relative to the frame's top-left corner.
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);


            //// Bezier Drawing
            RectF bezierRect = CacheForRidePayCarousel.BezierRect;
            // This rect is only the bounding box of the shape below. The path alone decides what
            // is painted.
            bezierRect.Set(110.3f, 105.76f, 291.78f, 136.11f);
            Path bezierPath = CacheForRidePayCarousel.BezierPath;
            bezierPath.Reset();
            // These are the four corners of a parallelogram. The top edge runs from 116.68 to
            // 291.78 and the bottom edge from 110.3 to 285.4, so the top is shifted 6.38 units to
            // the right, which gives the slant.
            bezierPath.MoveTo(285.4f, 136.11f);
            bezierPath.LineTo(110.3f, 136.11f);
            bezierPath.LineTo(116.68f, 105.76f);
            bezierPath.LineTo(291.78f, 105.76f);
            bezierPath.LineTo(285.4f, 136.11f);
            bezierPath.Close();
            // The cached Paint keeps whatever state it had from the previous shape or call, such
            // as the 5-unit stroke set further down. Resetting it here keeps that state out of
            // this fill.
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Android.Graphics.Color(fillColor);
            canvas.DrawPath(bezierPath, paint);

            //// Bezier 2 Drawing

            RectF bezier2Rect = CacheForRidePayCarousel.Bezier2Rect;
            bezier2Rect.Set(99.18f, 85.22f, 295.45f, 214.27f);
            Path bezier2Path = CacheForRidePayCarousel.Bezier2Path;
            bezier2Path.Reset();
            // These are two circles, each closed from four cubic arcs. Their radius is about
            // 22.17, and their centres are (144.95, 192.14) and (227.73, 192.14).
            bezier2Path.MoveTo(144.95f, 170.01f);
            bezier2Path.CubicTo(132.71f, 170.01f, 122.78f, 179.92f, 122.78f, 192.14f);
            bezier2Path.CubicTo(122.78f, 204.36f, 132.71f, 214.27f, 144.95f, 214.27f);
            bezier2Path.CubicTo(157.2f, 214.27f, 167.12f, 204.36f, 167.12f, 192.14f);
            bezier2Path.CubicTo(167.12f, 179.92f, 157.2f, 170.01f, 144.95f, 170.01f);
            bezier2Path.Close();
            bezier2Path.MoveTo(227.73f, 170.01f);
            bezier2Path.CubicTo(215.49f, 170.01f, 205.56f, 179.92f, 205.56f, 192.14f);
            bezier2Path.CubicTo(205.56f, 204.36f, 215.49f, 214.27f, 227.73f, 214.27f);
            bezier2Path.CubicTo(239.98f, 214.27f, 249.91f, 204.36f, 249.91f, 192.14f);
            bezier2Path.CubicTo(249.91f, 179.92f, 239.98f, 170.01f, 227.73f, 170.01f);
            bezier2Path.Close();
            // This open outline starts at the left edge of the first circle and runs left to x
            // 102.03. It climbs a slanted left side that steps about 0.2 units left for each unit
            // down, runs along the top at y 85.22, and descends a matching slanted right side. It
            // ends at the right edge of the second circle. The many short line and curve pairs
            // trace what looks like straight edges in small steps.
            bezier2Path.MoveTo(122.78f, 192.14f);
            bezier2Path.LineTo(102.03f, 192.14f);
            bezier2Path.CubicTo(100.11f, 192.14f, 98.86f, 190.61f, 99.25f, 188.73f);
            bezier2Path.LineTo(100.63f, 182.19f);
            bezier2Path.CubicTo(101.02f, 180.31f, 101.66f, 177.24f, 102.06f, 175.36f);
            bezier2Path.LineTo(103.43f, 168.82f);
            bezier2Path.CubicTo(103.83f, 166.95f, 104.47f, 163.87f, 104.87f, 162f);
            bezier2Path.LineTo(106.24f, 155.46f);
            bezier2Path.CubicTo(106.63f, 153.58f, 107.28f, 150.51f, 107.67f, 148.63f);
            bezier2Path.LineTo(109.05f, 142.09f);
            bezier2Path.CubicTo(109.44f, 140.22f, 110.09f, 137.14f, 110.48f, 135.27f);
            bezier2Path.LineTo(111.85f, 128.73f);
            bezier2Path.CubicTo(112.25f, 126.85f, 112.89f, 123.78f, 113.29f, 121.9f);
            bezier2Path.LineTo(114.66f, 115.36f);
            bezier2Path.CubicTo(115.06f, 113.49f, 115.7f, 110.41f, 116.09f, 108.54f);
            bezier2Path.LineTo(117.47f, 102f);
            bezier2Path.CubicTo(117.86f, 100.12f, 118.51f, 97.05f, 118.9f, 95.17f);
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
            bezier2Path.LineTo(277.7f, 85.22f);
            bezier2Path.LineTo(292.6f, 85.22f);
            bezier2Path.CubicTo(294.52f, 85.22f, 295.77f, 86.76f, 295.37f, 88.63f);
            bezier2Path.LineTo(294f, 95.17f);
            bezier2Path.CubicTo(293.61f, 97.05f, 292.96f, 100.12f, 292.57f, 102f);
            bezier2Path.LineTo(291.19f, 108.54f);
            bezier2Path.CubicTo(290.8f, 110.41f, 290.15f, 113.49f, 289.76f, 115.36f);
            bezier2Path.LineTo(288.39f, 121.9f);
            bezier2Path.CubicTo(287.99f, 123.78f, 287.35f, 126.85f, 286.95f, 128.73f);
            bezier2Path.LineTo(285.58f, 135.27f);
            bezier2Path.CubicTo(285.19f, 137.14f, 284.54f, 140.22f, 284.15f, 142.09f);
            bezier2Path.LineTo(282.77f, 148.63f);
            bezier2Path.CubicTo(282.38f, 150.51f, 281.73f, 153.58f, 281.34f, 155.46f);
            bezier2Path.LineTo(279.96f, 162f);
            bezier2Path.CubicTo(279.57f, 163.87f, 278.93f, 166.95f, 278.53f, 168.82f);
            bezier2Path.LineTo(277.16f, 175.36f);
            bezier2Path.CubicTo(276.76f, 177.24f, 276.12f, 180.31f, 275.73f, 182.19f);
            bezier2Path.LineTo(274.35f, 188.73f);
            bezier2Path.CubicTo(273.96f, 190.61f, 272.06f, 192.14f, 270.14f, 192.14f);
            bezier2Path.LineTo(249.91f, 192.14f);
            // MoveTo starts a new subpath without joining, so no line is drawn across the second
            // circle. This last segment fills only the gap between the two circles.
            bezier2Path.MoveTo(205.56f, 192.14f);
            bezier2Path.LineTo(189.58f, 192.14f);
            bezier2Path.LineTo(182.59f, 192.14f);
            bezier2Path.LineTo(167.12f, 192.14f);
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            // The width is in design units, so it scales with the canvas. At a scale of 0.5 it
            // renders about 2.5 pixels wide.
            paint.StrokeWidth = 5f;
            paint.StrokeJoin = Paint.Join.Round;
            paint.StrokeCap = Paint.Cap.Round;
            paint.StrokeMiter = 10f;

            // This Save pairs with the Restore at 130. Nothing between them changes the matrix or
            // clip, so the shapes after it still draw with the outer transform.
            canvas.Save();

            paint.SetStyle(Paint.Style.Stroke);
            paint.Color = new Android.Graphics.Color(fillColor);
            canvas.DrawPath(bezier2Path, paint);

            canvas.Restore();

            //// Bezier 3 Drawing
            RectF bezier3Rect = CacheForRidePayCarousel.Bezier3Rect;
            // This shape is a stadium: a 5-unit-high bar with half-circle ends of radius 2.5,
            // spanning x 21.02 to 55.04. Bezier 4 and Bezier 5 repeat the same construction with
            // other lengths and positions.
            bezier3Rect.Set(21.02f, 130.35f, 55.04f, 135.35f);
            Path bezier3Path = CacheForRidePayCarousel.Bezier3Path;
            bezier3Path.Reset();
            bezier3Path.MoveTo(23.52f, 130.35f);
            bezier3Path.LineTo(52.54f, 130.35f);
            bezier3Path.CubicTo(53.92f, 130.35f, 55.04f, 131.47f, 55.04f, 132.85f);
            bezier3Path.CubicTo(55.04f, 134.23f, 53.92f, 135.35f, 52.54f, 135.35f);
            bezier3Path.LineTo(23.52f, 135.35f);
            bezier3Path.CubicTo(22.14f, 135.35f, 21.02f, 134.23f, 21.02f, 132.85f);
            bezier3Path.CubicTo(21.02f, 131.47f, 22.14f, 130.35f, 23.52f, 130.35f);
            bezier3Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Android.Graphics.Color(fillColor);
            canvas.DrawPath(bezier3Path, paint);

            //// Bezier 4 Drawing
            RectF bezier4Rect = CacheForRidePayCarousel.Bezier4Rect;
            // This bar is the longest of the three, running 62.09 units from x 40.67 to 102.76,
            // centred on y 97.36.
            bezier4Rect.Set(40.67f, 94.86f, 102.76f, 99.86f);
            Path bezier4Path = CacheForRidePayCarousel.Bezier4Path;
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
            paint.Color = new Android.Graphics.Color(fillColor);
            canvas.DrawPath(bezier4Path, paint);

            //// Bezier 5 Drawing
            RectF bezier5Rect = CacheForRidePayCarousel.Bezier5Rect;
            // This bar runs from x 2.5 to 55.04, so it reaches further left than the other two
            // bars. Its right end lines up with Bezier 3's at 55.04.
            bezier5Rect.Set(2.5f, 166.77f, 55.04f, 171.77f);
            Path bezier5Path = CacheForRidePayCarousel.Bezier5Path;
            bezier5Path.Reset();
            bezier5Path.MoveTo(5f, 166.77f);
            bezier5Path.LineTo(52.54f, 166.77f);
            bezier5Path.CubicTo(53.92f, 166.77f, 55.04f, 167.89f, 55.04f, 169.27f);
            bezier5Path.CubicTo(55.04f, 170.65f, 53.92f, 171.77f, 52.54f, 171.77f);
            bezier5Path.LineTo(5f, 171.77f);
            bezier5Path.CubicTo(3.62f, 171.77f, 2.5f, 170.65f, 2.5f, 169.27f);
            bezier5Path.CubicTo(2.5f, 167.89f, 3.62f, 166.77f, 5f, 166.77f);
            bezier5Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Android.Graphics.Color(fillColor);
            canvas.DrawPath(bezier5Path, paint);

            // This matches the Save at the top, so the caller gets the canvas back with the
            // translation and scale undone. Every Save in this method has one Restore.
            canvas.Restore();
        }

        /// <summary>
        /// Draws at the icon's design size. It passes a 300 by 300 frame at the origin with
        /// AspectFit, so the scale factors come out at 1 when the cached original frame is the same
        /// size.
        /// </summary>
        public static void DrawPaymentTypeCredit(Canvas canvas, int fillColor)
        {
            DrawPaymentTypeCredit(canvas, new RectF(0f, 0f, 300f, 300f), ResizingBehavior.AspectFit, fillColor);
        }

        /// <summary>
        /// Draws a rounded card outline with a band across it and two small rounded blocks in the
        /// lower area, all filled with fillColor.
        /// </summary>
        public static void DrawPaymentTypeCredit(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int fillColor)
        {
            Paint paint = CacheForPaymentTypeCredit.Paint;
            //// General Declarations
            canvas.Save();

            //// Resize to Target Frame
            RectF resizedFrame = CacheForPaymentTypeCredit.ResizedFrame;
            AppStyle.ResizingBehaviorApply(resizing, CacheForPaymentTypeCredit.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);

            //// Bezier Drawing
            RectF bezierRect = CacheForPaymentTypeCredit.BezierRect;
            // The box spans the outer card, 5 to 295 wide and 53 to 246.79 high. It is set for
            // reference only, and the path below is what gets drawn.
            bezierRect.Set(5f, 53f, 295f, 246.79f);
            Path bezierPath = CacheForPaymentTypeCredit.BezierPath;
            bezierPath.Reset();
            // The path has three subpaths. The first is the inner strip from y 72.16 to 101.37,
            // the second is the inner lower area from y 128.71 to 227.63, and the third is the
            // outer rounded card. The two inner subpaths lie inside the outer one without
            // overlapping, and they run in the opposite direction to it. Under either fill rule
            // they are therefore cut out. What stays painted is a ring, plus the solid band
            // between y 101.37 and 128.71.
            bezierPath.MoveTo(275.82f, 101.37f);
            bezierPath.LineTo(24.18f, 101.39f);
            bezierPath.LineTo(24.18f, 87.63f);
            bezierPath.CubicTo(24.18f, 79.1f, 31.13f, 72.16f, 39.67f, 72.16f);
            bezierPath.LineTo(260.33f, 72.16f);
            bezierPath.CubicTo(268.87f, 72.16f, 275.82f, 79.1f, 275.82f, 87.63f);
            bezierPath.LineTo(275.82f, 101.37f);
            bezierPath.Close();
            bezierPath.MoveTo(275.82f, 212.16f);
            bezierPath.CubicTo(275.82f, 220.69f, 268.87f, 227.63f, 260.33f, 227.63f);
            bezierPath.LineTo(39.67f, 227.63f);
            bezierPath.CubicTo(31.13f, 227.63f, 24.18f, 220.69f, 24.18f, 212.16f);
            bezierPath.LineTo(24.18f, 128.71f);
            bezierPath.LineTo(275.82f, 128.71f);
            bezierPath.LineTo(275.82f, 212.16f);
            bezierPath.Close();
            // The outer card has corners of radius about 34.67, from 39.67 minus 5. It is the last
            // subpath, so the holes above are cut out of it.
            bezierPath.MoveTo(260.33f, 53f);
            bezierPath.LineTo(39.67f, 53f);
            bezierPath.CubicTo(20.55f, 53f, 5f, 68.53f, 5f, 87.63f);
            bezierPath.LineTo(5f, 212.16f);
            bezierPath.CubicTo(5f, 231.25f, 20.55f, 246.79f, 39.67f, 246.79f);
            bezierPath.LineTo(260.33f, 246.79f);
            bezierPath.CubicTo(279.45f, 246.79f, 295f, 231.25f, 295f, 212.16f);
            bezierPath.LineTo(295f, 87.63f);
            bezierPath.CubicTo(295f, 68.53f, 279.45f, 53f, 260.33f, 53f);
            bezierPath.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Android.Graphics.Color(fillColor);
            canvas.DrawPath(bezierPath, paint);

            //// Rectangle Drawing
            RectF rectangleRect = CacheForPaymentTypeCredit.RectangleRect;
            // This rounded block, with corner radius 2.4, sits inside the lower hole near the
            // bottom-left, so it shows as solid on the empty area.
            rectangleRect.Set(44.3f, 192.42f, 104.2f, 210.27f);
            Path rectanglePath = CacheForPaymentTypeCredit.RectanglePath;
            rectanglePath.Reset();
            // The preceding Reset is needed because AddRoundRect appends to the path. Without it,
            // the cached path would collect one more rectangle on every call.
            rectanglePath.AddRoundRect(rectangleRect, 2.4f, 2.4f, Path.Direction.Cw);
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Android.Graphics.Color(fillColor);
            canvas.DrawPath(rectanglePath, paint);

            //// Rectangle 2 Drawing
            RectF rectangle2Rect = CacheForPaymentTypeCredit.Rectangle2Rect;
            // This block is a 48.3-unit square with corner radius 11.2, placed at the lower right
            // of the same hole.
            rectangle2Rect.Set(201.8f, 162f, 250.1f, 210.3f);
            Path rectangle2Path = CacheForPaymentTypeCredit.Rectangle2Path;
            rectangle2Path.Reset();
            rectangle2Path.AddRoundRect(rectangle2Rect, 11.2f, 11.2f, Path.Direction.Cw);
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Android.Graphics.Color(fillColor);
            canvas.DrawPath(rectangle2Path, paint);

            canvas.Restore();
        }

        /// <summary>
        /// Draws at the design size, like the other two-argument overloads. It uses a 300 by 300
        /// frame at the origin with AspectFit.
        /// </summary>
        public static void DrawCarTypeCarouselCanvas(Canvas canvas, int fillColor)
        {
            DrawCarTypeCarouselCanvas(canvas, new RectF(0f, 0f, 300f, 300f), ResizingBehavior.AspectFit, fillColor);
        }

        /// <summary>
        /// Draws a car side view as a single filled path in fillColor.
        /// </summary>
        public static void DrawCarTypeCarouselCanvas(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int fillColor)
        {
            Paint paint = CacheForCarTypeCarouselCanvas.Paint;

            //// General Declarations
            canvas.Save();

            //// Resize to Target Frame
            RectF resizedFrame = CacheForCarTypeCarouselCanvas.ResizedFrame;
            AppStyle.ResizingBehaviorApply(resizing, CacheForCarTypeCarouselCanvas.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);


            //// Bezier Drawing
            RectF bezierRect = CacheForCarTypeCarouselCanvas.BezierRect;
            bezierRect.Set(32.2f, 80.15f, 267.9f, 220.17f);
            Path bezierPath = CacheForCarTypeCarouselCanvas.BezierPath;
            bezierPath.Reset();
            // The first subpath traces the inner body outline. Its bottom edge at y 181.97 arches
            // up around each wheel, and the body runs from about x 47 to 253.
            bezierPath.MoveTo(227.6f, 181.97f);
            bezierPath.CubicTo(223.97f, 169.57f, 212.5f, 160.49f, 198.92f, 160.49f);
            bezierPath.CubicTo(185.35f, 160.49f, 173.88f, 169.57f, 170.25f, 181.97f);
            bezierPath.LineTo(135.06f, 181.97f);
            bezierPath.CubicTo(131.43f, 169.57f, 119.96f, 160.49f, 106.38f, 160.49f);
            bezierPath.CubicTo(92.81f, 160.49f, 81.35f, 169.57f, 77.71f, 181.96f);
            bezierPath.LineTo(47.63f, 181.88f);
            bezierPath.CubicTo(46.33f, 166.78f, 47.08f, 153.43f, 49.49f, 148.65f);
            bezierPath.CubicTo(51.97f, 143.73f, 66.3f, 139.67f, 82.09f, 135.59f);
            bezierPath.CubicTo(85.27f, 134.77f, 89.07f, 133.78f, 91.12f, 133.14f);
            bezierPath.CubicTo(92.93f, 132.57f, 94.45f, 131.33f, 95.37f, 129.68f);
            bezierPath.CubicTo(96.86f, 126.99f, 99.51f, 121.54f, 101.64f, 117.16f);
            bezierPath.LineTo(101.89f, 116.64f);
            bezierPath.CubicTo(106.99f, 106.11f, 110.73f, 98.53f, 112.49f, 96.71f);
            bezierPath.CubicTo(114.39f, 95.76f, 123.13f, 94.66f, 153.73f, 94.96f);
            bezierPath.CubicTo(177.29f, 95.19f, 190.79f, 95.83f, 193.9f, 96.87f);
            bezierPath.CubicTo(194.72f, 97.69f, 197.28f, 104.16f, 201.28f, 114.42f);
            bezierPath.CubicTo(203.15f, 119.19f, 205.67f, 125.63f, 207.12f, 128.91f);
            bezierPath.CubicTo(208.05f, 131.03f, 209.91f, 132.58f, 212.16f, 133.12f);
            bezierPath.CubicTo(214.03f, 133.57f, 216.83f, 134.15f, 219.54f, 134.71f);
            bezierPath.CubicTo(229.12f, 136.67f, 242.25f, 139.36f, 245.69f, 142.76f);
            bezierPath.CubicTo(246.25f, 143.32f, 251.21f, 149.12f, 253.02f, 181.97f);
            bezierPath.LineTo(227.6f, 181.97f);
            bezierPath.Close();
            // This is a wheel hub of radius about 14.4, centred near (198.92, 190.33). The next
            // subpath is the matching hub near (106.38, 190.33).
            bezierPath.MoveTo(184.5f, 190.33f);
            bezierPath.CubicTo(184.5f, 182.39f, 190.97f, 175.93f, 198.92f, 175.93f);
            bezierPath.CubicTo(206.88f, 175.93f, 213.35f, 182.39f, 213.35f, 190.33f);
            bezierPath.CubicTo(213.35f, 198.08f, 207.17f, 204.38f, 199.48f, 204.67f);
            bezierPath.CubicTo(192.45f, 204.33f, 186.52f, 199.39f, 184.74f, 192.77f);
            bezierPath.CubicTo(184.61f, 191.97f, 184.5f, 191.16f, 184.5f, 190.33f);
            bezierPath.Close();
            bezierPath.MoveTo(119.7f, 195.85f);
            bezierPath.CubicTo(117.12f, 200.92f, 111.95f, 204.47f, 105.99f, 204.69f);
            bezierPath.CubicTo(98.23f, 204.48f, 91.96f, 198.14f, 91.96f, 190.33f);
            bezierPath.CubicTo(91.96f, 182.39f, 98.43f, 175.93f, 106.38f, 175.93f);
            bezierPath.CubicTo(114.34f, 175.93f, 120.81f, 182.39f, 120.81f, 190.33f);
            bezierPath.CubicTo(120.81f, 192.28f, 120.41f, 194.15f, 119.7f, 195.85f);
            bezierPath.Close();
            // The outer silhouette encloses the inner outline and both hubs. The path's fill rule
            // decides whether the overlapping regions are painted, which gives the
            // outline-and-wheels look.
            bezierPath.MoveTo(256.09f, 132.28f);
            bezierPath.CubicTo(249.98f, 126.24f, 238.83f, 123.59f, 222.26f, 120.2f);
            bezierPath.CubicTo(221.28f, 119.99f, 220.23f, 119.78f, 219.22f, 119.57f);
            bezierPath.CubicTo(217.9f, 116.33f, 216.28f, 112.17f, 214.88f, 108.59f);
            bezierPath.CubicTo(208.61f, 92.53f, 207.33f, 89.41f, 204.35f, 86.43f);
            bezierPath.CubicTo(199.85f, 81.93f, 196.65f, 80.62f, 153.88f, 80.19f);
            bezierPath.CubicTo(110.42f, 79.82f, 106.57f, 81.82f, 101.93f, 86.44f);
            bezierPath.CubicTo(98.82f, 89.54f, 96.29f, 94.29f, 88.58f, 110.21f);
            bezierPath.LineTo(88.33f, 110.72f);
            bezierPath.CubicTo(86.94f, 113.58f, 85.19f, 117.2f, 83.82f, 119.88f);
            bezierPath.CubicTo(82.12f, 120.34f, 80.13f, 120.85f, 78.33f, 121.32f);
            bezierPath.CubicTo(55.71f, 127.16f, 41.59f, 131.47f, 36.28f, 142.01f);
            bezierPath.CubicTo(31.14f, 152.22f, 31.96f, 172.16f, 32.9f, 183.13f);
            // Here the silhouette drops to the bottom line at y 196.73. Each wheel is then drawn
            // as an arc reaching down to y 220.17 between the flat stretches of that line.
            bezierPath.CubicTo(33.55f, 190.76f, 40.06f, 196.73f, 47.73f, 196.73f);
            bezierPath.LineTo(75.64f, 196.73f);
            bezierPath.CubicTo(77.75f, 204.4f, 82.83f, 210.84f, 89.47f, 214.91f);
            bezierPath.CubicTo(89.67f, 215.05f, 89.87f, 215.17f, 90.07f, 215.3f);
            bezierPath.CubicTo(90.37f, 215.48f, 90.65f, 215.68f, 90.96f, 215.84f);
            bezierPath.CubicTo(95.47f, 218.57f, 100.73f, 220.17f, 106.38f, 220.17f);
            bezierPath.CubicTo(120.66f, 220.17f, 132.62f, 210.12f, 135.56f, 196.73f);
            bezierPath.LineTo(169.74f, 196.73f);
            bezierPath.CubicTo(172.69f, 210.12f, 184.64f, 220.17f, 198.92f, 220.17f);
            bezierPath.CubicTo(204.2f, 220.17f, 209.16f, 218.79f, 213.46f, 216.38f);
            bezierPath.CubicTo(221.43f, 212.52f, 227.61f, 205.4f, 229.99f, 196.73f);
            bezierPath.LineTo(253.02f, 196.73f);
            bezierPath.CubicTo(257.09f, 196.73f, 261.04f, 195.03f, 263.85f, 192.06f);
            bezierPath.CubicTo(266.64f, 189.09f, 268.11f, 185.07f, 267.88f, 181.01f);
            bezierPath.CubicTo(265.82f, 145.74f, 260.17f, 136.31f, 256.09f, 132.28f);
            bezierPath.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Android.Graphics.Color(fillColor);
            canvas.DrawPath(bezierPath, paint);

            // This undoes the translation and scale from the start of the method, leaving the
            // caller's canvas as it was.
            canvas.Restore();
        }

        /// <summary>
        /// Forwards to the full overload with the 300 by 300 design frame and AspectFit, in the
        /// same way as the other short overloads.
        /// </summary>
        public static void DrawEstimateFareCarouselCanvas(Canvas canvas, int fillColor)
        {
            DrawEstimateFareCarouselCanvas(canvas, new RectF(0f, 0f, 300f, 300f), ResizingBehavior.AspectFit, fillColor);
        }

        #endregion
    }
}
