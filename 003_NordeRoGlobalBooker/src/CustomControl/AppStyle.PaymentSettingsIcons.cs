/*
 * Draws round settings icons as vector shapes laid out in a 300 by 300 unit design space on an
 * Android Canvas. Each full Draw method saves the canvas and passes the cached OriginalFrame, the
 * target frame and the resize mode to ResizingBehaviorApply. It then reads the cached
 * ResizedFrame, translates and scales so that 300 design units span it, fills a background circle
 * in fillColor and one or more foreground paths in innerFillColor, and restores the canvas. The
 * Paint, rectangles and Paths come from per-icon cache members and are reset and refilled on each
 * call rather than allocated, so consecutive calls overwrite the same objects. The shorter
 * overloads forward to the full ones with a 300 by 300 frame at the origin and AspectFit.
 */
using System;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;

using Android.Graphics;

namespace NordeRo.GlobalBooker.CustomControl
{
	public partial class AppStyle
    {
        /// <summary>
        /// Fills a circle in fillColor, draws the foreground path in innerFillColor, then strokes
        /// that same path with a 1-unit white outline, all inside a Save/Restore pair so the
        /// caller's canvas matrix is unchanged afterwards.
        /// </summary>
        public static void DrawBookingsSettingsIcon(Canvas canvas, RectF targetFrame, AppStyle.ResizingBehavior resizing, int fillColor, int innerFillColor)
        {
            //// General Declarations
            var paint = AppStyle.CacheForBookingsSettingsIcon.Paint;


            //// Resize to Target Frame
            canvas.Save();
            // ResizedFrame is a cached rectangle handed to ResizingBehaviorApply and read right
            // after, so its bounds are whatever that call leaves in it for the current target
            // frame.
            var resizedFrame = AppStyle.CacheForBookingsSettingsIcon.ResizedFrame;
            AppStyle.ResizingBehaviorApply(resizing, AppStyle.CacheForBookingsSettingsIcon.OriginalFrame, targetFrame, resizedFrame);
            // Translation comes before scaling so the frame's top-left corner becomes the design
            // origin and all later coordinates are measured from it in design units.
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            // Maps the 300-unit design space onto the fitted frame; for example a 150 by 150
            // resized frame gives a scale of 0.5 on both axes, so the circle below spans 2.5 to
            // 147.5 in canvas units.
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);


            //// OvalLayer Drawing
            var ovalRect = AppStyle.CacheForBookingsSettingsIcon.OvalRect;
            // The background circle leaves a 5-unit margin on every side of the 300-unit square:
            // diameter 290, centre at (150, 150).
            ovalRect.Set(5, 5, 295, 295);
            var ovalPath = AppStyle.CacheForBookingsSettingsIcon.OvalPath;
            // The cached path keeps its contours between calls, so it must be emptied before
            // AddOval or the circle would be appended again on every draw.
            ovalPath.Reset();
            ovalPath.AddOval(ovalRect, Android.Graphics.Path.Direction.Cw);
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            // fillColor is an ARGB int turned into a Color, so its alpha byte decides how opaque
            // the background circle is.
            paint.Color = new Color(fillColor);
            canvas.DrawPath(ovalPath, paint);


