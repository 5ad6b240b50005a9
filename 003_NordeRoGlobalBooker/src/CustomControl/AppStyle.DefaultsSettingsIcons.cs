/*
 * Draws circular settings icons as vector paths onto an Android Canvas, and renders two other
 * shapes into new bitmaps. Each full draw method takes reusable Paint, Path and RectF objects from
 * a per-icon cache. It fits the cache's original frame into the caller's target frame with
 * ResizingBehaviorApply, then translates and scales the canvas so hard-coded coordinates in a 300
 * by 300 design space land inside the resized frame. Every icon is painted in two passes with the
 * same Paint: a filled circle in fillColor, then the glyph in innerFillColor. The short overloads
 * supply a 300 by 300 frame at the origin with AspectFit.
 */
using System;
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Widget;
namespace NordeRo.GlobalBooker.CustomControl {
    public partial class AppStyle {
        /// <summary>
        /// Draws the car glyph over a filled circle, scaled into targetFrame according to resizing.
        /// The Paint, frames and paths come from CacheForCartypeSettingsIcon, so each call
        /// overwrites their previous contents instead of allocating new objects.
        /// </summary>
        public static void DrawCartypeSettingsIcon(Canvas canvas, RectF targetFrame, AppStyle.ResizingBehavior resizing, int fillColor, int innerFillColor){
            Paint paint = AppStyle.CacheForCartypeSettingsIcon.Paint;
            // Saving the canvas here pairs with Restore at the end, so the translate and scale
            // below do not leak into whatever the caller draws next.
            canvas.Save();
            RectF resizedFrame = AppStyle.CacheForCartypeSettingsIcon.ResizedFrame;
            // The fourth argument is written to, not read: after this call resizedFrame holds
            // where the icon's original frame ends up inside targetFrame under the chosen resizing
            // behaviour.
            AppStyle.ResizingBehaviorApply(resizing, AppStyle.CacheForCartypeSettingsIcon.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            // Maps the 300-unit design space onto the resized frame. For example, a 150 by 150
            // resized frame at (20, 40) gives a scale of 0.5, so the circle's 5 to 295 span lands
            // at 22.5 to 167.5 horizontally and 42.5 to 187.5 vertically.
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);
            RectF ovalRect = AppStyle.CacheForCartypeSettingsIcon.OvalRect;
            // Insetting the circle by 5 units on each side gives a 290-unit diameter centred at
            // 150, leaving a margin inside the design square.
            ovalRect.Set(5f, 5f, 295f, 295f);
            Path ovalPath = AppStyle.CacheForCartypeSettingsIcon.OvalPath;
            // The cached path still holds the previous call's geometry, so it must be emptied
            // before the oval is added or shapes would accumulate.
            ovalPath.Reset();
            ovalPath.AddOval(ovalRect, Path.Direction.Cw);
            // Reset clears whatever the previous pass or call left on the shared Paint, which is
            // why anti-aliasing, fill style and colour are all set again afterwards.
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Color(fillColor);
            canvas.DrawPath(ovalPath, paint);
            RectF bezierRect = AppStyle.CacheForCartypeSettingsIcon.BezierRect;
            bezierRect.Set(34f, 84.459999f, 266f, 215.550003f);
            Path bezierPath = AppStyle.CacheForCartypeSettingsIcon.BezierPath;
            bezierPath.Reset();
            // Outer car body outline. It runs leftward along the roof and rightward along the
            // bottom, and the flat runs at y 191.57 stop at each wheel arch.
            bezierPath.MoveTo(255.899994f, 137.039993f);
            bezierPath.CubicTo(251.009995f, 132.220001f, 239.820007f, 129.619995f, 224.539993f, 126.489998f);
            bezierPath.CubicTo(221.99000199999998f, 125.949997f, 219f, 125.349998f, 217.020004f, 124.879997f);
            bezierPath.CubicTo(215.49000199999998f, 121.370003f, 212.78000600000002f, 114.389999f, 210.839996f, 109.44f);
            bezierPath.CubicTo(204.41999799999998f, 92.949997f, 203.37f, 90.629997f, 201.539993f, 88.790001f);
            bezierPath.CubicTo(199.21f, 86.470001f, 197.679993f, 84.940002f, 153.929993f, 84.510002f);
            bezierPath.CubicTo(109.699997f, 84.099998f, 107.49f, 86.260002f, 104.949997f, 88.800003f);
            bezierPath.CubicTo(102.519997f, 91.209999f, 99.83000199999999f, 96.370003f, 92.419998f, 111.699997f);
            bezierPath.CubicTo(90.19000199999999f, 116.279999f, 87.290001f, 122.290001f, 85.769997f, 125.019997f);
            bezierPath.CubicTo(83.68f, 125.690002f, 79.830002f, 126.68f, 76.610001f, 127.519997f);
            bezierPath.CubicTo(52.56f, 133.75f, 41.200001f, 137.789993f, 37.43f, 145.270004f);
            bezierPath.CubicTo(32.599998f, 154.880005f, 34.099998f, 177.630005f, 34.68f, 184.38f);
            bezierPath.CubicTo(35.029999f, 188.45f, 38.439999f, 191.570007f, 42.529999f, 191.570007f);
            bezierPath.LineTo(78.489998f, 191.570007f);
            bezierPath.CubicTo(78.849998f, 204.860001f, 89.739998f, 215.550003f, 103.1f, 215.550003f);
            bezierPath.CubicTo(116.459999f, 215.550003f, 127.360001f, 204.860001f, 127.720001f, 191.570007f);
            bezierPath.LineTo(178.070007f, 191.570007f);
            bezierPath.CubicTo(178.429993f, 204.860001f, 189.320007f, 215.550003f, 202.690002f, 215.550003f);
            bezierPath.CubicTo(216.050003f, 215.550003f, 226.940002f, 204.860001f, 227.300003f, 191.570007f);
            bezierPath.LineTo(258.130005f, 191.570007f);
            bezierPath.CubicTo(260.29f, 191.570007f, 262.369995f, 190.679993f, 263.850006f, 189.100006f);
            bezierPath.CubicTo(265.339996f, 187.539993f, 266.119995f, 185.419998f, 265.99f, 183.25999999999996f);
            bezierPath.CubicTo(264.970001f, 165.73f, 262.390015f, 143.48f, 255.899994f, 137.039993f);
            bezierPath.Close();
            // First wheel, a circle of radius about 14.4 centred near (103.1, 190.2). It winds
            // opposite to the body outline, so it is cut out of the filled body.
            bezierPath.MoveTo(103.1f, 204.580002f);
            bezierPath.CubicTo(95.18f, 204.580002f, 88.739998f, 198.130005f, 88.739998f, 190.210007f);
            bezierPath.CubicTo(88.739998f, 182.29f, 95.18f, 175.850006f, 103.1f, 175.850006f);
            bezierPath.CubicTo(111.019997f, 175.850006f, 117.459999f, 182.29f, 117.459999f, 190.210007f);
            bezierPath.CubicTo(117.459999f, 198.130005f, 111.019997f, 204.580002f, 103.1f, 204.580002f);
            bezierPath.Close();
            // Second wheel, the same size as the first and centred near (202.35, 190.2), also
            // wound opposite to the body so it shows as a hole.
            bezierPath.MoveTo(202.350006f, 204.580002f);
            bezierPath.CubicTo(194.43f, 204.580002f, 187.990005f, 198.130005f, 187.990005f, 190.210007f);
            bezierPath.CubicTo(187.990005f, 182.29f, 194.43f, 175.850006f, 202.350006f, 175.850006f);
            bezierPath.CubicTo(210.259995f, 175.850006f, 216.710007f, 182.29f, 216.710007f, 190.210007f);
            bezierPath.CubicTo(216.710007f, 198.130005f, 210.259995f, 204.580002f, 202.350006f, 204.580002f);
            bezierPath.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Color(innerFillColor);
            canvas.DrawPath(bezierPath, paint);
            // Undoes the translate and scale applied after Save, restoring the caller's canvas
            // matrix.
            canvas.Restore();
        }

