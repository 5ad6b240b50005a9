/*
 * Draws a set of fixed vector icons onto an Android Canvas, each designed in a 300 by 300 unit
 * space and scaled into a frame the caller supplies. Every full drawing method follows the same
 * sequence: take its icon's cached Paint, Rect and Path objects, save the canvas, let
 * ResizingBehaviorApply compute a resized frame from the icon's original frame and the target,
 * translate and scale by that frame over 300, rebuild each path from hard-coded coordinates, fill
 * it, and restore the canvas. The location icons fill a background circle with fillColor and draw
 * their inner shapes with innerFillColor, while the camera and card icons use a single fillColor.
 * Each short overload passes a 300 by 300 frame at the origin with AspectFit to the longer
 * overload of the same name. Because the cached Paint and Path objects are reused on every call,
 * each one is reset before it is set up again.
 */
using System;

using Android.Graphics;

namespace NordeRo.GlobalBooker.CustomControl
{
    public partial class AppStyle
    {

        //// MARK: - Drawing Methods

        public static void DrawWorkLocation(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int fillColor, int innerFillColor)
        {
            // The Paint comes from the work-location cache instead of being allocated. One Paint
            // object therefore serves every shape in this method and every call to it, which is
            // why each shape below resets it before setting its own flags, style and colour.
            Paint paint = AppStyle.CacheForWorkLocation.Paint;

            // Save pairs with the Restore at the end, so the Translate and Scale below apply only
            // to this icon and the caller's canvas matrix is unchanged after the method returns.
            canvas.Save();

            RectF resizedFrame = CacheForWorkLocation.ResizedFrame;
            // ResizingBehaviorApply gets the icon's OriginalFrame as the source and the cached
            // ResizedFrame as its last argument. The frame is read back straight after, so the
            // translation and scale depend on what that call writes into it.
            ResizingBehaviorApply(resizing, CacheForWorkLocation.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            // All coordinates below are in a 300 unit square, and dividing the resized frame's
            // size by 300 maps them onto it. For example, a resized frame 600 wide and 450 high
            // scales x by 2 and y by 1.5, so the circle's right edge at 295 lands 590 units right
            // of the frame's left.
            canvas.Scale(resizedFrame.Width() / 300, resizedFrame.Height() / 300);

            //// Bezier Drawing
            RectF bezierRect = CacheForWorkLocation.BezierRect;
            bezierRect.Set(5, 5, 295, 295);
            Path bezierPath = CacheForWorkLocation.BezierPath;
            // The cached path still holds the contours from the previous call. Without Reset it
            // would grow on every draw, and earlier outlines would be filled again along with the
            // new ones.
            bezierPath.Reset();
            // The four cubics trace a circle of radius 145 centred at (150, 150), starting at its
            // rightmost point and passing through the bottom, left and top. Each control point
            // sits 80.08 from its endpoint along the tangent, which is 145 times about 0.5523, the
            // usual factor for approximating a quarter circle with one cubic Bézier.
            bezierPath.MoveTo(295, 150);
            bezierPath.CubicTo(295, 230.08f, 230.08f, 295, 150, 295);
            bezierPath.CubicTo(69.92f, 295, 5, 230.08f, 5, 150);
            bezierPath.CubicTo(5, 69.92f, 69.92f, 5, 150, 5);
            bezierPath.CubicTo(230.08f, 5, 295, 69.92f, 295, 150);
            bezierPath.Close();
            // Reset returns the shared Paint to its defaults, whatever the previous shape or call
            // left on it. Anti-aliasing, fill style and colour are then set again for this shape.
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            // The int colour is cast to ColorWrapper and then to Android's Color. Only this circle
            // uses fillColor; the four later shapes in this icon all use innerFillColor and are
            // drawn on top of it.
            paint.Color = (Color)(ColorWrapper)fillColor;
            canvas.DrawPath(bezierPath, paint);

            //// Bezier 2 Drawing
            RectF bezier2Rect = CacheForWorkLocation.Bezier2Rect;
            // The bounds are given as origin plus size: 53.33 + 109.44 = 162.77 and 174.44 + 19.15
            // = 193.59, the largest x and y the path below reaches.
            bezier2Rect.Set(53.33f, 174.44f, 53.33f + 109.44f, 174.44f + 19.15f);
            Path bezier2Path = CacheForWorkLocation.Bezier2Path;
            bezier2Path.Reset();
            // The outline is a bar 19.15 high whose left end is rounded by two cubics around
            // (62.91, 184.02) and whose right end at x 162.77 is square.
            bezier2Path.MoveTo(53.33f, 184.02f);
            bezier2Path.CubicTo(53.33f, 189.3f, 57.62f, 193.59f, 62.91f, 193.59f);
            bezier2Path.LineTo(162.77f, 193.59f);
            bezier2Path.LineTo(162.77f, 174.44f);
            bezier2Path.LineTo(62.91f, 174.44f);
            bezier2Path.CubicTo(57.62f, 174.44f, 53.33f, 178.73f, 53.33f, 184.02f);
            bezier2Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)innerFillColor;
            canvas.DrawPath(bezier2Path, paint);

            //// Bezier 3 Drawing
            RectF bezier3Rect = CacheForWorkLocation.Bezier3Rect;
            // 54.53 + 140.16 = 194.69 and 71.22 + 97.08 = 168.3, the outer right and bottom edges
            // of the path below.
            bezier3Rect.Set(54.53f, 71.22f, 54.53f + 140.16f, 71.22f + 97.08f);
            Path bezier3Path = CacheForWorkLocation.Bezier3Path;
            bezier3Path.Reset();
            // A single contour first runs along an inner rectangle (x 67.31 to 181.99, y 83.99 to
            // 155.53) and then along an outer rounded rectangle (x 54.53 to 194.69, y 71.22 to
            // 168.3). The filled area is therefore the band between the two rather than a solid
            // block. Near the bottom-right corner, the curves ending at (194.69, 123.52) and
            // (174.81, 155.53) join the two edges instead of closing that corner.
            bezier3Path.MoveTo(67.31f, 155.53f);
            bezier3Path.LineTo(67.31f, 83.99f);
            bezier3Path.LineTo(181.91f, 83.99f);
            bezier3Path.LineTo(181.99f, 136.88f);
            bezier3Path.LineTo(181.99f, 136.84f);
            bezier3Path.LineTo(181.99f, 136.84f);
            bezier3Path.LineTo(181.99f, 136.83f);
            bezier3Path.CubicTo(181.99f, 136.83f, 184.4f, 126.88f, 194.69f, 123.52f);
            bezier3Path.LineTo(194.69f, 83.37f);
            bezier3Path.CubicTo(194.69f, 76.67f, 189.24f, 71.22f, 182.55f, 71.22f);
            bezier3Path.LineTo(66.68f, 71.22f);
            bezier3Path.CubicTo(59.99f, 71.22f, 54.53f, 76.67f, 54.53f, 83.37f);
            bezier3Path.LineTo(54.53f, 156.15f);
            bezier3Path.CubicTo(54.53f, 162.85f, 59.99f, 168.3f, 66.68f, 168.3f);
            bezier3Path.LineTo(162.77f, 168.3f);
            bezier3Path.LineTo(162.77f, 167.32f);
            bezier3Path.CubicTo(162.77f, 163.77f, 164.81f, 158.67f, 174.81f, 155.53f);
            bezier3Path.LineTo(67.31f, 155.53f);
            bezier3Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)innerFillColor;
            canvas.DrawPath(bezier3Path, paint);