            //// BezierLayer Drawing
            var bezierRect = AppStyle.CacheForBookingsSettingsIcon.BezierRect;
            // bezierRect spans the foreground shape's extent, from x 56.92 to 243.08 and y 47.51
            // to 252.49, matching the extreme points reached by the path below.
            bezierRect.Set(56.92f, 47.51f, 56.92f + 186.16f, 47.51f + 204.98f);
            var bezierPath = AppStyle.CacheForBookingsSettingsIcon.BezierPath;
            // The foreground is built as one Path of several closed contours, all filled with a
            // single DrawPath call, so it must start empty each call for the same reason as the
            // circle path.
            bezierPath.Reset();
            // First contour: a circle of radius about 19.3 centred at (178.08, 112.51), traced as
            // four quarter curves.
            bezierPath.MoveTo(158.81f, 112.51f);
            bezierPath.CubicTo(158.81f, 123.14f, 167.45f, 131.78f, 178.08f, 131.78f);
            bezierPath.CubicTo(188.7f, 131.78f, 197.36f, 123.14f, 197.36f, 112.51f);
            bezierPath.CubicTo(197.36f, 101.88f, 188.7f, 93.23f, 178.08f, 93.23f);
            bezierPath.CubicTo(167.45f, 93.23f, 158.81f, 101.88f, 158.81f, 112.51f);
            bezierPath.Close();
            // Second contour: a larger ring edge around the same centre at radius about 27.1,
            // finishing with a short tail down to (155.98, 128.24).
            bezierPath.MoveTo(155.98f, 128.24f);
            bezierPath.CubicTo(152.81f, 123.8f, 150.94f, 118.37f, 150.94f, 112.51f);
            bezierPath.CubicTo(150.94f, 97.54f, 163.11f, 85.37f, 178.08f, 85.37f);
            bezierPath.CubicTo(193.05f, 85.37f, 205.22f, 97.54f, 205.22f, 112.51f);
            bezierPath.CubicTo(205.22f, 127.48f, 193.05f, 139.66f, 178.08f, 139.66f);
            bezierPath.CubicTo(175.83f, 139.66f, 173.65f, 139.38f, 171.56f, 138.86f);
            bezierPath.CubicTo(165.18f, 137.28f, 159.69f, 133.44f, 155.98f, 128.24f);
            bezierPath.Close();
            // Third contour: a small circle of radius about 7.6 around the same centre (178.08,
            // 112.51).
            bezierPath.MoveTo(178.08f, 120.12f);
            bezierPath.CubicTo(182.28f, 120.12f, 185.69f, 116.71f, 185.69f, 112.51f);
            bezierPath.CubicTo(185.69f, 108.31f, 182.28f, 104.91f, 178.08f, 104.91f);
            bezierPath.CubicTo(173.88f, 104.91f, 170.47f, 108.31f, 170.47f, 112.51f);
            bezierPath.CubicTo(170.47f, 116.71f, 173.88f, 120.12f, 178.08f, 120.12f);
            bezierPath.Close();
            // Fourth contour: a circle of radius about 35.3, again around (178.08, 112.51), with
            // extra points spread along its lower-left side.
            bezierPath.MoveTo(213.35f, 112.51f);
            bezierPath.CubicTo(213.35f, 93.06f, 197.53f, 77.24f, 178.08f, 77.24f);
            bezierPath.CubicTo(159.33f, 77.24f, 143.96f, 91.94f, 142.87f, 110.42f);
            bezierPath.CubicTo(142.83f, 111.11f, 142.8f, 111.81f, 142.8f, 112.51f);
            bezierPath.CubicTo(142.8f, 114.22f, 142.93f, 115.89f, 143.17f, 117.54f);
            bezierPath.CubicTo(143.71f, 121.32f, 144.86f, 124.91f, 146.5f, 128.21f);
            bezierPath.CubicTo(148.29f, 131.79f, 150.67f, 135.03f, 153.52f, 137.8f);
            bezierPath.CubicTo(156.11f, 140.31f, 159.08f, 142.43f, 162.33f, 144.06f);
            bezierPath.CubicTo(165.31f, 145.56f, 168.53f, 146.64f, 171.92f, 147.24f);
            bezierPath.CubicTo(173.92f, 147.59f, 175.97f, 147.79f, 178.08f, 147.79f);
            bezierPath.CubicTo(197.53f, 147.79f, 213.35f, 131.96f, 213.35f, 112.51f);
            bezierPath.Close();
            // Fifth contour: a tall sheet running from x 66.5 to 162.33 and down to y 242.94, with
            // short horizontal notches at y 166.47, 156.91, 147.35 and 137.8 cut in from x 80.88.
            bezierPath.MoveTo(162.33f, 177.5f);
            bezierPath.CubicTo(162.07f, 177.49f, 161.81f, 177.45f, 161.55f, 177.39f);
            bezierPath.CubicTo(155.33f, 175.81f, 149.39f, 173.34f, 143.9f, 170.08f);
            bezierPath.CubicTo(142.9f, 169.48f, 142.2f, 168.49f, 141.98f, 167.35f);
            bezierPath.CubicTo(141.93f, 167.06f, 141.91f, 166.76f, 141.92f, 166.47f);
            bezierPath.LineTo(80.88f, 166.47f);
            bezierPath.CubicTo(78.22f, 166.47f, 76.08f, 164.33f, 76.08f, 161.69f);
            bezierPath.CubicTo(76.08f, 159.05f, 78.22f, 156.91f, 80.88f, 156.91f);
            bezierPath.LineTo(145.19f, 156.91f);
            bezierPath.CubicTo(145.18f, 153.94f, 144.05f, 150.99f, 141.82f, 148.77f);
            bezierPath.CubicTo(137.83f, 144.77f, 130.99f, 144.37f, 126.49f, 147.84f);
            bezierPath.CubicTo(125.57f, 148.55f, 124.39f, 148.82f, 123.24f, 148.61f);
            bezierPath.CubicTo(122.26f, 148.42f, 121.4f, 147.86f, 120.79f, 147.06f);
            bezierPath.CubicTo(120.29f, 147.24f, 119.77f, 147.35f, 119.21f, 147.35f);
            bezierPath.LineTo(80.88f, 147.35f);
            bezierPath.CubicTo(78.22f, 147.35f, 76.08f, 145.22f, 76.08f, 142.57f);
            bezierPath.CubicTo(76.08f, 139.93f, 78.22f, 137.8f, 80.88f, 137.8f);
            bezierPath.LineTo(116.09f, 137.8f);
            bezierPath.CubicTo(114.93f, 134.95f, 113.96f, 132.03f, 113.21f, 129.04f);
            bezierPath.CubicTo(112.92f, 127.92f, 113.13f, 126.72f, 113.79f, 125.76f);
            bezierPath.CubicTo(114.44f, 124.8f, 115.48f, 124.16f, 116.63f, 124.01f);
            bezierPath.CubicTo(122.43f, 123.26f, 126.81f, 118.32f, 126.81f, 112.51f);
            bezierPath.CubicTo(126.81f, 111.33f, 126.62f, 110.2f, 126.29f, 109.12f);
            bezierPath.LineTo(124f, 109.12f);
            bezierPath.LineTo(70.09f, 109.12f);
            bezierPath.CubicTo(68.12f, 109.12f, 66.5f, 111f, 66.5f, 113.3f);
            bezierPath.LineTo(66.5f, 238.75f);
            bezierPath.CubicTo(66.5f, 241.06f, 68.12f, 242.94f, 70.09f, 242.94f);
            bezierPath.LineTo(158.74f, 242.94f);
            bezierPath.CubicTo(160.72f, 242.94f, 162.33f, 241.06f, 162.33f, 238.75f);
            bezierPath.LineTo(162.33f, 177.5f);
            bezierPath.Close();
            // Sixth contour: a notched outline around (178.08, 112.51) that reaches out to x
            // 242.95 and y 47.63, joined to a rounded sheet edge spanning x 56.92 to 171.92 and y
            // 99.56 to 252.49.
            bezierPath.MoveTo(242.38f, 125.76f);
            bezierPath.CubicTo(243.03f, 126.72f, 243.24f, 127.92f, 242.95f, 129.04f);
            bezierPath.CubicTo(241.38f, 135.25f, 238.92f, 141.19f, 235.65f, 146.69f);
            bezierPath.CubicTo(235.05f, 147.69f, 234.06f, 148.4f, 232.91f, 148.61f);
            bezierPath.CubicTo(231.77f, 148.83f, 230.59f, 148.55f, 229.67f, 147.84f);
            bezierPath.CubicTo(225.18f, 144.38f, 218.35f, 144.77f, 214.34f, 148.77f);
            bezierPath.CubicTo(210.23f, 152.88f, 209.83f, 159.47f, 213.4f, 164.11f);
            bezierPath.CubicTo(214.11f, 165.03f, 214.4f, 166.2f, 214.18f, 167.35f);
            bezierPath.CubicTo(213.95f, 168.49f, 213.26f, 169.48f, 212.26f, 170.08f);
            bezierPath.CubicTo(206.77f, 173.34f, 200.83f, 175.81f, 194.62f, 177.39f);
            bezierPath.CubicTo(193.48f, 177.67f, 192.29f, 177.47f, 191.33f, 176.81f);
            bezierPath.CubicTo(190.37f, 176.16f, 189.73f, 175.12f, 189.58f, 173.97f);
            bezierPath.CubicTo(188.83f, 168.16f, 183.89f, 163.78f, 178.08f, 163.78f);
            bezierPath.CubicTo(175.83f, 163.78f, 173.71f, 164.45f, 171.92f, 165.59f);
            bezierPath.LineTo(171.92f, 238.75f);
            bezierPath.CubicTo(171.92f, 246.32f, 166f, 252.49f, 158.74f, 252.49f);
            bezierPath.LineTo(70.09f, 252.49f);
            bezierPath.CubicTo(62.83f, 252.49f, 56.92f, 246.32f, 56.92f, 238.75f);
            bezierPath.LineTo(56.92f, 113.3f);
            bezierPath.CubicTo(56.92f, 105.72f, 62.83f, 99.56f, 70.09f, 99.56f);
            bezierPath.LineTo(114.04f, 99.56f);
            bezierPath.CubicTo(113.96f, 99.46f, 113.86f, 99.37f, 113.79f, 99.26f);
            bezierPath.CubicTo(113.13f, 98.3f, 112.92f, 97.11f, 113.21f, 95.98f);
            bezierPath.CubicTo(114.78f, 89.78f, 117.24f, 83.84f, 120.51f, 78.33f);
            bezierPath.CubicTo(121.11f, 77.33f, 122.1f, 76.63f, 123.24f, 76.41f);
            bezierPath.CubicTo(124.39f, 76.2f, 125.57f, 76.48f, 126.5f, 77.19f);
            bezierPath.CubicTo(130.98f, 80.66f, 137.82f, 80.26f, 141.83f, 76.26f);
            bezierPath.CubicTo(145.94f, 72.15f, 146.34f, 65.56f, 142.76f, 60.93f);
            bezierPath.CubicTo(142.05f, 60.01f, 141.76f, 58.82f, 141.98f, 57.68f);
            bezierPath.CubicTo(142.2f, 56.54f, 142.89f, 55.54f, 143.9f, 54.95f);
            bezierPath.CubicTo(149.38f, 51.68f, 155.32f, 49.22f, 161.55f, 47.63f);
            bezierPath.CubicTo(162.68f, 47.35f, 163.87f, 47.56f, 164.84f, 48.21f);
            bezierPath.CubicTo(165.8f, 48.86f, 166.43f, 49.9f, 166.59f, 51.06f);
            bezierPath.CubicTo(167.32f, 56.86f, 172.27f, 61.23f, 178.08f, 61.23f);
            bezierPath.CubicTo(183.89f, 61.23f, 188.83f, 56.86f, 189.58f, 51.06f);
            bezierPath.CubicTo(189.73f, 49.9f, 190.37f, 48.86f, 191.33f, 48.21f);
            bezierPath.CubicTo(192.29f, 47.56f, 193.48f, 47.35f, 194.62f, 47.63f);
            bezierPath.CubicTo(200.84f, 49.22f, 206.77f, 51.68f, 212.27f, 54.95f);
            bezierPath.CubicTo(213.26f, 55.54f, 213.96f, 56.54f, 214.18f, 57.68f);
            bezierPath.CubicTo(214.4f, 58.82f, 214.11f, 60.01f, 213.4f, 60.93f);
            bezierPath.CubicTo(209.82f, 65.56f, 210.23f, 72.15f, 214.34f, 76.25f);
            bezierPath.CubicTo(218.35f, 80.26f, 225.19f, 80.65f, 229.67f, 77.19f);
            bezierPath.CubicTo(230.59f, 76.48f, 231.76f, 76.2f, 232.91f, 76.41f);
            bezierPath.CubicTo(234.06f, 76.63f, 235.05f, 77.33f, 235.65f, 78.33f);
            bezierPath.CubicTo(238.92f, 83.83f, 241.38f, 89.77f, 242.95f, 95.98f);
            bezierPath.CubicTo(243.24f, 97.11f, 243.03f, 98.3f, 242.38f, 99.26f);
            bezierPath.CubicTo(241.72f, 100.23f, 240.69f, 100.86f, 239.54f, 101.01f);
            bezierPath.CubicTo(233.73f, 101.76f, 229.36f, 106.7f, 229.36f, 112.51f);
            bezierPath.CubicTo(229.36f, 118.32f, 233.73f, 123.26f, 239.54f, 124.01f);
            bezierPath.CubicTo(240.69f, 124.16f, 241.72f, 124.8f, 242.38f, 125.76f);
            bezierPath.Close();
            // Last three contours are rounded bars from x 76.08 to 152.75, each about 9.5 units
            // tall, at y 176.03, 195.14 and 214.26.
            bezierPath.MoveTo(80.88f, 185.58f);
            bezierPath.LineTo(147.96f, 185.58f);
            bezierPath.CubicTo(150.61f, 185.58f, 152.75f, 183.45f, 152.75f, 180.8f);
            bezierPath.CubicTo(152.75f, 178.16f, 150.61f, 176.03f, 147.96f, 176.03f);
            bezierPath.LineTo(80.88f, 176.03f);
            bezierPath.CubicTo(78.22f, 176.03f, 76.08f, 178.16f, 76.08f, 180.8f);
            bezierPath.CubicTo(76.08f, 183.45f, 78.22f, 185.58f, 80.88f, 185.58f);
            bezierPath.Close();
            bezierPath.MoveTo(147.96f, 195.14f);
            bezierPath.LineTo(80.88f, 195.14f);
            bezierPath.CubicTo(78.22f, 195.14f, 76.08f, 197.28f, 76.08f, 199.92f);
            bezierPath.CubicTo(76.08f, 202.56f, 78.22f, 204.7f, 80.88f, 204.7f);
            bezierPath.LineTo(147.96f, 204.7f);
            bezierPath.CubicTo(150.61f, 204.7f, 152.75f, 202.56f, 152.75f, 199.92f);
            bezierPath.CubicTo(152.75f, 197.28f, 150.61f, 195.14f, 147.96f, 195.14f);
            bezierPath.Close();
            bezierPath.MoveTo(152.75f, 219.04f);
            bezierPath.CubicTo(152.75f, 221.67f, 150.61f, 223.81f, 147.96f, 223.81f);
            bezierPath.LineTo(80.88f, 223.81f);
            bezierPath.CubicTo(78.22f, 223.81f, 76.08f, 221.67f, 76.08f, 219.04f);
            bezierPath.CubicTo(76.08f, 216.39f, 78.22f, 214.26f, 80.88f, 214.26f);
            bezierPath.LineTo(147.96f, 214.26f);
            bezierPath.CubicTo(150.61f, 214.26f, 152.75f, 216.39f, 152.75f, 219.04f);
            bezierPath.Close();
            // All contours share innerFillColor; how overlapping contours combine depends on the
            // path's fill type and each contour's direction.
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Color(innerFillColor);
            canvas.DrawPath(bezierPath, paint);