        /// <summary>
        /// Convenience overload that draws the tip icon at its 300 by 300 design size at the canvas
        /// origin, using AspectFit.
        /// </summary>
        public static void DrawTipSettingsIcon(Canvas canvas, int fillColor, int innerFillColor) {
            DrawTipSettingsIcon(canvas, new RectF(0f, 0f, 300f, 300f), AppStyle.ResizingBehavior.AspectFit, fillColor, innerFillColor);
        }

        /// <summary>
        /// Draws the tip glyph over a filled circle using CacheForTipSettingsIcon. It follows the
        /// same save, resize, scale, circle-then-glyph and restore sequence as the car icon.
        /// </summary>
        public static void DrawTipSettingsIcon(Canvas canvas, RectF targetFrame, AppStyle.ResizingBehavior resizing, int fillColor, int innerFillColor){
            Paint paint = AppStyle.CacheForTipSettingsIcon.Paint;
            canvas.Save();
            RectF resizedFrame = AppStyle.CacheForTipSettingsIcon.ResizedFrame;
            AppStyle.ResizingBehaviorApply(resizing, AppStyle.CacheForTipSettingsIcon.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);
            RectF ovalRect = AppStyle.CacheForTipSettingsIcon.OvalRect;
            ovalRect.Set(5f, 5f, 295f, 295f);
            Path ovalPath = AppStyle.CacheForTipSettingsIcon.OvalPath;
            ovalPath.Reset();
            ovalPath.AddOval(ovalRect, Path.Direction.Cw);
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Color(fillColor);
            canvas.DrawPath(ovalPath, paint);
            RectF bezierRect = AppStyle.CacheForTipSettingsIcon.BezierRect;
            bezierRect.Set(34.339999f, 77.949997f, 265.660004f, 222.050003f);
            Path bezierPath = AppStyle.CacheForTipSettingsIcon.BezierPath;
            bezierPath.Reset();
            // First closed subpath: a curved shape on the right side, spanning roughly x 188 to
            // 266 and y 142 to 222.
            bezierPath.MoveTo(188.160004f, 192.899994f);
            bezierPath.CubicTo(193.600006f, 192.899994f, 198.820007f, 193.229996f, 203.979996f, 192.820007f);
            bezierPath.CubicTo(211.58f, 192.190002f, 218.73f, 190.07f, 224.619995f, 184.770004f);
            bezierPath.CubicTo(234.199997f, 176.160004f, 235.039993f, 153.479996f, 216.979996f, 146.25f);
            bezierPath.CubicTo(216.039993f, 145.869995f, 215.080002f, 145.5f, 213.929993f, 145.059998f);
            bezierPath.CubicTo(224.440002f, 140.559998f, 241.800003f, 142.410004f, 253.770004f, 154f);
            bezierPath.CubicTo(265.720001f, 165.57f, 269.119995f, 184.25f, 261.880005f, 199.419998f);
            bezierPath.CubicTo(254.410004f, 215.039993f, 238.270004f, 223.570007f, 222.690002f, 221.830002f);
            bezierPath.CubicTo(205.45000100000002f, 219.910004f, 190.990005f, 207.759995f, 188.160004f, 192.899994f);
            bezierPath.Close();
            // Second closed subpath: the large central shape, spanning from about x 70.5 to 227.4
            // horizontally.
            bezierPath.MoveTo(153.059998f, 149.940002f);
            bezierPath.LineTo(155.460007f, 149.940002f);
            bezierPath.CubicTo(168.649994f, 149.949997f, 181.839996f, 149.759995f, 195.029999f, 150.059998f);
            bezierPath.CubicTo(200.089996f, 150.160004f, 205.229996f, 150.990005f, 210.149994f, 152.229996f);
            bezierPath.CubicTo(217.880005f, 154.190002f, 222.130005f, 159.949997f, 222.350006f, 167.630005f);
            bezierPath.CubicTo(222.56f, 175.06f, 218.460007f, 180.970001f, 210.949997f, 183.449997f);
            bezierPath.CubicTo(207.770004f, 184.5f, 204.369995f, 185.369995f, 201.050003f, 185.460007f);
            bezierPath.CubicTo(189.080002f, 185.82f, 177.100006f, 185.919998f, 165.130005f, 185.880005f);
            bezierPath.CubicTo(159.619995f, 185.860001f, 154.350006f, 186.559998f, 149.190002f, 188.470001f);
            bezierPath.CubicTo(139.029999f, 192.210007f, 128.59f, 194.009995f, 117.730003f, 192.729996f);
            bezierPath.CubicTo(102.95f, 191.009995f, 88.959999f, 187.080002f, 76.769997f, 178.130005f);
            bezierPath.CubicTo(76.220001f, 177.740005f, 75.739998f, 177.259995f, 75.220001f, 176.830002f);
            bezierPath.CubicTo(71.940002f, 174.169998f, 70.419998f, 171.070007f, 70.489998f, 166.539993f);
            bezierPath.CubicTo(70.779999f, 147.850006f, 70.610001f, 129.169998f, 70.610001f, 110.480003f);
            bezierPath.LineTo(70.610001f, 107.51f);
            bezierPath.CubicTo(72.519997f, 107.360001f, 74.370003f, 107.169998f, 76.199997f, 107.07f);
            bezierPath.CubicTo(88.760002f, 106.4f, 100.68f, 103.080002f, 112.089996f, 98.010002f);
            bezierPath.CubicTo(128.34f, 90.779999f, 145.009995f, 84.82f, 161.990005f, 79.540001f);
            bezierPath.CubicTo(171.539993f, 76.57f, 180.110001f, 77.690002f, 188.039993f, 83.489998f);
            bezierPath.CubicTo(190.550003f, 85.330002f, 192.65f, 87.809998f, 194.720001f, 90.190002f);
            bezierPath.CubicTo(205.809998f, 102.940002f, 215.990005f, 116.38f, 225.460007f, 130.369995f);
            bezierPath.CubicTo(226.119995f, 131.369995f, 226.699997f, 132.440002f, 227.440002f, 133.669998f);
            bezierPath.CubicTo(224.690002f, 133.889999f, 222.119995f, 134.020004f, 219.570007f, 134.320007f);
            bezierPath.CubicTo(212.490005f, 135.15f, 206.020004f, 137.660004f, 200.020004f, 141.460007f);
            bezierPath.CubicTo(197.429993f, 143.110001f, 194.75f, 143.070007f, 192.169998f, 141.589996f);
            bezierPath.CubicTo(185.649994f, 137.809998f, 179.979996f, 133.009995f, 175.309998f, 127.089996f);
            bezierPath.CubicTo(173.990005f, 125.410004f, 172.979996f, 123.480003f, 171.660004f, 121.379997f);
            bezierPath.CubicTo(168.789993f, 133.100006f, 163.0f, 142.729996f, 152.869995f, 149.419998f);
            bezierPath.CubicTo(152.940002f, 149.589996f, 153.009995f, 149.77f, 153.059998f, 149.940002f);
            bezierPath.Close();
            // Third closed subpath: a narrow upright bar with rounded corners, running from x
            // 34.34 to about 63.2 and from y 99.25 to 186. It sits to the left of the central
            // shape.
            bezierPath.MoveTo(34.339999f, 104.169998f);
            bezierPath.CubicTo(35.779999f, 100.419998f, 38.560001f, 99.089996f, 42.490002f, 99.25f);
            bezierPath.CubicTo(47.07f, 99.449997f, 51.68f, 99.27f, 56.27f, 99.309998f);
            bezierPath.CubicTo(60.77f, 99.33f, 63.169998f, 101.660004f, 63.169998f, 106.110001f);
            bezierPath.CubicTo(63.200001f, 130.440002f, 63.200001f, 154.779999f, 63.169998f, 179.119995f);
            bezierPath.CubicTo(63.169998f, 183.570007f, 60.77f, 185.899994f, 56.27f, 185.919998f);
            bezierPath.CubicTo(51.68f, 185.949997f, 47.07f, 185.789993f, 42.490002f, 185.970001f);
            bezierPath.CubicTo(38.560001f, 186.149994f, 35.790001f, 184.809998f, 34.34f, 181.050003f);
            bezierPath.LineTo(34.34f, 104.169998f);
            bezierPath.Close();
            // All three subpaths belong to one Path, so this single DrawPath call fills them
            // together in innerFillColor.
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Color(innerFillColor);
            canvas.DrawPath(bezierPath, paint);
            canvas.Restore();
        }