            //// Bezier 4 Drawing
            RectF bezier4Rect = CacheForWorkLocation.Bezier4Rect;
            // Two contours share this path. The first, starting at (228.92, 200.07), is a small
            // D-shaped piece between x 228.87 and 236.77 and y 184.37 and 200.07. The second is a
            // larger outline whose body ends in the arc at y 228.78 and whose right side loops out
            // to x 246.67. Where they overlap, the path's fill type, which Reset leaves as it was,
            // decides whether the first contour shows as a hole.
            bezier4Rect.Set(169.26f, 160.84f, 169.26f + 77.41f, 160.84f + 67.94f);
            Path bezier4Path = CacheForWorkLocation.Bezier4Path;
            bezier4Path.Reset();
            bezier4Path.MoveTo(228.92f, 200.07f);
            bezier4Path.CubicTo(228.9f, 200.07f, 228.88f, 200.06f, 228.87f, 200.06f);
            bezier4Path.CubicTo(228.87f, 199.69f, 228.92f, 199.32f, 228.92f, 198.94f);
            bezier4Path.LineTo(228.92f, 184.37f);
            bezier4Path.CubicTo(233.25f, 184.37f, 236.77f, 187.89f, 236.77f, 192.22f);
            bezier4Path.CubicTo(236.77f, 196.54f, 233.25f, 200.07f, 228.92f, 200.07f);
            bezier4Path.Close();
            bezier4Path.MoveTo(228.92f, 174.47f);
            bezier4Path.LineTo(228.92f, 169.11f);
            bezier4Path.LineTo(228.89f, 169.11f);
            // From here to the point at (197.49, 165.79), the cubics run around (199.08, 171.74),
            // about 21 units to each side and 6 units below. This forms the top edge of the larger
            // outline.
            bezier4Path.CubicTo(228.68f, 165.23f, 219.26f, 161.99f, 206.57f, 161.06f);
            bezier4Path.CubicTo(206.53f, 163.58f, 205.57f, 165.28f, 205.16f, 166.02f);
            bezier4Path.CubicTo(213.82f, 166.76f, 220.13f, 169.04f, 220.13f, 171.74f);
            bezier4Path.CubicTo(220.13f, 175.04f, 210.71f, 177.71f, 199.08f, 177.71f);
            bezier4Path.CubicTo(187.47f, 177.71f, 178.05f, 175.04f, 178.05f, 171.74f);
            bezier4Path.CubicTo(178.05f, 168.6f, 186.62f, 166.02f, 197.49f, 165.79f);
            bezier4Path.CubicTo(197.51f, 165.74f, 197.61f, 162.4f, 195.48f, 160.84f);
            bezier4Path.CubicTo(180.87f, 161.35f, 169.51f, 164.84f, 169.28f, 169.11f);
            bezier4Path.LineTo(169.26f, 169.11f);
            bezier4Path.LineTo(169.26f, 198.94f);
            bezier4Path.CubicTo(169.26f, 215.42f, 182.61f, 228.78f, 199.08f, 228.78f);
            bezier4Path.CubicTo(211.74f, 228.78f, 222.53f, 220.88f, 226.86f, 209.76f);
            bezier4Path.CubicTo(227.54f, 209.84f, 228.22f, 209.97f, 228.92f, 209.97f);
            bezier4Path.CubicTo(238.7f, 209.97f, 246.67f, 202, 246.67f, 192.22f);
            bezier4Path.CubicTo(246.67f, 182.43f, 238.7f, 174.47f, 228.92f, 174.47f);
            bezier4Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)innerFillColor;
            canvas.DrawPath(bezier4Path, paint);