            //// Subframes
            {
                // This pass repaints the same bezierPath as a 1-unit white outline over the fill;
                // the stroke width is in design units, so at a scale of 0.5 it renders half a
                // canvas unit wide.
                paint.Reset();
                paint.Flags = PaintFlags.AntiAlias;
                // StrokeMiter 10 lets sharp corners of the outline extend up to ten times half the
                // stroke width before they are bevelled.
                paint.StrokeWidth = 1;
                paint.StrokeMiter = 10;
                canvas.Save();
                paint.SetStyle(Paint.Style.Stroke);
                paint.Color = Color.White;
                // Drawing the outline after the fill keeps the white edge on top of the
                // innerFillColor shape.
                canvas.DrawPath(bezierPath, paint);
                canvas.Restore();
            }
                
            // Pairs with the Save at the start of the method so the translate and scale do not
            // leak into whatever the caller draws next.
            canvas.Restore();
        }

        public static void DrawPaymentSettingsCashIcon(Canvas canvas, int fillColor, int innerFillColor)
        {
            // Forwards with a 300 by 300 target at the origin and AspectFit.
            AppStyle.DrawPaymentSettingsCashIcon(canvas, new RectF(0, 0, 300, 300), AppStyle.ResizingBehavior.AspectFit, fillColor, innerFillColor);
        }