        /// <summary>
        /// Convenience overload that draws the driver icon at the 300 by 300 design size with
        /// AspectFit.
        /// </summary>
        public static void DrawDriverSettingIcon(Canvas canvas, int fillColor, int innerFillColor){
            DrawDriverSettingIcon(canvas, new RectF(0.0f, 0.0f, 300f, 300f), ResizingBehavior.AspectFit, fillColor, innerFillColor);
        }

        /// <summary>
        /// Draws the driver glyph over a filled circle using CacheForDriverSettingIcon, with the
        /// same save, resize, scale and restore sequence as the other icons.
        /// </summary>
        public static void DrawDriverSettingIcon(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int fillColor, int innerFillColor){
            Paint paint = AppStyle.CacheForDriverSettingIcon.Paint;
            canvas.Save();
            RectF resizedFrame = AppStyle.CacheForDriverSettingIcon.ResizedFrame;
            AppStyle.ResizingBehaviorApply(resizing, AppStyle.CacheForDriverSettingIcon.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);
            RectF ovalRect = AppStyle.CacheForDriverSettingIcon.OvalRect;
            ovalRect.Set(5f, 5f, 295f, 295f);
            Path ovalPath = AppStyle.CacheForDriverSettingIcon.OvalPath;
            ovalPath.Reset();
            ovalPath.AddOval(ovalRect, Path.Direction.Cw);
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Color(fillColor);
            canvas.DrawPath(ovalPath, paint);
            RectF bezierRect = AppStyle.CacheForDriverSettingIcon.BezierRect;
            bezierRect.Set(45.799999f, 45.799999f, 254.199997f, 254.199997f);
            Path bezierPath = AppStyle.CacheForDriverSettingIcon.BezierPath;
            bezierPath.Reset();
            // Outer circle of radius 104.2 around the centre (150, 150).
            bezierPath.MoveTo(150f, 45.799999f);
            bezierPath.CubicTo(92.400002f, 45.799999f, 45.799999f, 92.400002f, 45.799999f, 150f);
            bezierPath.CubicTo(45.799999f, 207.600006f, 92.400002f, 254.199997f, 150f, 254.199997f);
            bezierPath.CubicTo(207.600006f, 254.199997f, 254.199997f, 207.600006f, 254.199997f, 150f);
            bezierPath.CubicTo(254.199997f, 92.400002f, 207.600006f, 45.799999f, 150f, 45.799999f);
            bezierPath.Close();
            // Inner circle of radius 85.2, wound opposite to the outer one. Under either fill rule
            // its interior is left out, so the two subpaths form a ring 19 units wide.
            bezierPath.MoveTo(150f, 235.199997f);
            bezierPath.CubicTo(102.900002f, 235.199997f, 64.800003f, 197.100006f, 64.800003f, 150f);
            bezierPath.CubicTo(64.800003f, 102.900002f, 102.900002f, 64.800003f, 150f, 64.800003f);
            bezierPath.CubicTo(197.100006f, 64.800003f, 235.199997f, 102.900002f, 235.199997f, 150f);
            bezierPath.CubicTo(235.199997f, 197.100006f, 197.100006f, 235.199997f, 150f, 235.199997f);
            bezierPath.Close();
            // Shape inside the ring, spanning x 82 to about 218 and y 124 to 216, with curved
            // notches above x 102 and x 197.
            bezierPath.MoveTo(217.800003f, 145.300003f);
            bezierPath.CubicTo(198.5f, 131.699997f, 175.100006f, 123.900002f, 149.699997f, 124.099998f);
            bezierPath.CubicTo(124.300003f, 124.300003f, 101.099998f, 132.699997f, 82f, 146.5f);
            bezierPath.CubicTo(81.699997f, 155.100006f, 83f, 163.800003f, 86f, 171.899994f);
            bezierPath.CubicTo(91.099998f, 169.300003f, 96.599998f, 168f, 102.699997f, 167.899994f);
            bezierPath.CubicTo(124.099998f, 167.699997f, 141.800003f, 184.899994f, 142f, 206.399994f);
            bezierPath.CubicTo(142f, 209.699997f, 141.600006f, 212.899994f, 141f, 216f);
            bezierPath.CubicTo(147.399994f, 216.899994f, 153.800003f, 216.899994f, 160.300003f, 216f);
            bezierPath.CubicTo(159.300003f, 212.899994f, 158.800003f, 209.699997f, 158.800003f, 206.300003f);
            bezierPath.CubicTo(158.600006f, 184.899994f, 176f, 167.300003f, 197.399994f, 167.199997f);
            bezierPath.CubicTo(203.399994f, 167.199997f, 209.100006f, 168.399994f, 214f, 170.800003f);
            bezierPath.CubicTo(216.699997f, 163.600006f, 217.899994f, 155.899994f, 217.899994f, 148.199997f);
            bezierPath.CubicTo(217.899994f, 147.199997f, 217.899994f, 146.300003f, 217.800003f, 145.300003f);
            bezierPath.Close();
            // Centre circle of radius about 16.2 near (149.8, 149.9). It winds opposite to the
            // shape around it, so it appears as a hole in that shape.
            bezierPath.MoveTo(149.800003f, 166.100006f);
            bezierPath.CubicTo(140.899994f, 166.100006f, 133.600006f, 158.899994f, 133.600006f, 149.899994f);
            bezierPath.CubicTo(133.600006f, 141.0f, 140.800003f, 133.699997f, 149.800003f, 133.699997f);
            bezierPath.CubicTo(158.699997f, 133.699997f, 166.0f, 140.899994f, 166.0f, 149.899994f);
            bezierPath.CubicTo(166.0f, 158.899994f, 158.800003f, 166.100006f, 149.800003f, 166.100006f);
            bezierPath.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Color(innerFillColor);
            canvas.DrawPath(bezierPath, paint);
            canvas.Restore();
        }