            //// Bezier 5 Drawing
            RectF bezier5Rect = CacheForWorkLocation.Bezier5Rect;
            // 187.21 + 21.86 = 209.07 and 131.16 + 38.91 = 170.07. The single contour below is
            // made only of cubics and ends where it began, at (187.24, 144.73). Its lowest part,
            // near y 170, reaches into the area spanned by the previous shape's top edge.
            bezier5Rect.Set(187.21f, 131.16f, 187.21f + 21.86f, 131.16f + 38.91f);
            Path bezier5Path = CacheForWorkLocation.Bezier5Path;
            bezier5Path.Reset();
            bezier5Path.MoveTo(187.24f, 144.73f);
            bezier5Path.CubicTo(187.87f, 154.8f, 200.23f, 155.62f, 200.23f, 161.98f);
            bezier5Path.CubicTo(200.23f, 165.91f, 198.44f, 168.03f, 198.05f, 168.66f);
            bezier5Path.CubicTo(197.89f, 168.9f, 197.62f, 169.36f, 198.09f, 169.82f);
            bezier5Path.CubicTo(198.42f, 170.14f, 198.94f, 170.16f, 199.28f, 169.83f);
            bezier5Path.CubicTo(200.46f, 168.69f, 203.34f, 165.86f, 203.34f, 161.26f);
            bezier5Path.CubicTo(203.34f, 153.99f, 193.69f, 150.9f, 193.69f, 145.13f);
            bezier5Path.CubicTo(193.69f, 137.7f, 202.68f, 141.42f, 202.95f, 141.48f);
            bezier5Path.CubicTo(205.62f, 142.1f, 208.29f, 140.44f, 208.92f, 137.77f);
            bezier5Path.CubicTo(209.54f, 135.1f, 208.19f, 133.32f, 205.2f, 131.81f);
            bezier5Path.CubicTo(201.78f, 130.08f, 186.37f, 131, 187.24f, 144.73f);
            bezier5Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)innerFillColor;
            canvas.DrawPath(bezier5Path, paint);

            // Restore pops the state saved at the start, undoing the Translate and Scale. The
            // method has no early return, so every call reaches this line and Save and Restore
            // stay balanced.
            canvas.Restore();
        }

        /// <summary>
        /// Draws the home icon into a 300 by 300 frame at the canvas origin with AspectFit,
        /// matching the 300 unit space the full overload divides by. Callers that have already
        /// positioned the canvas need to pass only the two colours.
        /// </summary>
        public static void DrawHomeLocation(Canvas canvas, int fillColor, int innerFillColor)
        {
            DrawHomeLocation(canvas, new RectF(0, 0, 300, 300), ResizingBehavior.AspectFit, fillColor, innerFillColor);
        }

        /// <summary>
        /// Follows the same steps as DrawWorkLocation, using the home-location cache entries.
        /// targetFrame is read only through ResizingBehaviorApply, so placement comes from the
        /// frame that call produces.
        /// </summary>
        public static void DrawHomeLocation(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int fillColor, int innerFillColor)
        {
            Paint paint = AppStyle.CacheForHomeLocation.Paint;

            canvas.Save();

            RectF resizedFrame = CacheForHomeLocation.ResizedFrame;
            ResizingBehaviorApply(resizing, CacheForHomeLocation.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300, resizedFrame.Height() / 300);

            //// Oval 2 Drawing
            RectF bezierRect = CacheForHomeLocation.BezierRect;
            bezierRect.Set(5, 5, 295, 295);
            Path bezierPath = CacheForHomeLocation.BezierPath;
            bezierPath.Reset();
            // This is the same radius 145 circle around (150, 150) as in DrawWorkLocation. It is
            // filled before any inner shape, so the inner shapes end up on top of it.
            bezierPath.MoveTo(295, 150);
            bezierPath.CubicTo(295, 230.08f, 230.08f, 295, 150, 295);
            bezierPath.CubicTo(69.92f, 295, 5, 230.08f, 5, 150);
            bezierPath.CubicTo(5, 69.92f, 69.92f, 5, 150, 5);
            bezierPath.CubicTo(230.08f, 5, 295, 69.92f, 295, 150);
            bezierPath.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)fillColor;
            canvas.DrawPath(bezierPath, paint);

            //// Bezier 2 Drawing
            RectF bezier2Rect = CacheForHomeLocation.Bezier2Rect;
            // 53 + 194.2 = 247.2 and 57.48 + 95.43 = 152.91, the lowest y the path's two lower
            // tips reach.
            bezier2Rect.Set(53, 57.48f, 53 + 194.2f, 57.48f + 95.43f);
            Path bezier2Path = CacheForHomeLocation.Bezier2Path;
            bezier2Path.Reset();
            // The contour is a thick inverted V. Its outer edge rises from (56.07, 137.08) to a
            // rounded peak near y 57.5, its inner edge meets at (150.1, 78.36), and both legs end
            // in rounded tips between about y 150 and 153.
            bezier2Path.MoveTo(244.13f, 137.08f);
            bezier2Path.LineTo(155.86f, 59.66f);
            bezier2Path.CubicTo(152.55f, 56.75f, 147.66f, 56.75f, 144.35f, 59.66f);
            bezier2Path.LineTo(56.07f, 137.08f);
            bezier2Path.CubicTo(52.38f, 140.33f, 51.95f, 146.01f, 55.13f, 149.78f);
            bezier2Path.CubicTo(58.32f, 153.55f, 63.89f, 153.97f, 67.58f, 150.74f);
            bezier2Path.LineTo(150.1f, 78.36f);
            bezier2Path.LineTo(232.62f, 150.74f);
            bezier2Path.CubicTo(234.29f, 152.19f, 236.33f, 152.91f, 238.37f, 152.91f);
            bezier2Path.CubicTo(240.86f, 152.91f, 243.33f, 151.85f, 245.07f, 149.78f);
            bezier2Path.CubicTo(248.25f, 146.01f, 247.83f, 140.33f, 244.13f, 137.08f);
            bezier2Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)innerFillColor;
            canvas.DrawPath(bezier2Path, paint);

            //// Oval Drawing
            RectF ovalRect = CacheForHomeLocation.OvalRect;
            // AddOval fills this rect exactly, so the ellipse is 39 wide and 47.9 high with its
            // centre at (146.1, 160.6). That centre lies inside the drop shape traced by the next
            // path, which is drawn afterwards in the same innerFillColor.
            ovalRect.Set(126.6f, 136.65f, 126.6f + 39, 136.65f + 47.9f);
            Path ovalPath = CacheForHomeLocation.OvalPath;
            ovalPath.Reset();
            // The clockwise direction affects only how this contour would combine with others
            // under the fill type. This path holds no other contour.
            ovalPath.AddOval(ovalRect, Path.Direction.Cw);
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)innerFillColor;
            canvas.DrawPath(ovalPath, paint);

            //// Bezier 3 Drawing
            RectF bezier3Rect = CacheForHomeLocation.Bezier3Rect;
            // 79.41 + 141.38 = 220.79 and 91.26 + 148.68 = 239.94, the outline's side and bottom
            // edges.
            bezier3Rect.Set(79.41f, 91.26f, 79.41f + 141.38f, 91.26f + 148.68f);
            Path bezier3Path = CacheForHomeLocation.Bezier3Path;
            bezier3Path.Reset();
            // The first contour is a drop shape: its round top is centred on (150.1, 160.77) with
            // radius 37.39 (187.49 − 150.1), and its point is at (150.1, 225.65). The second,
            // starting at (152.97, 92.33), rises to a peak near y 91 and comes down to a flat
            // bottom at y 239.94 between x 79.41 and 220.79, with rounded lower corners.
            bezier3Path.MoveTo(153.57f, 223.95f);
            bezier3Path.CubicTo(152.73f, 225.02f, 151.46f, 225.65f, 150.1f, 225.65f);
            bezier3Path.CubicTo(148.75f, 225.65f, 147.47f, 225.02f, 146.64f, 223.95f);
            bezier3Path.CubicTo(143.16f, 219.51f, 112.71f, 179.95f, 112.71f, 160.77f);
            bezier3Path.CubicTo(112.71f, 140.15f, 129.49f, 123.38f, 150.1f, 123.38f);
            bezier3Path.CubicTo(170.72f, 123.38f, 187.49f, 140.15f, 187.49f, 160.77f);
            bezier3Path.CubicTo(187.49f, 179.95f, 157.04f, 219.51f, 153.57f, 223.95f);
            bezier3Path.Close();
            bezier3Path.MoveTo(152.97f, 92.33f);
            bezier3Path.CubicTo(151.32f, 90.91f, 148.88f, 90.91f, 147.23f, 92.33f);
            bezier3Path.LineTo(80.94f, 149.52f);
            bezier3Path.CubicTo(79.97f, 150.35f, 79.41f, 151.56f, 79.41f, 152.84f);
            bezier3Path.LineTo(79.41f, 235.54f);
            bezier3Path.CubicTo(79.41f, 237.97f, 81.38f, 239.94f, 83.81f, 239.94f);
            bezier3Path.LineTo(216.4f, 239.94f);
            bezier3Path.CubicTo(218.82f, 239.94f, 220.79f, 237.97f, 220.79f, 235.54f);
            bezier3Path.LineTo(220.79f, 152.84f);
            bezier3Path.CubicTo(220.79f, 151.56f, 220.23f, 150.35f, 219.27f, 149.52f);
            bezier3Path.LineTo(152.97f, 92.33f);
            bezier3Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)innerFillColor;
            canvas.DrawPath(bezier3Path, paint);

            canvas.Restore();
        }

        /// <summary>
        /// Draws the favourite icon into a 300 by 300 frame at the origin with AspectFit, in the
        /// same way as the home icon's short overload.
        /// </summary>
        public static void DrawFavouriteLocation(Canvas canvas, int fillColor, int innerFillColor)
        {
            DrawFavouriteLocation(canvas, new RectF(0, 0, 300, 300), ResizingBehavior.AspectFit, fillColor, innerFillColor);
        }

        /// <summary>
        /// Follows the same save, resize, draw and restore steps as the other full overloads, with
        /// the favourite-location cache entries and two paths.
        /// </summary>
        public static void DrawFavouriteLocation(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int fillColor, int innerFillColor)
        {
            Paint paint = AppStyle.CacheForFavouriteLocation.Paint;

            canvas.Save();

            RectF resizedFrame = CacheForFavouriteLocation.ResizedFrame;
            ResizingBehaviorApply(resizing, CacheForFavouriteLocation.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300, resizedFrame.Height() / 300);

            //// Oval 2 Drawing
            RectF oval2Rect = CacheForFavouriteLocation.Oval2Rect;
            oval2Rect.Set(5, 5, 295, 295);
            Path oval2Path = CacheForFavouriteLocation.Oval2Path;
            oval2Path.Reset();
            // Here the background circle comes from AddOval on the rect from 5 to 295. This gives
            // the same radius 145 circle around (150, 150) that the two location icons above build
            // from four cubics.
            oval2Path.AddOval(oval2Rect, Path.Direction.Cw);
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)fillColor;
            canvas.DrawPath(oval2Path, paint);

            //// Bezier 3 Drawing
            RectF bezier3Rect = CacheForFavouriteLocation.Bezier3Rect;
            // 53.33 + 193.34 = 246.67 and 58.58 + 182.84 = 241.42, the outline's widest x and its
            // lowest point.
            bezier3Rect.Set(53.33f, 58.58f, 53.33f + 193.34f, 58.58f + 182.84f);
            Path bezier3Path = CacheForFavouriteLocation.Bezier3Path;
            bezier3Path.Reset();
            // The first contour is a curved bar about 13.5 units thick (234.29 − 220.83 = 13.46).
            // It runs from near (186, 76.5) round to (227.97, 116.27) and has rounded ends.
            bezier3Path.MoveTo(227.97f, 116.27f);
            bezier3Path.CubicTo(227.83f, 116.28f, 227.69f, 116.28f, 227.55f, 116.28f);
            bezier3Path.CubicTo(224.01f, 116.28f, 221.04f, 113.53f, 220.83f, 109.95f);
            bezier3Path.CubicTo(219.35f, 85.7f, 193.41f, 83.74f, 192.3f, 83.67f);
            bezier3Path.CubicTo(188.6f, 83.43f, 185.77f, 80.24f, 185.99f, 76.53f);
            bezier3Path.CubicTo(186.22f, 72.82f, 189.38f, 70, 193.09f, 70.21f);
            bezier3Path.CubicTo(206.57f, 70.97f, 232.52f, 80.09f, 234.29f, 109.13f);
            bezier3Path.CubicTo(234.52f, 112.84f, 231.69f, 116.04f, 227.97f, 116.27f);
            bezier3Path.Close();
            // The second contour is the large outline: two lobes with tops at y 58.58, a notch
            // near (150, 75.06) between them, and sides meeting in a point at (150, 241.42). From
            // the notch, the boundary runs down to (130.22, 116.27) and back up to (139.71,
            // 66.28), so a curved band of similar thickness lies outside the filled area.
            bezier3Path.MoveTo(191.21f, 58.58f);
            bezier3Path.CubicTo(176.2f, 58.58f, 165.89f, 62.71f, 159.33f, 66.85f);
            bezier3Path.CubicTo(159.14f, 67.01f, 158.97f, 67.19f, 158.75f, 67.34f);
            bezier3Path.CubicTo(155.41f, 69.67f, 152.63f, 72.18f, 150.23f, 74.75f);
            bezier3Path.CubicTo(150.09f, 74.94f, 150f, 75.06f, 150f, 75.06f);
            bezier3Path.CubicTo(150, 75.06f, 149.98f, 75.04f, 149.98f, 75.03f);
            bezier3Path.CubicTo(135.91f, 90.35f, 136.9f, 108.16f, 136.96f, 109.03f);
            bezier3Path.CubicTo(137.22f, 112.73f, 134.44f, 115.97f, 130.74f, 116.25f);
            bezier3Path.CubicTo(130.57f, 116.26f, 130.39f, 116.27f, 130.22f, 116.27f);
            bezier3Path.CubicTo(126.74f, 116.27f, 123.79f, 113.6f, 123.51f, 110.08f);
            bezier3Path.CubicTo(123.42f, 108.94f, 121.91f, 85.94f, 139.71f, 66.28f);
            bezier3Path.CubicTo(133.12f, 62.35f, 123.12f, 58.58f, 108.78f, 58.58f);
            bezier3Path.CubicTo(78.44f, 58.58f, 53.33f, 77.44f, 53.33f, 114.78f);
            bezier3Path.CubicTo(53.33f, 194.21f, 150, 241.42f, 150f, 241.42f);
            bezier3Path.CubicTo(150, 241.42f, 246.67f, 194.21f, 246.67f, 114.78f);
            bezier3Path.CubicTo(246.67f, 77.44f, 221.56f, 58.58f, 191.21f, 58.58f);
            bezier3Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)innerFillColor;
            canvas.DrawPath(bezier3Path, paint);

            canvas.Restore();
        }

        /// <summary>
        /// The camera and card icons take only fillColor because each is a single path with no
        /// separate inner colour.
        /// </summary>
        public static void DrawCameraIcon(Canvas canvas, int fillColor)
        {
            DrawCameraIcon(canvas, new RectF(0, 0, 300, 300), ResizingBehavior.AspectFit, fillColor);
        }

        /// <summary>
        /// Follows the same frame setup as the other full overloads, with the camera-icon cache
        /// entries. It builds one path of seven contours and fills it once.
        /// </summary>
        public static void DrawCameraIcon(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int fillColor)
        {
            Paint paint = AppStyle.CacheForCameraIcon.Paint;

            canvas.Save();

            RectF resizedFrame = CacheForCameraIcon.ResizedFrame;
            ResizingBehaviorApply(resizing, CacheForCameraIcon.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300, resizedFrame.Height() / 300);

            //// Bezier Drawing
            RectF bezierRect = CacheForCameraIcon.BezierRect;
            // 25 + 250 = 275 and 37.57 + 224.86 = 262.43, the x range and the top and bottom y
            // that the last contour reaches.
            bezierRect.Set(25, 37.57f, 25 + 250, 37.57f + 224.86f);
            Path bezierPath = CacheForCameraIcon.BezierPath;
            bezierPath.Reset();
            // The first contour is a circle of radius 42 (192.69 − 150.69) at (150.69, 161.45).
            // Its control offset of 23.19 is about 42 times 0.5523, the same quarter-circle factor
            // used for the larger circles above.
            bezierPath.MoveTo(192.69f, 161.45f);
            bezierPath.CubicTo(192.69f, 184.64f, 173.88f, 203.45f, 150.69f, 203.45f);
            bezierPath.CubicTo(127.49f, 203.45f, 108.69f, 184.64f, 108.69f, 161.45f);
            bezierPath.CubicTo(108.69f, 138.25f, 127.49f, 119.45f, 150.69f, 119.45f);
            bezierPath.CubicTo(173.88f, 119.45f, 192.69f, 138.25f, 192.69f, 161.45f);
            bezierPath.Close();
            // The next three contours are concentric around (228.85, 126.04), with half-widths of
            // about 5.08, 11.4 and 3.16. How they combine depends on each contour's direction
            // under the path's fill type.
            bezierPath.MoveTo(228.85f, 131.3f);
            bezierPath.CubicTo(225.96f, 131.3f, 223.77f, 128.88f, 223.77f, 126.04f);
            bezierPath.CubicTo(223.77f, 123.19f, 226.1f, 120.77f, 228.85f, 120.77f);
            bezierPath.CubicTo(231.59f, 120.77f, 233.93f, 123.19f, 233.93f, 126.04f);
            bezierPath.CubicTo(233.93f, 128.88f, 231.73f, 131.3f, 228.85f, 131.3f);
            bezierPath.Close();
            bezierPath.MoveTo(228.85f, 114.23f);
            bezierPath.CubicTo(222.53f, 114.23f, 217.45f, 119.49f, 217.45f, 126.04f);
            bezierPath.CubicTo(217.45f, 132.58f, 222.53f, 137.84f, 228.85f, 137.84f);
            bezierPath.CubicTo(235.17f, 137.84f, 240.25f, 132.58f, 240.25f, 126.04f);
            bezierPath.CubicTo(240.25f, 119.49f, 235.17f, 114.23f, 228.85f, 114.23f);
            bezierPath.Close();
            bezierPath.MoveTo(232.01f, 126.04f);
            bezierPath.CubicTo(232.01f, 127.84f, 230.59f, 129.31f, 228.85f, 129.31f);
            bezierPath.CubicTo(227.1f, 129.31f, 225.69f, 127.84f, 225.69f, 126.04f);
            bezierPath.CubicTo(225.69f, 124.23f, 227.1f, 122.76f, 228.85f, 122.76f);
            bezierPath.CubicTo(230.59f, 122.76f, 232.01f, 124.23f, 232.01f, 126.04f);
            bezierPath.Close();
            // This round contour spans 116.76 across (92.31 to 209.07) and 120.89 down (101 to
            // 221.89). It shares the first circle's centre, so the radius 42 circle lies inside
            // it.
            bezierPath.MoveTo(150.69f, 101);
            bezierPath.CubicTo(118.41f, 101, 92.31f, 128.17f, 92.31f, 161.45f);
            bezierPath.CubicTo(92.31f, 194.73f, 118.54f, 221.89f, 150.69f, 221.89f);
            bezierPath.CubicTo(182.83f, 221.89f, 209.07f, 194.73f, 209.07f, 161.45f);
            bezierPath.CubicTo(209.07f, 128.17f, 182.83f, 101, 150.69f, 101);
            bezierPath.Close();
            // The inner body is a rounded rectangle from x 41.48 to 258.52 and y 97.59 to 245.36.
            // A raised section climbs from (93.96, 93.75) to a flat top at y 54.78, between x
            // 119.92 and 178.85, and comes back down at (203.85, 93.47).
            bezierPath.MoveTo(258.52f, 227.44f);
            bezierPath.CubicTo(258.52f, 237.11f, 250.83f, 245.36f, 241.48f, 245.36f);
            bezierPath.LineTo(58.52f, 245.36f);
            bezierPath.CubicTo(49.18f, 245.36f, 41.48f, 237.11f, 41.48f, 227.44f);
            bezierPath.LineTo(41.48f, 115.23f);
            bezierPath.CubicTo(41.48f, 105.55f, 49.18f, 97.59f, 58.52f, 97.59f);
            bezierPath.LineTo(87.23f, 97.59f);
            bezierPath.CubicTo(89.97f, 97.59f, 92.45f, 96.03f, 93.96f, 93.75f);
            bezierPath.LineTo(119.92f, 54.78f);
            bezierPath.LineTo(178.85f, 54.78f);
            bezierPath.LineTo(203.85f, 93.47f);
            bezierPath.CubicTo(205.36f, 95.74f, 207.97f, 97.31f, 210.58f, 97.31f);
            bezierPath.LineTo(241.35f, 97.59f);
            bezierPath.CubicTo(250.69f, 97.59f, 258.38f, 105.56f, 258.38f, 115.23f);
            bezierPath.LineTo(258.38f, 227.44f);
            bezierPath.LineTo(258.52f, 227.44f);
            bezierPath.LineTo(258.52f, 227.44f);
            bezierPath.Close();
            // The outer body follows the inner one about 16.5 units further out (41.48 − 25 =
            // 16.48), reaching x 25 to 275 and y 37.57 to 262.43.
            bezierPath.MoveTo(241.48f, 80.52f);
            bezierPath.LineTo(215.25f, 80.38f);
            bezierPath.LineTo(190.11f, 41.56f);
            bezierPath.CubicTo(188.6f, 39.14f, 185.99f, 37.57f, 183.24f, 37.57f);
            bezierPath.LineTo(115.52f, 37.57f);
            bezierPath.CubicTo(112.78f, 37.57f, 110.3f, 39.14f, 108.79f, 41.41f);
            bezierPath.LineTo(82.83f, 80.38f);
            bezierPath.LineTo(58.52f, 80.52f);
            bezierPath.CubicTo(40.11f, 80.52f, 25f, 96.17f, 25f, 115.23f);
            bezierPath.LineTo(25f, 227.44f);
            bezierPath.CubicTo(25, 246.5f, 40.11f, 262.43f, 58.52f, 262.43f);
            bezierPath.LineTo(241.48f, 262.43f);
            bezierPath.CubicTo(259.89f, 262.43f, 275f, 246.5f, 275f, 227.44f);
            bezierPath.LineTo(275f, 115.23f);
            bezierPath.CubicTo(275, 96.17f, 259.89f, 80.52f, 241.48f, 80.52f);
            bezierPath.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            // Every contour of the camera, including the rings, uses fillColor. No background
            // circle is drawn for this icon.
            paint.Color = (Color)(ColorWrapper)fillColor;
            canvas.DrawPath(bezierPath, paint);

            canvas.Restore();
        }

        /// <summary>
        /// Draws the card icon into a 300 by 300 frame at the origin with AspectFit, passing
        /// fillColor through.
        /// </summary>
        public static void DrawCardIcon(Canvas canvas, int fillColor)
        {
            DrawCardIcon(canvas, new RectF(0, 0, 300, 300), ResizingBehavior.AspectFit, fillColor);
        }

        /// <summary>
        /// Follows the same frame setup as the other full overloads, with the card-icon cache
        /// entries. All six contours go into one path filled once with fillColor.
        /// </summary>
        public static void DrawCardIcon(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int fillColor)
        {
            Paint paint = AppStyle.CacheForCardIcon.Paint;

            canvas.Save();

            RectF resizedFrame = CacheForCardIcon.ResizedFrame;
            ResizingBehaviorApply(resizing, CacheForCardIcon.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300, resizedFrame.Height() / 300);

            //// Bezier Drawing
            RectF bezierRect = CacheForCardIcon.BezierRect;
            // 25 + 250 = 275 and 63.19 + 173.63 = 236.82, the outer rounded rectangle's right and
            // bottom edges.
            bezierRect.Set(25, 63.19f, 25 + 250, 63.19f + 173.63f);
            Path bezierPath = CacheForCardIcon.BezierPath;
            bezierPath.Reset();
            // The first two contours are horizontal bars with rounded ends, each 11.04 high. One
            // runs from x 193.6 to 237.76 centred on y 200.83; the other runs from x 168.77 to
            // 237.76 centred on y 170.73.
            bezierPath.MoveTo(237.76f, 200.83f);
            bezierPath.CubicTo(237.76f, 203.9f, 235.35f, 206.35f, 232.32f, 206.35f);
            bezierPath.LineTo(199.04f, 206.35f);
            bezierPath.CubicTo(196.01f, 206.35f, 193.6f, 203.9f, 193.6f, 200.83f);
            bezierPath.CubicTo(193.6f, 197.75f, 196.01f, 195.31f, 199.04f, 195.31f);
            bezierPath.LineTo(232.32f, 195.31f);
            bezierPath.CubicTo(235.04f, 195.31f, 237.76f, 197.75f, 237.76f, 200.83f);
            bezierPath.Close();
            bezierPath.MoveTo(237.76f, 170.73f);
            bezierPath.CubicTo(237.76f, 173.8f, 235.35f, 176.25f, 232.32f, 176.25f);
            bezierPath.LineTo(174.21f, 176.25f);
            bezierPath.CubicTo(171.18f, 176.25f, 168.77f, 173.8f, 168.77f, 170.73f);
            bezierPath.CubicTo(168.77f, 167.65f, 171.18f, 165.21f, 174.21f, 165.21f);
            bezierPath.LineTo(232.02f, 165.21f);
            bezierPath.CubicTo(235.04f, 164.9f, 237.76f, 167.34f, 237.76f, 170.73f);
            bezierPath.Close();
            // Three panels follow, stacked from bottom to top and each spanning x 36.21 to 263.79:
            // a lower one from y 140.31 to 225.41, a band from 112.04 to 128.93, and an upper one
            // from 74.54 to 100.97. The gaps between them are 11.38 and 11.07 high.
            bezierPath.MoveTo(254.71f, 225.41f);
            bezierPath.LineTo(45.29f, 225.41f);
            bezierPath.CubicTo(40.44f, 225.41f, 36.21f, 221.42f, 36.21f, 216.19f);
            bezierPath.LineTo(36.21f, 140.31f);
            bezierPath.LineTo(263.79f, 140.31f);
            bezierPath.LineTo(263.79f, 215.91f);
            bezierPath.CubicTo(263.79f, 221.11f, 259.84f, 225.41f, 254.71f, 225.41f);
            bezierPath.Close();
            bezierPath.MoveTo(263.79f, 128.93f);
            bezierPath.LineTo(36.21f, 128.93f);
            bezierPath.LineTo(36.21f, 112.04f);
            bezierPath.LineTo(263.79f, 112.04f);
            bezierPath.LineTo(263.79f, 128.93f);
            bezierPath.Close();
            bezierPath.MoveTo(45.29f, 74.54f);
            bezierPath.LineTo(254.71f, 74.54f);
            bezierPath.CubicTo(259.56f, 74.54f, 263.79f, 78.52f, 263.79f, 83.76f);
            bezierPath.LineTo(263.79f, 100.97f);
            bezierPath.LineTo(36.21f, 100.97f);
            bezierPath.LineTo(36.21f, 83.76f);
            bezierPath.CubicTo(36.21f, 78.86f, 40.16f, 74.54f, 45.29f, 74.54f);
            bezierPath.Close();
            // The outer rounded rectangle runs from x 25 to 275 and y 63.19 to 236.82, leaving an
            // 11.21 margin between x 25 and the panels' left edge at 36.21. The intermediate
            // LineTo points on each side lie on the same straight edge.
            bezierPath.MoveTo(254.71f, 63.19f);
            bezierPath.LineTo(45.29f, 63.19f);
            bezierPath.CubicTo(34.08f, 63.19f, 25f, 72.4f, 25f, 83.78f);
            bezierPath.LineTo(25f, 106.52f);
            bezierPath.LineTo(25f, 134.79f);
            bezierPath.LineTo(25f, 216.22f);
            bezierPath.CubicTo(25, 227.6f, 34.08f, 236.82f, 45.29f, 236.82f);
            bezierPath.LineTo(254.71f, 236.82f);
            bezierPath.CubicTo(265.92f, 236.82f, 275f, 227.6f, 275f, 216.22f);
            bezierPath.LineTo(275f, 134.77f);
            bezierPath.LineTo(275f, 106.49f);
            bezierPath.LineTo(275f, 83.76f);
            bezierPath.CubicTo(274.97f, 72.4f, 265.89f, 63.19f, 254.71f, 63.19f);
            bezierPath.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)fillColor;
            canvas.DrawPath(bezierPath, paint);

            canvas.Restore();
        }

        /// <summary>
        /// Draws the delete icon into a 300 by 300 frame at the origin with AspectFit, passing
        /// fillColor to the longer DrawDeleteIcon overload.
        /// </summary>
        public static void DrawDeleteIcon(Canvas canvas, int fillColor)
        {
            DrawDeleteIcon(canvas, new RectF(0, 0, 300, 300), ResizingBehavior.AspectFit, fillColor);
        }
    }
}