        /// <summary>
        /// Fills a circle in fillColor and one S-shaped contour in innerFillColor within the same
        /// fitted and scaled frame used by the other icons, with no outline pass.
        /// </summary>
        public static void DrawPaymentSettingsCashIcon(Canvas canvas, RectF targetFrame, AppStyle.ResizingBehavior resizing, int fillColor, int innerFillColor)
        {
            //// General Declarations
            var paint = AppStyle.CacheForPaymentSettingsCashIcon.Paint;


            //// Resize to Target Frame
            canvas.Save();
            var resizedFrame = AppStyle.CacheForPaymentSettingsCashIcon.ResizedFrame;
            // Reads this icon's own cached OriginalFrame and ResizedFrame, so fitting here does
            // not touch the cache of any other icon.
            AppStyle.ResizingBehaviorApply(resizing, AppStyle.CacheForPaymentSettingsCashIcon.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);


            //// OvalLayer Drawing
            var ovalRect = AppStyle.CacheForPaymentSettingsCashIcon.OvalRect;
            // Same 5 to 295 background circle as the other icons, giving a 290-unit diameter
            // centred at (150, 150).
            ovalRect.Set(5, 5, 295, 295);
            var ovalPath = AppStyle.CacheForPaymentSettingsCashIcon.OvalPath;
            ovalPath.Reset();
            ovalPath.AddOval(ovalRect, Android.Graphics.Path.Direction.Cw);
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Color(fillColor);
            canvas.DrawPath(ovalPath, paint);


            //// BezierLayer Drawing
            var bezierRect = AppStyle.CacheForPaymentSettingsCashIcon.BezierRect;
            // The outline spans x 98.65 to 208.23 and y 45.6 to 254.86 in design units, centred
            // near x 154 on the 300-unit square.
            bezierRect.Set(98.65f, 45.6f, 98.65f + 109.58f, 45.6f + 209.26f);
            var bezierPath = AppStyle.CacheForPaymentSettingsCashIcon.BezierPath;
            bezierPath.Reset();
            // A single closed contour traced clockwise from (154.64, 101.51): across the upper
            // curve, up a vertical bar to y 45.6, down the S body, along the lower curve and a bar
            // to y 254.86, back up and round to the start.
            bezierPath.MoveTo(154.64f, 101.51f);
            bezierPath.CubicTo(160.67f, 101.51f, 167.4f, 102.82f, 174.82f, 105.46f);
            bezierPath.CubicTo(188.74f, 110.41f, 197.64f, 108.32f, 201.5f, 99.19f);
            bezierPath.CubicTo(205.53f, 89.76f, 202.35f, 81.94f, 191.99f, 75.76f);
            bezierPath.CubicTo(187.05f, 72.83f, 180.7f, 70.74f, 172.97f, 69.5f);
            // The upper bar runs from x 135.85 to 172.97, with a rounded top whose extreme is
            // (154.41, 45.6).
            bezierPath.LineTo(172.97f, 65.32f);
            bezierPath.CubicTo(172.97f, 59.75f, 171.42f, 55.08f, 168.33f, 51.28f);
            bezierPath.CubicTo(165.23f, 47.49f, 160.59f, 45.6f, 154.41f, 45.6f);
            bezierPath.CubicTo(148.22f, 45.6f, 143.58f, 47.49f, 140.49f, 51.28f);
            bezierPath.CubicTo(137.39f, 55.08f, 135.85f, 59.75f, 135.85f, 65.32f);
            bezierPath.LineTo(135.85f, 69.96f);
            bezierPath.CubicTo(123.93f, 72.43f, 115.08f, 77.53f, 109.28f, 85.27f);
            bezierPath.CubicTo(103.48f, 93.01f, 100.58f, 102.06f, 100.58f, 112.42f);
            bezierPath.CubicTo(100.58f, 122.01f, 102.95f, 130.28f, 107.66f, 137.24f);
            bezierPath.CubicTo(112.38f, 144.2f, 118.07f, 149.57f, 124.71f, 153.36f);
            bezierPath.CubicTo(131.37f, 157.16f, 138.02f, 160.52f, 144.66f, 163.46f);
            bezierPath.CubicTo(151.31f, 166.39f, 156.99f, 169.69f, 161.72f, 173.32f);
            bezierPath.CubicTo(166.44f, 176.95f, 168.79f, 181.17f, 168.79f, 185.96f);
            bezierPath.CubicTo(168.79f, 190.14f, 167.33f, 193.35f, 164.38f, 195.59f);
            bezierPath.CubicTo(161.45f, 197.83f, 157.42f, 198.95f, 152.32f, 198.95f);
            bezierPath.CubicTo(144.58f, 198.95f, 135.53f, 196.48f, 125.18f, 191.53f);
            bezierPath.CubicTo(113.58f, 185.96f, 105.46f, 187.67f, 100.82f, 196.63f);
            bezierPath.CubicTo(98.18f, 201.74f, 97.95f, 206.88f, 100.12f, 212.06f);
            bezierPath.CubicTo(102.29f, 217.25f, 106.7f, 221.54f, 113.34f, 224.94f);
            bezierPath.CubicTo(119.69f, 228.34f, 127.18f, 230.59f, 135.85f, 231.66f);
            // The lower bar mirrors the upper one, from x 135.85 to 172.97, with a rounded bottom
            // whose extreme is (154.41, 254.86).
            bezierPath.LineTo(135.85f, 235.14f);
            bezierPath.CubicTo(135.85f, 240.71f, 137.39f, 245.39f, 140.49f, 249.18f);
            bezierPath.CubicTo(143.58f, 252.97f, 148.22f, 254.86f, 154.41f, 254.86f);
            bezierPath.CubicTo(160.59f, 254.86f, 165.23f, 252.97f, 168.33f, 249.18f);
            bezierPath.CubicTo(171.42f, 245.39f, 172.97f, 240.71f, 172.97f, 235.14f);
            bezierPath.LineTo(172.97f, 229.58f);
            bezierPath.CubicTo(184.88f, 226.18f, 193.73f, 220.06f, 199.53f, 211.25f);
            bezierPath.CubicTo(205.33f, 202.43f, 208.23f, 193.07f, 208.23f, 183.18f);
            bezierPath.CubicTo(208.23f, 173.43f, 205.88f, 165.05f, 201.16f, 158f);
            bezierPath.CubicTo(196.43f, 150.96f, 190.75f, 145.59f, 184.1f, 141.88f);
            bezierPath.CubicTo(177.46f, 138.17f, 170.81f, 134.89f, 164.15f, 132.02f);
            bezierPath.CubicTo(157.5f, 129.16f, 151.82f, 126.1f, 147.1f, 122.86f);
            bezierPath.CubicTo(142.39f, 119.61f, 140.02f, 115.98f, 140.02f, 111.95f);
            bezierPath.CubicTo(140.02f, 104.99f, 144.9f, 101.51f, 154.64f, 101.51f);
            bezierPath.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Color(innerFillColor);
            // One contour, one DrawPath call; with no inner contours the shape fills fully.
            canvas.DrawPath(bezierPath, paint);

            // Restores the canvas matrix saved at the start.
            canvas.Restore();
        }