        /// <summary>
        /// Allocates a bitmap and draws the circle view into it with AspectFit; the caller owns the
        /// returned bitmap. Width and height come from targetFrame's Right and Bottom, truncated to
        /// int, so a frame offset from the origin still fits. For example, RectF(10, 10, 50.9,
        /// 50.9) gives a 50 by 50 bitmap. A frame whose Right or Bottom truncates to zero or below
        /// makes Bitmap.CreateBitmap throw.
        /// </summary>
        public static Bitmap ImageOfCircleView(RectF targetFrame, int fillColor){
            // Argb8888 keeps an alpha channel, so areas the drawing does not cover stay
            // transparent.
            Bitmap bitmap = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            AppStyle.DrawCircleView(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor);
            return bitmap;
        }

        /// <summary>
        /// Same allocation as ImageOfCircleView, but draws the top view into the bitmap. Size again
        /// comes from the truncated Right and Bottom of targetFrame, and a new bitmap is created on
        /// every call.
        /// </summary>
        public static Bitmap ImageOfTopView(RectF targetFrame, int fillColor){
            Bitmap bitmap = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            AppStyle.DrawTopView(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor);
            return bitmap;
        }

        /// <summary>
        /// Convenience overload that draws the search icon at the 300 by 300 design size with
        /// AspectFit.
        /// </summary>
        public static void DrawSearchIcon(Canvas canvas, int fillColor, int innerFillColor){
            DrawSearchIcon(canvas, new RectF(0.0f, 0.0f, 300f, 300f), ResizingBehavior.AspectFit, fillColor, innerFillColor);
        }

