/*
 * Draws four round icons onto an Android Canvas: one named for a privacy policy, a disclaimer,
 * rating the app, and a Facebook share. A fifth method only forwards to a Friends icon drawer.
 * Every full drawer follows the same order. It saves the canvas, lets ResizingBehaviorApply fit
 * the 300-by-300 design space into the caller's frame, then translates and scales. Next it fills a
 * disc with the outer colour, fills the inner shapes with the second colour, and restores the
 * canvas. Paint, Path and RectF objects come from a per-icon Cache class and are reused on every
 * call, so each one is reset before use. The short overloads draw into a fixed 300-unit frame with
 * AspectFit.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;

namespace NordeRo.GlobalBooker.CustomControl
{
    public partial class AppStyle
    {
        /// <summary>
        /// Draws the privacy icon in three filled paths, all from the cached paint. The first is a
        /// disc in fillColor with square and shield-shaped openings cut into it. The second is a
        /// small shield with a crossbar in innerFillColor. The third is a notched page shape in
        /// innerFillColor with the same kinds of openings. Later paths paint over earlier ones, so
        /// the order of the three draw calls decides what ends up on top.
        /// </summary>
        public static void DrawPrivacyPolicyIcon(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int fillColor, int innerFillColor)
        {
            //// Paint Declarations
            var blackColor = CacheForPrivacyPolicyIcon.Paint;

            //// Resize to Target Frame
            canvas.Save();
            // The cached rectangle is an output argument: ResizingBehaviorApply writes the fitted
            // frame into it. Its contents from the previous call are therefore overwritten, not
            // read.
            var resizedFrame = CacheForPrivacyPolicyIcon.ResizedFrame;
            ResizingBehaviorApply(resizing, CacheForPrivacyPolicyIcon.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            // Maps design units to pixels. If the resized frame comes back 48 wide, the factor is
            // 48 / 300 = 0.16. The disc edge at x = 5 then lands 0.8 pixels inside the frame, and
            // the centre at 150 lands at 24.
            canvas.Scale(resizedFrame.Width() / 300f, resizedFrame.Height() / 300f);

            //// Oval Drawing
            var ovalRect = CacheForPrivacyPolicyIcon.BezierRect;
            ovalRect.Set(5, 5, 295, 295);

            var ovalPath = CacheForPrivacyPolicyIcon.BezierPath;
            // The path is cached across calls. Without this reset, every draw would append another
            // copy of the geometry to what the previous call left behind.
            ovalPath.Reset();
            // Traces the disc of radius 145 around (150, 150) with four cubic quarter arcs. Each
            // control point sits 80.04 units from the centre along the tangent, since 150 - 69.96
            // = 80.04. That is about 0.552 of the radius, the usual factor for approximating a
            // circle arc. The order runs top, left, bottom, right.
            ovalPath.MoveTo(150, 5);
            ovalPath.CubicTo(69.96f, 5, 5, 69.96f, 5, 150);
            ovalPath.CubicTo(5, 230.04f, 69.96f, 295, 150, 295);
            ovalPath.CubicTo(230.04f, 295, 295, 230.04f, 295, 150);
            ovalPath.CubicTo(295, 69.96f, 230.04f, 5, 150, 5);
            ovalPath.Close();

            // First of nine small rectangles in a three-by-three grid. Their left edges are at x
            // 59.52, 86.55 and 113.69, and their top edges at y 79.94, 133.3 and 186.42. Each is
            // traced in the opposite turning direction to the circle. Under the path's nonzero
            // winding fill, they are left as openings in the disc rather than filled.
            ovalPath.MoveTo(76.22f, 202.08f);
            ovalPath.LineTo(59.52f, 202.08f);
            ovalPath.LineTo(59.52f, 186.42f);
            ovalPath.LineTo(76.11f, 186.42f);
            ovalPath.LineTo(76.11f, 202.08f);
            ovalPath.LineTo(76.22f, 202.08f);
            ovalPath.Close();

            ovalPath.MoveTo(76.22f, 148.96f);
            ovalPath.LineTo(59.52f, 148.96f);
            ovalPath.LineTo(59.52f, 133.3f);
            ovalPath.LineTo(76.11f, 133.3f);
            ovalPath.LineTo(76.11f, 148.96f);
            ovalPath.LineTo(76.22f, 148.96f);
            ovalPath.Close();

            ovalPath.MoveTo(76.22f, 95.71f);
            ovalPath.LineTo(59.52f, 95.71f);
            ovalPath.LineTo(59.52f, 79.94f);
            ovalPath.LineTo(76.11f, 79.94f);
            ovalPath.LineTo(76.11f, 95.71f);
            ovalPath.LineTo(76.22f, 95.71f);
            ovalPath.Close();

            ovalPath.MoveTo(103.25f, 202.08f);
            ovalPath.LineTo(86.55f, 202.08f);
            ovalPath.LineTo(86.55f, 186.42f);
            ovalPath.LineTo(103.14f, 186.42f);
            ovalPath.LineTo(103.14f, 202.08f);
            ovalPath.LineTo(103.25f, 202.08f);
            ovalPath.Close();

            ovalPath.MoveTo(103.25f, 148.96f);
            ovalPath.LineTo(86.55f, 148.96f);
            ovalPath.LineTo(86.55f, 133.3f);
            ovalPath.LineTo(103.14f, 133.3f);
            ovalPath.LineTo(103.14f, 148.96f);
            ovalPath.LineTo(103.25f, 148.96f);
            ovalPath.Close();

            ovalPath.MoveTo(103.25f, 95.71f);
            ovalPath.LineTo(86.55f, 95.71f);
            ovalPath.LineTo(86.55f, 79.94f);
            ovalPath.LineTo(103.14f, 79.94f);
            ovalPath.LineTo(103.14f, 95.71f);
            ovalPath.LineTo(103.25f, 95.71f);
            ovalPath.Close();

            ovalPath.MoveTo(130.28f, 202.08f);
            ovalPath.LineTo(113.69f, 202.08f);
            ovalPath.LineTo(113.69f, 186.42f);
            ovalPath.LineTo(130.28f, 186.42f);
            ovalPath.LineTo(130.28f, 202.08f);
            ovalPath.Close();

            ovalPath.MoveTo(130.28f, 148.96f);
            ovalPath.LineTo(113.69f, 148.96f);
            ovalPath.LineTo(113.69f, 133.3f);
            ovalPath.LineTo(130.28f, 133.3f);
            ovalPath.LineTo(130.28f, 148.96f);
            ovalPath.Close();

            ovalPath.MoveTo(130.28f, 95.71f);
            ovalPath.LineTo(113.69f, 95.71f);
            ovalPath.LineTo(113.69f, 79.94f);
            ovalPath.LineTo(130.28f, 79.94f);
            ovalPath.LineTo(130.28f, 95.71f);
            ovalPath.Close();

            // Shield outline with a point at the top (196.17, 102.9) and the bottom (196.17,
            // 227.02). It runs right, bottom, left, top, which is again opposite to the circle, so
            // it is cut out of the disc as well.
            ovalPath.MoveTo(249.06f, 155.8f);
            ovalPath.CubicTo(248.37f, 166.01f, 245, 208.7f, 196.17f, 227.02f);
            ovalPath.LineTo(196.17f, 227.02f);
            ovalPath.CubicTo(147.33f, 208.7f, 143.97f, 165.89f, 143.27f, 155.8f);
            ovalPath.CubicTo(142.58f, 145.71f, 142.34f, 126.8f, 142.34f, 126.8f);
            ovalPath.LineTo(196.17f, 102.9f);
            ovalPath.LineTo(196.17f, 102.9f);
            ovalPath.LineTo(249.99f, 126.8f);
            ovalPath.CubicTo(249.99f, 126.8f, 249.76f, 145.71f, 249.06f, 155.8f);
            ovalPath.Close();

            // Reset clears the colour, style and flags left by the previous use of this shared
            // paint. The next three lines then set exactly what this fill needs.
            blackColor.Reset();
            blackColor.Flags = PaintFlags.AntiAlias;
            blackColor.SetStyle(Paint.Style.Fill);
            // The int is read as a packed ARGB value, so its high byte is alpha. A colour with
            // alpha 0 draws nothing visible.
            blackColor.Color = new Color(fillColor);
            canvas.DrawPath(ovalPath, blackColor);

            //// Bezier 2 Drawing
            var bezier2Rect = CacheForPrivacyPolicyIcon.Bezier3Rect;
            // Bounds of the inner shield, 151.5 to 240.48 across and 113.64 to 216.13 down. It
            // lies wholly inside the shield opening cut into the disc above.
            bezier2Rect.Set(151.5f, 113.64f, 240.48f, 216.13f);

            var bezier2Path = CacheForPrivacyPolicyIcon.Bezier3Path;
            bezier2Path.Reset();
            // Inner shield traced top, left, bottom, right.
            bezier2Path.MoveTo(195.99f, 113.64f);
            bezier2Path.LineTo(151.5f, 133.37f);
            bezier2Path.CubicTo(151.5f, 133.37f, 151.73f, 148.95f, 152.31f, 157.26f);
            bezier2Path.CubicTo(152.89f, 165.69f, 155.66f, 200.89f, 195.99f, 216.13f);
            bezier2Path.LineTo(195.99f, 216.13f);
            bezier2Path.CubicTo(236.32f, 201.01f, 239.09f, 165.69f, 239.67f, 157.26f);
            bezier2Path.CubicTo(240.25f, 148.84f, 240.48f, 133.37f, 240.48f, 133.37f);
            bezier2Path.LineTo(195.99f, 113.64f);
            bezier2Path.LineTo(195.99f, 113.64f);
            bezier2Path.Close();

            // Thin horizontal bar from y 156.11 to 160.03, spanning the shield's width. It is
            // traced opposite to the shield, so under the winding fill it shows as a gap crossing
            // the shield instead of a filled stripe.
            bezier2Path.MoveTo(233.08f, 158.53f);
            bezier2Path.CubicTo(233.08f, 158.99f, 232.97f, 159.46f, 232.97f, 160.03f);
            bezier2Path.LineTo(159.01f, 160.03f);
            bezier2Path.CubicTo(159.01f, 159.46f, 158.9f, 158.99f, 158.9f, 158.53f);
            bezier2Path.CubicTo(158.9f, 157.73f, 158.78f, 156.92f, 158.78f, 156.11f);
            bezier2Path.LineTo(233.2f, 156.11f);
            bezier2Path.CubicTo(233.2f, 156.92f, 233.2f, 157.84f, 233.08f, 158.53f);
            bezier2Path.Close();

            blackColor.Reset();
            blackColor.Flags = PaintFlags.AntiAlias;
            blackColor.SetStyle(Paint.Style.Fill);
            // Same colour as the page shape drawn next, so the inner shield and the page read as
            // one colour.
            blackColor.Color = new Color(innerFillColor);
            canvas.DrawPath(bezier2Path, blackColor);

            //// Bezier 3 Drawing
            var bezier3Rect = CacheForPrivacyPolicyIcon.Bezier4Rect;
            // Bounds of the page shape: x 46 to 254, y 67.7 to 232.4. This covers most of the
            // disc.
            bezier3Rect.Set(46, 67.7f, 254, 232.4f);

            var bezier3Path = CacheForPrivacyPolicyIcon.Bezier4Path;
            bezier3Path.Reset();
            // Outer page outline. The left edge has two notches, at y 108.56 to 120.68 and 161.53
            // to 173.65, which step in to x 64.37. On the right, the outline ends in a shield-like
            // curve that reaches down to (195.53, 232.4).
            bezier3Path.MoveTo(210.2f, 104.06f);
            bezier3Path.LineTo(210.2f, 67.7f);
            bezier3Path.LineTo(46, 67.7f);
            bezier3Path.LineTo(46, 108.56f);
            bezier3Path.LineTo(64.37f, 108.56f);
            bezier3Path.LineTo(64.37f, 120.68f);
            bezier3Path.LineTo(46, 120.68f);
            bezier3Path.LineTo(46, 161.53f);
            bezier3Path.LineTo(64.37f, 161.53f);
            bezier3Path.LineTo(64.37f, 173.65f);
            bezier3Path.LineTo(46, 173.65f);
            bezier3Path.LineTo(46, 214.51f);
            bezier3Path.LineTo(165.48f, 214.51f);
            bezier3Path.LineTo(165.48f, 214.51f);
            bezier3Path.CubicTo(173.11f, 221.44f, 182.93f, 227.67f, 195.53f, 232.4f);
            bezier3Path.LineTo(195.53f, 232.4f);
            bezier3Path.CubicTo(248.45f, 212.43f, 252.15f, 166.15f, 252.96f, 155.07f);
            bezier3Path.CubicTo(253.77f, 144.11f, 254, 123.68f, 254, 123.68f);
            bezier3Path.LineTo(210.2f, 104.06f);
            bezier3Path.Close();

            // Bar opening lined up with the upper notch. It runs from x 72.12 to a slanted end at
            // 170.8 / 143.3 and is traced opposite to the outline, so it stays unfilled.
            bezier3Path.MoveTo(72.12f, 120.68f);
            bezier3Path.LineTo(72.12f, 108.56f);
            bezier3Path.LineTo(170.8f, 108.56f);
            bezier3Path.LineTo(143.3f, 120.68f);
            bezier3Path.LineTo(72.12f, 120.68f);
            bezier3Path.Close();

            // These rectangles sit almost on top of the square openings in the disc. Because they
            // are openings here too, the background shows through at those spots rather than
            // either fill colour.
            bezier3Path.MoveTo(130.36f, 133.26f);
            bezier3Path.LineTo(130.36f, 148.84f);
            bezier3Path.LineTo(113.83f, 148.84f);
            bezier3Path.LineTo(113.83f, 133.26f);
            bezier3Path.LineTo(130.36f, 133.26f);
            bezier3Path.Close();

            bezier3Path.MoveTo(103.43f, 133.26f);
            bezier3Path.LineTo(103.43f, 148.84f);
            bezier3Path.LineTo(86.79f, 148.84f);
            bezier3Path.LineTo(86.79f, 133.26f);
            bezier3Path.LineTo(103.43f, 133.26f);
            bezier3Path.Close();

            bezier3Path.MoveTo(113.83f, 80.28f);
            bezier3Path.LineTo(130.36f, 80.28f);
            bezier3Path.LineTo(130.36f, 95.86f);
            bezier3Path.LineTo(113.83f, 95.86f);
            bezier3Path.LineTo(113.83f, 80.28f);
            bezier3Path.Close();

            bezier3Path.MoveTo(86.79f, 80.28f);
            bezier3Path.LineTo(103.32f, 80.28f);
            bezier3Path.LineTo(103.32f, 95.86f);
            bezier3Path.LineTo(86.79f, 95.86f);
            bezier3Path.LineTo(86.79f, 80.28f);
            bezier3Path.Close();

            bezier3Path.MoveTo(59.87f, 95.98f);
            bezier3Path.LineTo(59.87f, 80.28f);
            bezier3Path.LineTo(76.39f, 80.28f);
            bezier3Path.LineTo(76.39f, 95.86f);
            bezier3Path.LineTo(59.87f, 95.86f);
            bezier3Path.LineTo(59.87f, 95.98f);
            bezier3Path.Close();

            bezier3Path.MoveTo(59.87f, 148.95f);
            bezier3Path.LineTo(59.87f, 133.37f);
            bezier3Path.LineTo(76.39f, 133.37f);
            bezier3Path.LineTo(76.39f, 148.95f);
            bezier3Path.LineTo(59.87f, 148.95f);
            bezier3Path.Close();

            bezier3Path.MoveTo(76.51f, 201.81f);
            bezier3Path.LineTo(59.87f, 201.81f);
            bezier3Path.LineTo(59.87f, 186.23f);
            bezier3Path.LineTo(76.39f, 186.23f);
            bezier3Path.LineTo(76.39f, 201.81f);
            bezier3Path.LineTo(76.51f, 201.81f);
            bezier3Path.Close();

            bezier3Path.MoveTo(103.43f, 201.81f);
            bezier3Path.LineTo(86.79f, 201.81f);
            bezier3Path.LineTo(86.79f, 186.23f);
            bezier3Path.LineTo(103.32f, 186.23f);
            bezier3Path.LineTo(103.32f, 201.81f);
            bezier3Path.LineTo(103.43f, 201.81f);
            bezier3Path.Close();

            bezier3Path.MoveTo(130.36f, 201.81f);
            bezier3Path.LineTo(113.83f, 201.81f);
            bezier3Path.LineTo(113.83f, 186.23f);
            bezier3Path.LineTo(130.36f, 186.23f);
            bezier3Path.LineTo(130.36f, 201.81f);
            bezier3Path.Close();

            // Lower bar opening, lined up with the lower notch. Its right end curves from (138.68,
            // 161.53) to (140.99, 173.65) to follow the shield's edge.
            bezier3Path.MoveTo(72.12f, 173.65f);
            bezier3Path.LineTo(72.12f, 161.53f);
            bezier3Path.LineTo(138.68f, 161.53f);
            bezier3Path.LineTo(138.68f, 161.53f);
            bezier3Path.CubicTo(139.14f, 164.88f, 139.83f, 169.04f, 140.99f, 173.65f);
            bezier3Path.LineTo(72.12f, 173.65f);
            bezier3Path.Close();

            // Shield opening, nearly the same as the one in the disc (y 103.13 to 226.63). The
            // inner shield drawn earlier lies inside it, so this fill does not cover that shield.
            bezier3Path.MoveTo(248.68f, 155.76f);
            bezier3Path.CubicTo(247.99f, 165.92f, 244.64f, 208.39f, 195.99f, 226.63f);
            bezier3Path.LineTo(195.99f, 226.63f);
            bezier3Path.CubicTo(147.34f, 208.39f, 143.99f, 165.8f, 143.3f, 155.76f);
            bezier3Path.CubicTo(142.6f, 145.72f, 142.37f, 126.91f, 142.37f, 126.91f);
            bezier3Path.LineTo(195.99f, 103.13f);
            bezier3Path.LineTo(195.99f, 103.13f);
            bezier3Path.LineTo(249.61f, 126.91f);
            bezier3Path.CubicTo(249.61f, 126.91f, 249.38f, 145.72f, 248.68f, 155.76f);
            bezier3Path.Close();

            blackColor.Reset();
            blackColor.Flags = PaintFlags.AntiAlias;
            blackColor.SetStyle(Paint.Style.Fill);
            blackColor.Color = new Color(innerFillColor);
            canvas.DrawPath(bezier3Path, blackColor);

            // Undoes the translate and scale done after Save. Without it, the caller's later
            // drawing on this canvas would stay scaled into the icon's space.
            canvas.Restore();
        }

        /// <summary>
        /// Convenience overload. It draws into a 300-by-300 frame at the origin with AspectFit, so
        /// the icon's size depends on how the canvas is already scaled.
        /// </summary>
        public static void DrawDisclaimerIcon(Canvas canvas, int fillColor, int innerFillColor)
        {
            DrawDisclaimerIcon(canvas, new RectF(0.0f, 0.0f, 300.0f, 300.0f), AppStyle.ResizingBehavior.AspectFit, fillColor, innerFillColor);
        }

        /// <summary>
        /// Draws a filled disc in fillColor, then an information-style glyph in innerFillColor. The
        /// glyph is a curved stem plus a round dot above it.
        /// </summary>
        public static void DrawDisclaimerIcon(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int fillColor, int innerFillColor)
        {
            // Paint Declarations
            var whiteColor = CacheForDisclaimerIcon.Paint;

            // Resize to Target Frame
            canvas.Save();
            var resizedFrame = CacheForDisclaimerIcon.ResizedFrame;
            ResizingBehaviorApply(resizing, CacheForDisclaimerIcon.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300.0f, resizedFrame.Height() / 300.0f);


            // Oval Drawing
            var ovalRect = CacheForDisclaimerIcon.OvalRect;
            ovalRect.Set(5, 5, 295, 295);

            var ovalPath = CacheForDisclaimerIcon.OvalPath;
            ovalPath.Reset();
            // Unlike the privacy icon, this disc comes from AddOval on the 5-to-295 rectangle. The
            // rectangle set just above is therefore what defines the circle.
            ovalPath.AddOval(ovalRect, Path.Direction.Cw);

            whiteColor.Reset();
            whiteColor.Flags = PaintFlags.AntiAlias;
            whiteColor.SetStyle(Paint.Style.Fill);
            whiteColor.Color = new Color(fillColor);
            canvas.DrawPath(ovalPath, whiteColor);


            // Bezier Drawing
            var bezierRect = CacheForDisclaimerIcon.BezierRect;
            bezierRect.Set(112.46f, 73.79f, 183.14f, 226.21f);

            var bezierPath = CacheForDisclaimerIcon.BezierPath;
            bezierPath.Reset();
            // Stem of the glyph, from about y 123.35 down to 226.21. Its flared foot and slanted
            // top are built from cubic segments joined by short straight runs.
            bezierPath.MoveTo(162.45f, 224.14f);
            bezierPath.CubicTo(166.12f, 222.86f, 170.96f, 221.04f, 177.25f, 218.57f);
            bezierPath.CubicTo(178.15f, 218.21f, 178.83f, 217.43f, 179.06f, 216.49f);
            bezierPath.LineTo(181.11f, 208.13f);
            bezierPath.CubicTo(181.39f, 207, 181, 205.83f, 180.1f, 205.1f);
            bezierPath.CubicTo(179.21f, 204.37f, 177.98f, 204.22f, 176.94f, 204.72f);
            bezierPath.CubicTo(176.32f, 205.01f, 175.02f, 205.51f, 172.28f, 206.26f);
            bezierPath.CubicTo(170.22f, 206.83f, 168.37f, 207.12f, 166.79f, 207.12f);
            bezierPath.CubicTo(162.54f, 207.12f, 160.9f, 206.32f, 160.29f, 205.82f);
            bezierPath.CubicTo(159.47f, 205.17f, 159, 203.34f, 159, 200.81f);
            bezierPath.CubicTo(159, 199.59f, 159.23f, 197.64f, 159.7f, 195.01f);
            bezierPath.CubicTo(160.17f, 192.31f, 160.72f, 189.9f, 161.31f, 187.86f);
            bezierPath.LineTo(168.93f, 160.86f);
            bezierPath.CubicTo(169.73f, 158.2f, 170.3f, 155.24f, 170.6f, 152.09f);
            bezierPath.CubicTo(170.88f, 148.99f, 171.02f, 146.87f, 171.02f, 145.59f);
            bezierPath.CubicTo(171.02f, 139.01f, 168.66f, 133.59f, 164.02f, 129.46f);
            bezierPath.CubicTo(159.47f, 125.41f, 153.04f, 123.35f, 144.95f, 123.35f);
            bezierPath.CubicTo(140.59f, 123.35f, 135.89f, 124.13f, 131.01f, 125.67f);
            bezierPath.CubicTo(126.38f, 127.15f, 121.45f, 128.95f, 116.37f, 131.01f);
            bezierPath.CubicTo(115.49f, 131.37f, 114.83f, 132.14f, 114.6f, 133.06f);
            bezierPath.LineTo(112.54f, 141.43f);
            bezierPath.CubicTo(112.29f, 142.51f, 112.64f, 143.63f, 113.46f, 144.37f);
            bezierPath.CubicTo(114.3f, 145.1f, 115.46f, 145.33f, 116.49f, 144.94f);
            bezierPath.CubicTo(117.94f, 144.4f, 119.65f, 143.84f, 121.66f, 143.24f);
            bezierPath.CubicTo(123.46f, 142.7f, 125.23f, 142.43f, 126.92f, 142.43f);
            bezierPath.CubicTo(131.43f, 142.43f, 132.76f, 143.36f, 133.05f, 143.64f);
            bezierPath.CubicTo(133.83f, 144.4f, 134.27f, 146.25f, 134.27f, 148.75f);
            bezierPath.CubicTo(134.27f, 150.44f, 134.06f, 152.39f, 133.64f, 154.52f);
            bezierPath.CubicTo(133.19f, 156.74f, 132.62f, 159.16f, 131.96f, 161.69f);
            bezierPath.LineTo(124.26f, 188.95f);
            bezierPath.CubicTo(123.55f, 191.91f, 123.03f, 194.59f, 122.73f, 196.91f);
            bezierPath.CubicTo(122.39f, 199.28f, 122.22f, 201.64f, 122.22f, 203.97f);
            bezierPath.CubicTo(122.22f, 210.41f, 124.64f, 215.82f, 129.42f, 220.02f);
            bezierPath.CubicTo(134.08f, 224.12f, 140.58f, 226.21f, 148.74f, 226.21f);
            bezierPath.CubicTo(153.86f, 226.21f, 158.48f, 225.5f, 162.45f, 224.14f);
            bezierPath.Close();


            // Dot of the glyph, centred near (161.94, 93.84) with a radius of about 20. Its lowest
            // point, at 113.89, stays clear of the stem's top at 123.35, so the two subpaths never
            // overlap.
            bezierPath.MoveTo(176.85f, 108.11f);
            bezierPath.CubicTo(181.03f, 104.23f, 183.14f, 99.45f, 183.14f, 93.89f);
            bezierPath.CubicTo(183.14f, 88.35f, 181.03f, 83.54f, 176.85f, 79.62f);
            bezierPath.CubicTo(172.72f, 75.75f, 167.71f, 73.79f, 161.94f, 73.79f);
            bezierPath.CubicTo(156.16f, 73.79f, 151.13f, 75.75f, 146.97f, 79.61f);
            bezierPath.CubicTo(142.77f, 83.53f, 140.64f, 88.33f, 140.64f, 93.89f);
            bezierPath.CubicTo(140.64f, 99.45f, 142.77f, 104.24f, 146.98f, 108.12f);
            bezierPath.CubicTo(151.14f, 111.95f, 156.16f, 113.89f, 161.94f, 113.89f);
            bezierPath.CubicTo(167.71f, 113.89f, 172.72f, 111.95f, 176.85f, 108.11f);
            bezierPath.Close();

            whiteColor.Reset();
            whiteColor.Flags = PaintFlags.AntiAlias;
            whiteColor.SetStyle(Paint.Style.Fill);
            whiteColor.Color = new Color(innerFillColor);
            // Restore directly follows the last fill, so the canvas state is back to the caller's
            // before returning.
            canvas.DrawPath(bezierPath, whiteColor);
            canvas.Restore();
        }

        /// <summary>
        /// Same default-frame forwarding as the disclaimer overload, for the rating icon.
        /// </summary>
        public static void DrawRateAppIcon(Canvas canvas, int fillColor, int innerFillColor)
        {
            DrawRateAppIcon(canvas, new RectF(0.0f, 0.0f, 300.0f, 300.0f), AppStyle.ResizingBehavior.AspectFit, fillColor, innerFillColor);
        }

        /// <summary>
        /// Draws a disc in fillColor, then a single path in innerFillColor. The path holds a solid
        /// centre star and two star outlines on either side, each as a separate closed subpath.
        /// </summary>
        public static void DrawRateAppIcon(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int fillColor, int innerFillColor)
        {
            // Paint Declarations
            var whiteColor = CacheForRateAppIcon.Paint;

            // Resize to Target Frame
            canvas.Save();
            var resizedFrame = CacheForRateAppIcon.ResizedFrame;
            ResizingBehaviorApply(resizing, CacheForRateAppIcon.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300.0f, resizedFrame.Height() / 300.0f);


            // Oval Drawing
            var ovalRect = CacheForRateAppIcon.OvalRect;
            ovalRect.Set(5, 5, 295, 295);

            var ovalPath = CacheForRateAppIcon.OvalPath;
            ovalPath.Reset();
            ovalPath.AddOval(ovalRect, Path.Direction.Cw);

            whiteColor.Reset();
            whiteColor.Flags = PaintFlags.AntiAlias;
            whiteColor.SetStyle(Paint.Style.Fill);
            whiteColor.Color = new Color(fillColor);
            canvas.DrawPath(ovalPath, whiteColor);


            // Bezier Drawing
            var bezierRect = CacheForRateAppIcon.BezierRect;
            bezierRect.Set(45.61f, 101.4f, 254.39f, 198.54f);

            var bezierPath = CacheForRateAppIcon.BezierPath;
            bezierPath.Reset();
            // Centre five-pointed star. Its top point is at (150, 104.3), and its lower points are
            // at y about 198, with rounded tips made by short cubics.
            bezierPath.MoveTo(147.68f, 105.69f);
            bezierPath.CubicTo(148.14f, 104.76f, 148.96f, 104.3f, 150, 104.3f);
            bezierPath.CubicTo(151.04f, 104.3f, 151.86f, 104.88f, 152.32f, 105.69f);
            bezierPath.LineTo(165.66f, 132.72f);
            bezierPath.CubicTo(166.01f, 133.53f, 166.7f, 133.99f, 167.52f, 134.11f);
            bezierPath.LineTo(197.33f, 138.4f);
            bezierPath.CubicTo(198.26f, 138.52f, 199.07f, 139.21f, 199.42f, 140.14f);
            bezierPath.CubicTo(199.76f, 141.07f, 199.42f, 142.11f, 198.72f, 142.69f);
            bezierPath.LineTo(177.14f, 163.69f);
            bezierPath.CubicTo(176.56f, 164.27f, 176.22f, 165.08f, 176.45f, 165.89f);
            bezierPath.LineTo(181.55f, 195.59f);
            bezierPath.CubicTo(181.67f, 196.52f, 181.32f, 197.44f, 180.51f, 198.02f);
            bezierPath.CubicTo(179.7f, 198.6f, 178.65f, 198.6f, 177.84f, 198.26f);
            bezierPath.LineTo(150, 183.64f);
            bezierPath.LineTo(122.16f, 198.26f);
            bezierPath.CubicTo(121.35f, 198.72f, 120.3f, 198.6f, 119.49f, 198.02f);
            bezierPath.CubicTo(118.68f, 197.44f, 118.33f, 196.52f, 118.45f, 195.59f);
            bezierPath.LineTo(123.55f, 165.89f);
            bezierPath.CubicTo(123.67f, 165.08f, 123.44f, 164.27f, 122.86f, 163.69f);
            bezierPath.LineTo(101.28f, 142.69f);
            bezierPath.CubicTo(100.58f, 142, 100.35f, 140.95f, 100.58f, 140.14f);
            bezierPath.CubicTo(100.93f, 139.21f, 101.63f, 138.52f, 102.67f, 138.4f);
            bezierPath.LineTo(132.48f, 134.11f);
            bezierPath.CubicTo(133.3f, 133.99f, 133.99f, 133.53f, 134.34f, 132.72f);
            bezierPath.LineTo(147.68f, 105.69f);
            bezierPath.Close();


            // Right-hand star outline around x 212.64. It is a hooked band with gaps near the
            // inner edge, which keeps clear of the centre star.
            bezierPath.MoveTo(238.28f, 179.93f);
            bezierPath.CubicTo(240.48f, 178.42f, 241.52f, 175.75f, 241.06f, 173.2f);
            bezierPath.LineTo(237.58f, 152.9f);
            bezierPath.LineTo(252.31f, 138.52f);
            bezierPath.CubicTo(254.17f, 136.66f, 254.86f, 133.99f, 254.05f, 131.44f);
            bezierPath.CubicTo(253.24f, 128.89f, 251.04f, 127.15f, 248.48f, 126.68f);
            bezierPath.LineTo(228.07f, 123.67f);
            bezierPath.LineTo(218.9f, 105.22f);
            bezierPath.CubicTo(217.74f, 102.9f, 215.31f, 101.4f, 212.64f, 101.4f);
            bezierPath.CubicTo(209.97f, 101.4f, 207.65f, 102.9f, 206.38f, 105.22f);
            bezierPath.LineTo(198.6f, 121.12f);
            bezierPath.CubicTo(197.44f, 123.44f, 198.37f, 126.1f, 200.69f, 127.26f);
            bezierPath.LineTo(201.5f, 127.73f);
            bezierPath.CubicTo(203.82f, 128.89f, 206.49f, 127.96f, 207.65f, 125.64f);
            bezierPath.LineTo(212.64f, 115.55f);
            bezierPath.LineTo(219.6f, 129.7f);
            bezierPath.CubicTo(220.64f, 131.79f, 222.62f, 133.18f, 224.82f, 133.53f);
            bezierPath.LineTo(240.48f, 135.85f);
            bezierPath.LineTo(229.11f, 146.87f);
            bezierPath.CubicTo(227.49f, 148.49f, 226.79f, 150.7f, 227.14f, 153.02f);
            bezierPath.LineTo(229.81f, 168.56f);
            bezierPath.LineTo(212.64f, 159.51f);
            bezierPath.LineTo(193.73f, 169.49f);
            bezierPath.CubicTo(191.53f, 170.65f, 190.6f, 173.43f, 191.76f, 175.75f);
            bezierPath.LineTo(192.22f, 176.56f);
            bezierPath.CubicTo(192.8f, 177.61f, 193.73f, 178.42f, 194.89f, 178.77f);
            bezierPath.CubicTo(196.05f, 179.12f, 197.33f, 179f, 198.37f, 178.42f);
            bezierPath.LineTo(212.52f, 171f);
            bezierPath.LineTo(230.74f, 180.62f);
            bezierPath.CubicTo(231.78f, 181.2f, 232.82f, 181.44f, 233.98f, 181.44f);
            bezierPath.CubicTo(235.61f, 181.2f, 237.12f, 180.86f, 238.28f, 179.93f);
            bezierPath.Close();


            // Left-hand outline, roughly a mirror of the right one about x = 150. Its peak is at x
            // 87.24, against 212.64 on the right, which is 62.76 and 62.64 units from the centre.
            bezierPath.MoveTo(69.03f, 180.51f);
            bezierPath.LineTo(87.24f, 170.88f);
            bezierPath.LineTo(101.4f, 178.3f);
            bezierPath.CubicTo(102.44f, 178.88f, 103.72f, 179f, 104.88f, 178.65f);
            bezierPath.CubicTo(106.04f, 178.3f, 106.96f, 177.49f, 107.54f, 176.45f);
            bezierPath.LineTo(108.01f, 175.64f);
            bezierPath.CubicTo(109.17f, 173.43f, 108.36f, 170.65f, 106.04f, 169.37f);
            bezierPath.LineTo(87.13f, 159.4f);
            bezierPath.LineTo(70.08f, 168.56f);
            bezierPath.LineTo(72.74f, 153.02f);
            bezierPath.CubicTo(73.09f, 150.81f, 72.4f, 148.49f, 70.77f, 146.87f);
            bezierPath.LineTo(59.4f, 135.85f);
            bezierPath.LineTo(75.06f, 133.53f);
            bezierPath.CubicTo(77.27f, 133.18f, 79.24f, 131.79f, 80.28f, 129.7f);
            bezierPath.LineTo(87.24f, 115.55f);
            bezierPath.LineTo(92.23f, 125.64f);
            bezierPath.CubicTo(92.81f, 126.68f, 93.74f, 127.61f, 94.9f, 127.96f);
            bezierPath.CubicTo(96.06f, 128.31f, 97.34f, 128.31f, 98.38f, 127.73f);
            bezierPath.LineTo(99.19f, 127.26f);
            bezierPath.CubicTo(101.51f, 126.1f, 102.44f, 123.44f, 101.28f, 121.12f);
            bezierPath.LineTo(93.51f, 105.22f);
            bezierPath.CubicTo(92.35f, 102.9f, 89.91f, 101.4f, 87.24f, 101.4f);
            bezierPath.CubicTo(84.58f, 101.4f, 82.26f, 102.9f, 81.1f, 105.22f);
            bezierPath.LineTo(71.93f, 123.67f);
            bezierPath.LineTo(51.52f, 126.68f);
            bezierPath.CubicTo(48.85f, 127.03f, 46.76f, 128.89f, 45.95f, 131.44f);
            bezierPath.CubicTo(45.14f, 133.99f, 45.83f, 136.66f, 47.69f, 138.52f);
            bezierPath.LineTo(62.42f, 152.9f);
            bezierPath.LineTo(58.94f, 173.2f);
            bezierPath.CubicTo(58.48f, 175.87f, 59.52f, 178.42f, 61.72f, 179.93f);
            bezierPath.CubicTo(63f, 180.86f, 64.39f, 181.2f, 65.78f, 181.2f);
            bezierPath.CubicTo(66.83f, 181.2f, 67.99f, 180.97f, 69.03f, 180.51f);
            bezierPath.Close();

            whiteColor.Reset();
            whiteColor.Flags = PaintFlags.AntiAlias;
            whiteColor.SetStyle(Paint.Style.Fill);
            whiteColor.Color = new Color(innerFillColor);
            canvas.DrawPath(bezierPath, whiteColor);
            canvas.Restore();
        }

        /// <summary>
        /// Default-frame overload for the share icon. It passes both colours through unchanged.
        /// </summary>
        public static void DrawFacebookShare(Canvas canvas, int facebookOuterFillColor, int shareInnerFillColor)
        {
            DrawFacebookShare(canvas, new RectF(0.0f, 0.0f, 300.0f, 300.0f), AppStyle.ResizingBehavior.AspectFit, facebookOuterFillColor, shareInnerFillColor);
        }

        /// <summary>
        /// Draws a disc in the first colour, then a letter-f shape in the second. The disc is built
        /// the same way as in the disclaimer and rating icons.
        /// </summary>
        public static void DrawFacebookShare(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int facebookOuterFillColor, int shareInnerFillColor)
        {
            // Paint Declarations
            var whiteColor = CacheForFacebookShare.Paint;


            // Resize to Target Frame
            canvas.Save();
            var resizedFrame = CacheForFacebookShare.ResizedFrame;
            ResizingBehaviorApply(resizing, CacheForFacebookShare.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300.0f, resizedFrame.Height() / 300.0f);

            // Oval Drawing
            var ovalRect = CacheForFacebookShare.OvalRect;
            ovalRect.Set(5, 5, 295, 295);

            var ovalPath = CacheForFacebookShare.OvalPath;
            ovalPath.Reset();
            ovalPath.AddOval(ovalRect, Path.Direction.Cw);
            whiteColor.Reset();
            whiteColor.Flags = PaintFlags.AntiAlias;
            whiteColor.SetStyle(Paint.Style.Fill);
            whiteColor.Color = new Color(facebookOuterFillColor);
            canvas.DrawPath(ovalPath, whiteColor);


            // Bezier Drawing
            var bezierRect = CacheForFacebookShare.BezierRect;
            bezierRect.Set(92.95f, 45.23f, 206.21f, 254.77f);

            var bezierPath = CacheForFacebookShare.BezierPath;
            bezierPath.Reset();
            // The letter outline starts at the bottom of its stem (y 254.77). It reaches past the
            // disc's interior near the bottom edge, and its crossbar runs from x 92.95 to 206.21
            // between y 116.02 and 158.49.
            bezierPath.MoveTo(124.1f, 254.77f);
            bezierPath.LineTo(124.1f, 158.49f);
            bezierPath.LineTo(92.95f, 158.49f);
            bezierPath.LineTo(92.95f, 116.02f);
            bezierPath.LineTo(124.1f, 116.02f);
            bezierPath.LineTo(124.1f, 99.47f);
            bezierPath.CubicTo(124.1f, 70.94f, 145.53f, 45.23f, 171.88f, 45.23f);
            bezierPath.LineTo(206.21f, 45.23f);
            bezierPath.LineTo(206.21f, 87.7f);
            bezierPath.LineTo(171.88f, 87.7f);
            bezierPath.CubicTo(168.12f, 87.7f, 163.74f, 92.27f, 163.74f, 99.1f);
            bezierPath.LineTo(163.74f, 116.02f);
            bezierPath.LineTo(206.21f, 116.02f);
            bezierPath.LineTo(206.21f, 158.49f);
            bezierPath.LineTo(163.74f, 158.49f);
            // The contour is not closed explicitly. A fill still treats it as closed, adding the
            // straight bottom edge from (163.74, 254.77) back to (124.1, 254.77).
            bezierPath.LineTo(163.74f, 254.77f);
            whiteColor.Reset();
            whiteColor.Flags = PaintFlags.AntiAlias;
            whiteColor.SetStyle(Paint.Style.Fill);
            whiteColor.Color = new Color(shareInnerFillColor);
            canvas.DrawPath(bezierPath, whiteColor);
            canvas.Restore();
        }

        /// <summary>
        /// Forwards to the frame-taking Friends drawer with the default 300-unit frame and
        /// AspectFit. Unlike the overloads above, it takes only a single fill colour.
        /// </summary>
        public static void DrawFriends(Canvas canvas, int fillColor)
        {
            DrawFriends(canvas, new RectF(0.0f, 0.0f, 300.0f, 300.0f), AppStyle.ResizingBehavior.AspectFit, fillColor);
        }
    }
}