        public static void DrawPaymentSettingsCardIcon(Canvas canvas, int fillColor, int innerFillColor)
        {
            // Forwards with a 300 by 300 target at the origin and AspectFit.
            AppStyle.DrawPaymentSettingsCardIcon(canvas, new RectF(0, 0, 300, 300), AppStyle.ResizingBehavior.AspectFit, fillColor, innerFillColor);
        }

        /// <summary>
        /// Fills a circle in fillColor, then a rounded card outline with a band across it and two
        /// small rounded rectangles in innerFillColor, all under one Save/Restore pair.
        /// </summary>
        public static void DrawPaymentSettingsCardIcon(Canvas canvas, RectF targetFrame, AppStyle.ResizingBehavior resizing, int fillColor, int innerFillColor)
        {
            //// General Declarations
            var paint = AppStyle.CacheForPaymentSettingsCardIcon.Paint;


            //// Resize to Target Frame
            canvas.Save();
            var resizedFrame = AppStyle.CacheForPaymentSettingsCardIcon.ResizedFrame;
            AppStyle.ResizingBehaviorApply(resizing, AppStyle.CacheForPaymentSettingsCardIcon.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);


            //// OvalLayer Drawing
            var ovalRect = AppStyle.CacheForPaymentSettingsCardIcon.OvalRect;
            ovalRect.Set(5, 5, 295, 295);
            var ovalPath = AppStyle.CacheForPaymentSettingsCardIcon.OvalPath;
            ovalPath.Reset();
            ovalPath.AddOval(ovalRect, Android.Graphics.Path.Direction.Cw);
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Color(fillColor);
            canvas.DrawPath(ovalPath, paint);


            //// BezierLayer Drawing
            var bezierRect = AppStyle.CacheForPaymentSettingsCardIcon.BezierRect;
            // The card outline spans x 51.4 to 248.6 and y 84.04 to 215.96, a 197.2 by 131.92 area
            // centred on the 300-unit square.
            bezierRect.Set(51.4f, 84.04f, 51.4f + 197.2f, 84.04f + 131.92f);
            var bezierPath = AppStyle.CacheForPaymentSettingsCardIcon.BezierPath;
            bezierPath.Reset();
            // Outer contour: a rectangle with corners of radius about 23, traced left along the
            // top, down the left, right along the bottom and up the right.
            bezierPath.MoveTo(225.03f, 84.04f);
            bezierPath.LineTo(74.97f, 84.04f);
            bezierPath.CubicTo(61.98f, 84.04f, 51.4f, 94.61f, 51.4f, 107.61f);
            bezierPath.LineTo(51.4f, 192.39f);
            bezierPath.CubicTo(51.4f, 205.38f, 61.98f, 215.96f, 74.97f, 215.96f);
            bezierPath.LineTo(225.03f, 215.96f);
            bezierPath.CubicTo(238.02f, 215.96f, 248.6f, 205.38f, 248.6f, 192.39f);
            bezierPath.LineTo(248.6f, 107.61f);
            bezierPath.CubicTo(248.6f, 94.61f, 238.02f, 84.04f, 225.03f, 84.04f);
            bezierPath.Close();
            // Lower inner contour runs the opposite way to the outer one, spanning y 135.57 to
            // 202.91, so it cuts a hole under either fill rule.
            bezierPath.MoveTo(235.56f, 192.39f);
            bezierPath.CubicTo(235.56f, 198.19f, 230.84f, 202.91f, 225.03f, 202.91f);
            bezierPath.LineTo(74.97f, 202.91f);
            bezierPath.CubicTo(69.17f, 202.91f, 64.44f, 198.19f, 64.44f, 192.39f);
            bezierPath.LineTo(64.44f, 135.57f);
            bezierPath.LineTo(235.56f, 135.57f);
            bezierPath.LineTo(235.56f, 192.39f);
            bezierPath.Close();
            // Upper inner contour also runs opposite to the outer contour, spanning y 97.08 to
            // 116.96; the strip left between the two holes, from y 116.96 to 135.57, stays filled
            // as a band about 18.6 units high.
            bezierPath.MoveTo(235.56f, 116.96f);
            bezierPath.LineTo(64.44f, 116.97f);
            bezierPath.LineTo(64.44f, 107.61f);
            bezierPath.CubicTo(64.44f, 101.8f, 69.17f, 97.08f, 74.97f, 97.08f);
            bezierPath.LineTo(225.03f, 97.08f);
            bezierPath.CubicTo(230.84f, 97.08f, 235.56f, 101.8f, 235.56f, 107.61f);
            bezierPath.LineTo(235.56f, 116.96f);
            bezierPath.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Color(innerFillColor);
            // The outer contour minus the two holes leaves a border about 13 units thick plus the
            // band.
            canvas.DrawPath(bezierPath, paint);


            //// RectangleLayer Drawing
            var rectangleRect = AppStyle.CacheForPaymentSettingsCardIcon.RectangleRect;
            // A 40.3 by 11.65 rounded rectangle with 2.4-unit corners, from (78.35, 179.13), drawn
            // inside the lower hole so it shows against the circle.
            rectangleRect.Set(78.35f, 179.13f, 78.35f + 40.3f, 179.13f + 11.65f);
            var rectanglePath = AppStyle.CacheForPaymentSettingsCardIcon.RectanglePath;
            rectanglePath.Reset();
            rectanglePath.AddRoundRect(rectangleRect, 2.4f, 2.4f, Android.Graphics.Path.Direction.Cw);
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Color(innerFillColor);
            canvas.DrawPath(rectanglePath, paint);


            //// Rectangle2Layer Drawing
            var rectangle2Rect = AppStyle.CacheForPaymentSettingsCardIcon.Rectangle2Rect;
            // A 32.85-unit square from (185.28, 157.98) with 11.2-unit corners, also inside the
            // lower hole.
            rectangle2Rect.Set(185.28f, 157.98f, 185.28f + 32.85f, 157.98f + 32.85f);
            var rectangle2Path = AppStyle.CacheForPaymentSettingsCardIcon.Rectangle2Path;
            rectangle2Path.Reset();
            rectangle2Path.AddRoundRect(rectangle2Rect, 11.2f, 11.2f, Android.Graphics.Path.Direction.Cw);
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Color(innerFillColor);
            canvas.DrawPath(rectangle2Path, paint);

            // Restores the canvas matrix saved at the start.
            canvas.Restore();
        }