        /// <summary>
        /// Draws the search glyph over a filled circle using CacheForSearchIcon, with the same
        /// save, resize, scale, two-pass fill and restore sequence as the other icons.
        /// </summary>
        public static void DrawSearchIcon(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int fillColor, int innerFillColor){
            Paint paint = AppStyle.CacheForSearchIcon.Paint;
            canvas.Save();
            RectF resizedFrame = AppStyle.CacheForSearchIcon.ResizedFrame;
            AppStyle.ResizingBehaviorApply(resizing, AppStyle.CacheForSearchIcon.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);
            RectF ovalRect = AppStyle.CacheForSearchIcon.OvalRect;
            ovalRect.Set(5f, 5f, 295f, 295f);
            Path ovalPath = AppStyle.CacheForSearchIcon.OvalPath;
            ovalPath.Reset();
            ovalPath.AddOval(ovalRect, Path.Direction.Cw);
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Color(fillColor);
            canvas.DrawPath(ovalPath, paint);
            RectF bezierRect = AppStyle.CacheForSearchIcon.BezierRect;
            bezierRect.Set(72.860001f, 76.57f, 227.889999f, 229.580002f);
            Path bezierPath = AppStyle.CacheForSearchIcon.BezierPath;
            bezierPath.Reset();
            // Outer outline that combines the handle and the lens rim. It starts at the handle's
            // lower right and runs along the handle to the lens at (185.03, 178.07). It then goes
            // round the lens, centred near (135.6, 139.3) with radius about 62.8, and back down
            // the handle.
            bezierPath.MoveTo(225.979996f, 218.559998f);
            bezierPath.LineTo(185.029999f, 178.070007f);
            bezierPath.CubicTo(193.380005f, 167.399994f, 198.369995f, 153.940002f, 198.369995f, 139.330002f);
            bezierPath.CubicTo(198.369995f, 104.760002f, 170.179993f, 76.57f, 135.619995f, 76.57f);
            bezierPath.CubicTo(101.050003f, 76.57f, 72.860001f, 104.760002f, 72.860001f, 139.330002f);
            bezierPath.CubicTo(72.860001f, 174.009995f, 101.050003f, 202.080002f, 135.619995f, 202.080002f);
            bezierPath.CubicTo(151.039993f, 202.080002f, 165.080002f, 196.520004f, 175.979996f, 187.350006f);
            // Rounded tip of the handle near (221, 229), closed back to the starting point.
            bezierPath.LineTo(216.820007f, 227.720001f);
            bezierPath.CubicTo(218.089996f, 229.0f, 219.720001f, 229.580002f, 221.339996f, 229.580002f);
            bezierPath.CubicTo(222.960007f, 229.580002f, 224.699997f, 228.880005f, 225.979996f, 227.600006f);
            bezierPath.CubicTo(228.529999f, 225.169998f, 228.529999f, 221.110001f, 225.979996f, 218.559998f);
            bezierPath.Close();
            // Lens opening, a circle of radius about 49.9 around the same centre. It winds
            // opposite to the outer outline, leaving a hollow lens with a rim about 12.9 units
            // thick.
            bezierPath.MoveTo(135.619995f, 189.210007f);
            bezierPath.CubicTo(108.120003f, 189.210007f, 85.739998f, 166.820007f, 85.739998f, 139.330002f);
            bezierPath.CubicTo(85.739998f, 111.839996f, 108.120003f, 89.449997f, 135.619995f, 89.449997f);
            bezierPath.CubicTo(163.110001f, 89.449997f, 185.5f, 111.839996f, 185.5f, 139.330002f);
            bezierPath.CubicTo(185.5f, 166.820007f, 163.110001f, 189.210007f, 135.619995f, 189.210007f);
            bezierPath.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Color(innerFillColor);
            canvas.DrawPath(bezierPath, paint);
            canvas.Restore();
        }

        /// <summary>
        /// Convenience overload that draws the ride pay carousel at the 300 by 300 design size with
        /// AspectFit, taking a single fill colour.
        /// </summary>
        public static void DrawRidePayCarousel(Canvas canvas, int fillColor) {
            DrawRidePayCarousel(canvas, new RectF(0f, 0f, 300f, 300f), ResizingBehavior.AspectFit, fillColor);
        }
    }
}