        public static void DrawPaymentSettingsAccountIcon(Canvas canvas, int fillColor, int innerFillColor)
        {
            // Forwards with a 300 by 300 target at the origin and AspectFit.
            AppStyle.DrawPaymentSettingsAccountIcon(canvas, new RectF(0, 0, 300, 300), AppStyle.ResizingBehavior.AspectFit, fillColor, innerFillColor);
        }

        /// <summary>
        /// Fills a circle in fillColor, then a body shape and an upright oval in innerFillColor
        /// that overlap each other.
        /// </summary>
        public static void DrawPaymentSettingsAccountIcon(Canvas canvas, RectF targetFrame, AppStyle.ResizingBehavior resizing, int fillColor, int innerFillColor)
        {
            //// General Declarations
            var paint = AppStyle.CacheForPaymentSettingsAccountIcon.Paint;


            //// Resize to Target Frame
            canvas.Save();
            var resizedFrame = AppStyle.CacheForPaymentSettingsAccountIcon.ResizedFrame;
            AppStyle.ResizingBehaviorApply(resizing, AppStyle.CacheForPaymentSettingsAccountIcon.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);


            //// OvalLayer Drawing
            var ovalRect = AppStyle.CacheForPaymentSettingsAccountIcon.OvalRect;
            ovalRect.Set(5, 5, 295, 295);
            var ovalPath = AppStyle.CacheForPaymentSettingsAccountIcon.OvalPath;
            ovalPath.Reset();
            ovalPath.AddOval(ovalRect, Android.Graphics.Path.Direction.Cw);
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Color(fillColor);
            canvas.DrawPath(ovalPath, paint);


            //// BezierLayer Drawing
            var bodyRect = AppStyle.CacheForPaymentSettingsAccountIcon.BezierRect;
            // The body fills the lower band from y 173.3 to 242.6 and x 57.2 to 242.8.
            bodyRect.Set(57.2f, 173.3f, 57.2f + 185.6f, 173.3f + 69.3f);
            var bodyPath = AppStyle.CacheForPaymentSettingsAccountIcon.BezierPath;
            bodyPath.Reset();
            // Starts at the upper-right point (195.7, 173.3), dips to (150, 196.2) between the two
            // upper corners, and then sweeps out to the rounded bottom corners at y 242.6.
            bodyPath.MoveTo(195.7f, 173.3f);
            bodyPath.CubicTo(184.1f, 187.4f, 167.9f, 196.2f, 150, 196.2f);
            bodyPath.CubicTo(132.1f, 196.2f, 115.9f, 187.4f, 104.3f, 173.3f);
            bodyPath.CubicTo(77.9f, 175.9f, 57.2f, 198.2f, 57.2f, 225.2f);
            bodyPath.CubicTo(57.2f, 234.8f, 65f, 242.6f, 74.6f, 242.6f);
            bodyPath.LineTo(205.1f, 242.6f);
            bodyPath.LineTo(225.4f, 242.6f);
            bodyPath.CubicTo(235, 242.6f, 242.8f, 234.8f, 242.8f, 225.2f);
            bodyPath.CubicTo(242.8f, 198.2f, 222.1f, 175.9f, 195.7f, 173.3f);
            bodyPath.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Color(innerFillColor);
            // Body is drawn before the oval, so the oval paints over the strip where they overlap.
            canvas.DrawPath(bodyPath, paint);


            //// Oval2Layer Drawing
            var oval2Rect = AppStyle.CacheForPaymentSettingsAccountIcon.Oval2Rect;
            // An upright oval 104.4 wide and 127.2 tall centred at (150, 121); its bottom at y
            // 184.6 goes below the body's top at 173.3. With the same opaque innerFillColor the
            // overlap is invisible, but a translucent color blends twice there and shows darker.
            oval2Rect.Set(97.8f, 57.4f, 97.8f + 104.4f, 57.4f + 127.2f);
            var oval2Path = AppStyle.CacheForPaymentSettingsAccountIcon.Oval2Path;
            oval2Path.Reset();
            oval2Path.AddOval(oval2Rect, Android.Graphics.Path.Direction.Cw);
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Color(innerFillColor);
            canvas.DrawPath(oval2Path, paint);

            // Restores the canvas matrix saved at the start.
            canvas.Restore();
        }

        public static void DrawCartypeSettingsIcon(Canvas canvas, int fillColor, int innerFillColor)
        {
            // Forwards to the five-argument overload with a 300 by 300 frame at the origin and
            // AspectFit, the same defaults as the other short overloads.
            AppStyle.DrawCartypeSettingsIcon(canvas, new RectF(0, 0, 300, 300), AppStyle.ResizingBehavior.AspectFit, fillColor, innerFillColor);
        }
    }
}
