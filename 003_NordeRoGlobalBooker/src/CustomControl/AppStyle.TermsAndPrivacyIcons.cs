/*
 * Renders three icons onto an Android Canvas by replaying fixed path data laid out in a 300×300
 * design space. Each full drawing method first saves the canvas. It then has ResizingBehaviorApply
 * fit the icon's cached original frame into the caller's target frame, and translates and scales
 * so design coordinates map onto that resized frame. It restores the canvas once every shape is
 * filled. Paint, rects and paths come from a per-icon static cache and are reset before being
 * refilled, because they still hold the previous call's contents. The short overloads supply a
 * 0,0–300,300 target with AspectFit and forward to the full ones; shapes are filled anti-aliased
 * in the caller's colours, later ones over earlier ones.
 */
using System;
using Android.Graphics;

namespace NordeRo.GlobalBooker.CustomControl
{
    public partial class AppStyle
    {
        /// <summary>
        /// Draws, in menuIconColor alone, two teardrop-shaped rings each holding a filled dot, one
        /// near the top-left (x 25–99.84) and a larger one near the bottom-right (x 192.07–275),
        /// joined by a winding line of short dashes. All seventeen shapes use the same paint setup,
        /// so the icon is one flat tint over whatever the canvas already holds.
        /// </summary>
        public static void DrawParentTrackerMenuIcon(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int menuIconColor)
        {
            // This Paint is shared by every shape here and by every call, so it is reset and
            // reconfigured before each shape and no setting from earlier use carries over.
            var paint = AppStyle.CacheForParentTrackerMenuIcon.Paint;

            // Paired with the Restore at the end, which undoes the translate and scale applied in
            // between, so the caller's matrix is unchanged after the call; any early return added
            // in between would need its own Restore.
            canvas.Save();

            var resizedFrame = AppStyle.CacheForParentTrackerMenuIcon.ResizedFrame;
            // Fits the cached design frame into targetFrame according to resizing and leaves the
            // outcome in the cached resizedFrame, which the next two lines read; that rect is
            // overwritten on each call.
            AppStyle.ResizingBehaviorApply(resizing, AppStyle.CacheForParentTrackerMenuIcon.OriginalFrame, targetFrame, resizedFrame);

            // Moves the origin to the resized frame's top-left corner before scaling, so the scale
            // below acts on coordinates already relative to that corner.
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            // Maps the 300-unit design space onto the resized frame. Example: a resized frame 150
            // wide and 150 high gives 0.5 on both axes, so the dot's left edge at design x 36.15
            // lands 18.075 px right of resizedFrame.Left. The axes are scaled separately, so a
            // non-square resized frame stretches the icon.
            canvas.Scale(resizedFrame.Width() / 300.0f, resizedFrame.Height() / 300.0f);

            //// Oval 3 Drawing
            var oval3Rect = AppStyle.CacheForParentTrackerMenuIcon.Oval3Rect;
            // The dot inside the first ring, 52.6 wide by 52.4 high, from (36.15, 36.15) to
            // (88.75, 88.55), which keeps it inside the ring's inner edge spanning x 32.35–92.49
            // and y 32.32–119.49.
            oval3Rect.Set(36.15f, 36.15f, 36.15f + 52.6f, 36.15f + 52.4f);
            var oval3Path = AppStyle.CacheForParentTrackerMenuIcon.Oval3Path;
            // Reset clears the shape from the previous call; without it AddOval would append
            // another oval to the cached path every time the icon is drawn. Every cached path
            // below is reset for the same reason.
            oval3Path.Reset();
            oval3Path.AddOval(oval3Rect, Path.Direction.Cw);
            paint.Reset();
            // Assigning Flags replaces all flags with AntiAlias alone rather than adding it to
            // what was there.
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            // The int argument is converted through ColorWrapper to an Android Color; the same
            // conversion is repeated for every shape.
            paint.Color = (Color)(ColorWrapper)(menuIconColor);
            // Filled before the ring, but the ring leaves its inside empty, so swapping these two
            // draws would not change the result.
            canvas.DrawPath(oval3Path, paint);

            //// BezierDrawing
            var bezierRect = AppStyle.CacheForParentTrackerMenuIcon.BezierRect;
            bezierRect.Set(25, 25, 25 + 74.84f, 25 + 104.59f);
            var bezierPath = AppStyle.CacheForParentTrackerMenuIcon.BezierPath;
            bezierPath.Reset();
            // First contour: the ring's inner teardrop edge, starting at its bottom point (62.42,
            // 119.49), running up the left side, over the top at y 32.32 and back down the right.
            bezierPath.MoveTo(62.42f, 119.49f);
            bezierPath.CubicTo(54.81f, 111.77f, 32.35f, 86.91f, 32.35f, 62.28f);
            bezierPath.CubicTo(32.35f, 45.76f, 45.84f, 32.32f, 62.42f, 32.32f);
            bezierPath.CubicTo(79f, 32.32f, 92.49f, 45.76f, 92.49f, 62.28f);
            bezierPath.CubicTo(92.49f, 86.91f, 70.03f, 111.77f, 62.42f, 119.49f);
            bezierPath.Close();
            // Second contour: the outer edge, starting on the right at (99.84, 62.28) and running
            // the other way round, over the top at y 25 and down the left. Because the two
            // contours wind in opposite directions, only the band between them is filled and the
            // inner teardrop stays empty under either fill rule, leaving the dot visible.
            bezierPath.MoveTo(99.84f, 62.28f);
            bezierPath.CubicTo(99.84f, 41.73f, 83.05f, 25, 62.42f, 25);
            bezierPath.CubicTo(41.79f, 25, 25, 41.73f, 25, 62.28f);
            bezierPath.CubicTo(25, 95.03f, 58.51f, 126.01f, 59.94f, 127.32f);
            // The outer edge reaches the tip at (62.42, 129.59) and then runs straight out to the
            // right as a stub from x 62.52 to 77.12 (14.6 long, y 122.18–129.5); this is the first
            // dash of the route and belongs to this path, not to a separate shape.
            bezierPath.LineTo(62.42f, 129.59f);
            bezierPath.LineTo(62.52f, 129.5f);
            bezierPath.LineTo(77.12f, 129.5f);
            bezierPath.LineTo(77.12f, 122.18f);
            bezierPath.LineTo(70.06f, 122.18f);
            bezierPath.CubicTo(79.81f, 111.87f, 99.84f, 87.6f, 99.84f, 62.28f);
            bezierPath.Close();
            // The same reset and settings are repeated for every shape, so each block stands alone
            // and one shape's colour or style can be changed without touching its neighbours.
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)(menuIconColor);
            canvas.DrawPath(bezierPath, paint);

            //// Oval 4 Drawing
            var oval4Rect = AppStyle.CacheForParentTrackerMenuIcon.Oval4Rect;
            // The second dot, 57.5 by 57.3, larger than the first roughly in proportion to its
            // ring, which is 82.93 wide against the first ring's 74.84.
            oval4Rect.Set(204.4f, 171.25f, 204.4f + 57.5f, 171.25f + 57.3f);
            var oval4Path = AppStyle.CacheForParentTrackerMenuIcon.Oval4Path;
            oval4Path.Reset();
            oval4Path.AddOval(oval4Rect, Path.Direction.Cw);
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)(menuIconColor);
            canvas.DrawPath(oval4Path, paint);

            //// Bezier 2 Drawing
            var bezier2Rect = AppStyle.CacheForParentTrackerMenuIcon.Bezier2Rect;
            bezier2Rect.Set(192.07f, 158.58f, 192.07f + 82.93f, 158.58f + 116.42f);
            var bezier2Path = AppStyle.CacheForParentTrackerMenuIcon.Bezier2Path;
            bezier2Path.Reset();
            // Built like the first ring: the inner teardrop from its bottom point (233.53, 264.59)
            // first, then the outer edge in the opposite direction starting from the top at
            // (233.53, 158.58).
            bezier2Path.MoveTo(233.53f, 264.59f);
            bezier2Path.CubicTo(225.29f, 256.3f, 199.42f, 228.03f, 199.42f, 199.9f);
            bezier2Path.CubicTo(199.42f, 181.15f, 214.72f, 165.91f, 233.53f, 165.91f);
            bezier2Path.CubicTo(252.35f, 165.91f, 267.65f, 181.15f, 267.65f, 199.9f);
            bezier2Path.CubicTo(267.65f, 227.99f, 241.77f, 256.3f, 233.53f, 264.59f);
            bezier2Path.Close();
            bezier2Path.MoveTo(233.53f, 158.58f);
            bezier2Path.CubicTo(210.67f, 158.58f, 192.07f, 177.12f, 192.07f, 199.9f);
            bezier2Path.CubicTo(192.07f, 228.96f, 215.79f, 256.81f, 226.25f, 267.68f);
            // The outer edge ends in a stub pointing left, x 218.68 to 233.38 and y 267.68–275,
            // the last dash before the second ring, mirroring the first ring's rightward stub.
            bezier2Path.LineTo(218.68f, 267.68f);
            bezier2Path.LineTo(218.68f, 275);
            bezier2Path.LineTo(233.38f, 275);
            bezier2Path.LineTo(233.38f, 274.54f);
            bezier2Path.LineTo(233.53f, 274.68f);
            bezier2Path.LineTo(236.02f, 272.41f);
            bezier2Path.CubicTo(237.61f, 270.95f, 275, 236.38f, 275, 199.9f);
            bezier2Path.CubicTo(275, 177.12f, 256.4f, 158.58f, 233.53f, 158.58f);
            bezier2Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)(menuIconColor);
            canvas.DrawPath(bezier2Path, paint);

            //// Bezier 3 Drawing
            var bezier3Rect = AppStyle.CacheForParentTrackerMenuIcon.Bezier3Rect;
            // The remaining shapes are the dashes between the rings, each a filled band about 7.3
            // units thick. Drawing order does not follow the route: from the first ring's stub the
            // dashes run right along y 122–129 (Rectangle, Rectangle 4, Bezier 6), bend down
            // through Bezier 3, Bezier 5 and Bezier 7, turn left through Bezier 11 and Bezier 4,
            // curve down through Bezier 8 and Bezier 9, then run right along y 267–275 (Bezier 10,
            // Rectangle 2, Rectangle 3).
            bezier3Rect.Set(174.11f, 134.74f, 174.11f + 13.66f, 134.74f + 16.16f);
            var bezier3Path = AppStyle.CacheForParentTrackerMenuIcon.Bezier3Path;
            bezier3Path.Reset();
            bezier3Path.MoveTo(187.77f, 148.52f);
            bezier3Path.CubicTo(186, 143.39f, 183.22f, 138.75f, 179.51f, 134.74f);
            bezier3Path.LineTo(174.11f, 139.71f);
            bezier3Path.CubicTo(177.12f, 142.97f, 179.38f, 146.73f, 180.81f, 150.9f);
            bezier3Path.LineTo(187.77f, 148.52f);
            bezier3Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)(menuIconColor);
            canvas.DrawPath(bezier3Path, paint);

            //// Rectangle Drawing
            var rectangleRect = AppStyle.CacheForParentTrackerMenuIcon.RectangleRect;
            // Straight dashes are 14.6 long by 7.25 high. This one starts at x 92.1, 14.98 after
            // the first ring's stub ends at 77.12, and the next straight dash starts at 121.3,
            // 14.6 after this one ends at 106.7, so dashes and gaps are about equal.
            rectangleRect.Set(92.1f, 121.97f, 92.1f + 14.6f, 121.97f + 7.25f);
            var rectanglePath = AppStyle.CacheForParentTrackerMenuIcon.RectanglePath;
            rectanglePath.Reset();
            // The corners are read back from the rect just set and visited clockwise from the
            // top-left, so editing the Set call above moves or resizes the whole dash.
            rectanglePath.MoveTo(rectangleRect.Left, rectangleRect.Top);
            rectanglePath.LineTo(rectangleRect.Right, rectangleRect.Top);
            rectanglePath.LineTo(rectangleRect.Right, rectangleRect.Bottom);
            rectanglePath.LineTo(rectangleRect.Left, rectangleRect.Bottom);
            rectanglePath.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)(menuIconColor);
            canvas.DrawPath(rectanglePath, paint);

            //// Bezier 4 Drawing
            var bezier4Rect = AppStyle.CacheForParentTrackerMenuIcon.Bezier4Rect;
            bezier4Rect.Set(103.3f, 200.01f, 103.3f + 15.39f, 200.01f + 15.41f);
            var bezier4Path = AppStyle.CacheForParentTrackerMenuIcon.Bezier4Path;
            bezier4Path.Reset();
            bezier4Path.MoveTo(109.45f, 215.42f);
            bezier4Path.CubicTo(111.9f, 211.71f, 115, 208.56f, 118.69f, 206.05f);
            bezier4Path.LineTo(114.54f, 200.01f);
            bezier4Path.CubicTo(110.06f, 203.05f, 106.28f, 206.89f, 103.3f, 211.4f);
            bezier4Path.LineTo(109.45f, 215.42f);
            bezier4Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)(menuIconColor);
            canvas.DrawPath(bezier4Path, paint);

            //// Bezier 5 Drawing
            var bezier5Rect = AppStyle.CacheForParentTrackerMenuIcon.Bezier5Rect;
            bezier5Rect.Set(178.67f, 163.84f, 178.67f + 11.07f, 163.84f + 15.98f);
            var bezier5Path = AppStyle.CacheForParentTrackerMenuIcon.Bezier5Path;
            bezier5Path.Reset();
            bezier5Path.MoveTo(182.42f, 163.84f);
            bezier5Path.CubicTo(182.05f, 168.24f, 180.79f, 172.44f, 178.67f, 176.32f);
            bezier5Path.LineTo(185.13f, 179.82f);
            bezier5Path.CubicTo(187.74f, 175.05f, 189.29f, 169.87f, 189.74f, 164.44f);
            bezier5Path.LineTo(182.42f, 163.84f);
            bezier5Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)(menuIconColor);
            canvas.DrawPath(bezier5Path, paint);

            //// Bezier 6 Drawing
            var bezier6Rect = AppStyle.CacheForParentTrackerMenuIcon.Bezier6Rect;
            // The turn at the right end of the top row: flat along y 122.17–129.5 from x 150.63,
            // then curving down to end at (166.4, 125.43) and (163.45, 132.14).
            bezier6Rect.Set(150.63f, 122.17f, 150.63f + 15.77f, 122.17f + 9.97f);
            var bezier6Path = AppStyle.CacheForParentTrackerMenuIcon.Bezier6Path;
            bezier6Path.Reset();
            bezier6Path.MoveTo(166.4f, 125.43f);
            bezier6Path.CubicTo(161.44f, 123.27f, 156.17f, 122.17f, 150.72f, 122.17f);
            bezier6Path.LineTo(150.63f, 122.17f);
            bezier6Path.LineTo(150.63f, 129.5f);
            bezier6Path.LineTo(150.72f, 129.5f);
            bezier6Path.CubicTo(155.15f, 129.5f, 159.43f, 130.39f, 163.45f, 132.14f);
            bezier6Path.LineTo(166.4f, 125.43f);
            bezier6Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)(menuIconColor);
            canvas.DrawPath(bezier6Path, paint);

            //// Rectangle 2 Drawing
            var rectangle2Rect = AppStyle.CacheForParentTrackerMenuIcon.Rectangle2Rect;
            // Rectangle 2 and Rectangle 3 form the bottom row of straight dashes, the same 14.6 by
            // 7.25 as the top row, starting at x 160.1 and 189.25, 29.15 apart.
            rectangle2Rect.Set(160.1f, 267.72f, 160.1f + 14.6f, 267.72f + 7.25f);
            var rectangle2Path = AppStyle.CacheForParentTrackerMenuIcon.Rectangle2Path;
            rectangle2Path.Reset();
            rectangle2Path.MoveTo(rectangle2Rect.Left, rectangle2Rect.Top);
            rectangle2Path.LineTo(rectangle2Rect.Right, rectangle2Rect.Top);
            rectangle2Path.LineTo(rectangle2Rect.Right, rectangle2Rect.Bottom);
            rectangle2Path.LineTo(rectangle2Rect.Left, rectangle2Rect.Bottom);
            rectangle2Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)(menuIconColor);
            canvas.DrawPath(rectangle2Path, paint);

            //// Bezier 7 Drawing
            var bezier7Rect = AppStyle.CacheForParentTrackerMenuIcon.Bezier7Rect;
            bezier7Rect.Set(158.42f, 186.25f, 158.42f + 16.27f, 186.25f + 12.8f);
            var bezier7Path = AppStyle.CacheForParentTrackerMenuIcon.Bezier7Path;
            bezier7Path.Reset();
            bezier7Path.MoveTo(158.42f, 191.94f);
            bezier7Path.LineTo(160.19f, 199.05f);
            bezier7Path.CubicTo(165.49f, 197.74f, 170.36f, 195.38f, 174.69f, 192.04f);
            bezier7Path.LineTo(170.19f, 186.25f);
            bezier7Path.CubicTo(166.67f, 188.96f, 162.71f, 190.87f, 158.42f, 191.94f);
            bezier7Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)(menuIconColor);
            canvas.DrawPath(bezier7Path, paint);

            //// Rectangle 3 Drawing
            var rectangle3Rect = AppStyle.CacheForParentTrackerMenuIcon.Rectangle3Rect;
            rectangle3Rect.Set(189.25f, 267.72f, 189.25f + 14.6f, 267.72f + 7.25f);
            var rectangle3Path = AppStyle.CacheForParentTrackerMenuIcon.Rectangle3Path;
            rectangle3Path.Reset();
            rectangle3Path.MoveTo(rectangle3Rect.Left, rectangle3Rect.Top);
            rectangle3Path.LineTo(rectangle3Rect.Right, rectangle3Rect.Top);
            rectangle3Path.LineTo(rectangle3Rect.Right, rectangle3Rect.Bottom);
            rectangle3Path.LineTo(rectangle3Rect.Left, rectangle3Rect.Bottom);
            rectangle3Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)(menuIconColor);
            canvas.DrawPath(rectangle3Path, paint);

            //// Bezier 8 Drawing
            var bezier8Rect = AppStyle.CacheForParentTrackerMenuIcon.Bezier8Rect;
            // The only dash with three curved edges; it bends around the leftmost point of the
            // route at x 96.55, between y 226.21 and 242.17.
            bezier8Rect.Set(96.55f, 226.21f, 96.55f + 8.03f, 226.21f + 15.96f);
            var bezier8Path = AppStyle.CacheForParentTrackerMenuIcon.Bezier8Path;
            bezier8Path.Reset();
            bezier8Path.MoveTo(103.9f, 233.94f);
            bezier8Path.CubicTo(103.9f, 231.8f, 104.1f, 229.66f, 104.5f, 227.58f);
            bezier8Path.LineTo(97.28f, 226.21f);
            bezier8Path.CubicTo(96.79f, 228.74f, 96.55f, 231.34f, 96.55f, 233.94f);
            bezier8Path.CubicTo(96.55f, 236.71f, 96.83f, 239.48f, 97.38f, 242.17f);
            bezier8Path.LineTo(104.58f, 240.71f);
            bezier8Path.CubicTo(104.13f, 238.5f, 103.9f, 236.22f, 103.9f, 233.94f);
            bezier8Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)(menuIconColor);
            canvas.DrawPath(bezier8Path, paint);

            //// Bezier 9 Drawing
            var bezier9Rect = AppStyle.CacheForParentTrackerMenuIcon.Bezier9Rect;
            bezier9Rect.Set(103.59f, 252.81f, 103.59f + 15.45f, 252.81f + 15.35f);
            var bezier9Path = AppStyle.CacheForParentTrackerMenuIcon.Bezier9Path;
            bezier9Path.Reset();
            bezier9Path.MoveTo(109.69f, 252.81f);
            bezier9Path.LineTo(103.59f, 256.91f);
            bezier9Path.CubicTo(106.63f, 261.38f, 110.46f, 265.17f, 114.97f, 268.16f);
            bezier9Path.LineTo(119.04f, 262.06f);
            bezier9Path.CubicTo(115.33f, 259.6f, 112.18f, 256.49f, 109.69f, 252.81f);
            bezier9Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)(menuIconColor);
            canvas.DrawPath(bezier9Path, paint);

            //// Rectangle 4 Drawing
            var rectangle4Rect = AppStyle.CacheForParentTrackerMenuIcon.Rectangle4Rect;
            rectangle4Rect.Set(121.3f, 121.97f, 121.3f + 14.6f, 121.97f + 7.25f);
            var rectangle4Path = AppStyle.CacheForParentTrackerMenuIcon.Rectangle4Path;
            rectangle4Path.Reset();
            rectangle4Path.MoveTo(rectangle4Rect.Left, rectangle4Rect.Top);
            rectangle4Path.LineTo(rectangle4Rect.Right, rectangle4Rect.Top);
            rectangle4Path.LineTo(rectangle4Rect.Right, rectangle4Rect.Bottom);
            rectangle4Path.LineTo(rectangle4Rect.Left, rectangle4Rect.Bottom);
            rectangle4Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)(menuIconColor);
            canvas.DrawPath(rectangle4Path, paint);

            //// Bezier 10 Drawing
            var bezier10Rect = AppStyle.CacheForParentTrackerMenuIcon.Bezier10Rect;
            // Curves out of the lower-left bend and straightens at x 137.76 into the bottom row
            // along y 267.67–275.
            bezier10Rect.Set(129.81f, 267.05f, 129.81f + 15.36f, 267.05f + 7.95f);
            var bezier10Path = AppStyle.CacheForParentTrackerMenuIcon.Bezier10Path;
            bezier10Path.Reset();
            bezier10Path.MoveTo(131.22f, 267.05f);
            bezier10Path.LineTo(129.81f, 274.24f);
            bezier10Path.CubicTo(132.41f, 274.74f, 135.09f, 275, 137.76f, 275);
            bezier10Path.LineTo(145.17f, 275);
            bezier10Path.LineTo(145.17f, 267.67f);
            bezier10Path.LineTo(137.76f, 267.67f);
            bezier10Path.CubicTo(135.56f, 267.67f, 133.36f, 267.46f, 131.22f, 267.05f);
            bezier10Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)(menuIconColor);
            canvas.DrawPath(bezier10Path, paint);

            //// Bezier 11 Drawing
            var bezier11Rect = AppStyle.CacheForParentTrackerMenuIcon.Bezier11Rect;
            // Counterpart of Bezier 10 on the upper side of the left bend: straight from x 144.69
            // back to 137.76 along y 192.87–200.2, then curving down toward the lower-left.
            bezier11Rect.Set(129.3f, 192.87f, 129.3f + 15.39f, 192.87f + 8.04f);
            var bezier11Path = AppStyle.CacheForParentTrackerMenuIcon.Bezier11Path;
            bezier11Path.Reset();
            bezier11Path.MoveTo(137.76f, 200.2f);
            bezier11Path.LineTo(144.69f, 200.2f);
            bezier11Path.LineTo(144.69f, 192.87f);
            bezier11Path.LineTo(137.76f, 192.87f);
            bezier11Path.CubicTo(134.91f, 192.87f, 132.06f, 193.16f, 129.3f, 193.74f);
            bezier11Path.LineTo(130.8f, 200.91f);
            bezier11Path.CubicTo(133.07f, 200.44f, 135.42f, 200.2f, 137.76f, 200.2f);
            bezier11Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)(menuIconColor);
            canvas.DrawPath(bezier11Path, paint);

            // Matches the Save at the top, removing this method's translate and scale from the
            // canvas.
            canvas.Restore();
        }

        /// <summary>
        /// Passes a 0,0–300,300 target with AspectFit. If the resized frame comes back as that same
        /// square, the full overload scales by 300/300 = 1 on both axes and draws at the literal
        /// design coordinates from the canvas origin.
        /// </summary>
        public static void DrawTermsNConditionIcon(Canvas canvas, int fillColor, int innerFillColor)
        {
            DrawTermsNConditionIcon(canvas, new RectF(0, 0, 300, 300), ResizingBehavior.AspectFit, fillColor, innerFillColor);
        }

        /// <summary>
        /// Draws in two colours: fillColor for a large disc carrying the outlines of two rounded
        /// link shapes, and innerFillColor for a document with text bars and for parts of the
        /// links, all painted over the disc. Save, fitting, translate, scale and Restore work as in
        /// the menu icon above, with this icon's own cache, so the two methods do not share paths.
        /// </summary>
        public static void DrawTermsNConditionIcon(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int fillColor, int innerFillColor)
        {
            var paint = AppStyle.CacheForTermsNConditionIcon.Paint;

            canvas.Save();

            var resizedFrame = AppStyle.CacheForTermsNConditionIcon.ResizedFrame;
            AppStyle.ResizingBehaviorApply(resizing, AppStyle.CacheForTermsNConditionIcon.OriginalFrame, targetFrame, resizedFrame);

            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300.0f, resizedFrame.Height() / 300.0f);

            //// Bezier Drawing
            var bezierRect = AppStyle.CacheForTermsNConditionIcon.BezierRect;
            // Five closed contours go into this one path and are filled by a single DrawPath, so
            // where they overlap the filled regions depend on the path's fill rule and each
            // contour's direction, not on drawing order.
            bezierRect.Set(5, 5, 295, 295);
            var bezierPath = AppStyle.CacheForTermsNConditionIcon.BezierPath;
            bezierPath.Reset();
            // First contour: a small tilted capsule, about (200.8, 82) to (245.6, 125.6), the
            // inside of the right-hand link.
            bezierPath.MoveTo(242.45f, 85.16f);
            bezierPath.CubicTo(244.54f, 87.13f, 245.58f, 89.68f, 245.58f, 92.46f);
            bezierPath.CubicTo(245.58f, 95.36f, 244.42f, 98.15f, 242.22f, 100.24f);
            bezierPath.LineTo(236.65f, 105.57f);
            bezierPath.LineTo(220.18f, 121.35f);
            bezierPath.CubicTo(215.77f, 125.52f, 208.12f, 125.64f, 203.94f, 121.58f);
            bezierPath.CubicTo(201.97f, 119.61f, 200.81f, 117.06f, 200.81f, 114.27f);
            bezierPath.CubicTo(200.81f, 111.37f, 201.97f, 108.59f, 204.17f, 106.5f);
            bezierPath.LineTo(226.33f, 85.27f);
            bezierPath.CubicTo(228.53f, 83.18f, 231.55f, 82.02f, 234.68f, 82.02f);
            bezierPath.CubicTo(237.58f, 82.14f, 240.36f, 83.18f, 242.45f, 85.16f);
            bezierPath.Close();
            // Second contour: the matching capsule for the left-hand link, about (134.6, 56.4) to
            // (179.4, 100).
            bezierPath.MoveTo(168.33f, 56.39f);
            bezierPath.CubicTo(165.2f, 56.39f, 162.18f, 57.55f, 159.98f, 59.64f);
            bezierPath.LineTo(137.94f, 80.86f);
            bezierPath.CubicTo(135.73f, 82.95f, 134.57f, 85.74f, 134.57f, 88.64f);
            bezierPath.CubicTo(134.57f, 91.42f, 135.62f, 93.97f, 137.7f, 95.94f);
            bezierPath.CubicTo(141.88f, 100, 149.65f, 99.89f, 153.94f, 95.71f);
            bezierPath.LineTo(171.46f, 78.89f);
            bezierPath.LineTo(175.98f, 74.48f);
            bezierPath.CubicTo(178.19f, 72.4f, 179.35f, 69.61f, 179.35f, 66.71f);
            bezierPath.CubicTo(179.35f, 63.93f, 178.19f, 61.26f, 176.22f, 59.4f);
            bezierPath.CubicTo(174.24f, 57.43f, 171.34f, 56.39f, 168.33f, 56.39f);
            bezierPath.Close();
            // Third contour: a circle of radius 145 around (150, 150) from four cubics. Each
            // control point lies 80.04 from its end point along the tangent, about 0.552 of the
            // radius, the usual factor for approximating a quarter circle with one cubic; 150 +
            // 80.04 gives the 230.04 seen below.
            bezierPath.MoveTo(295, 150);
            bezierPath.CubicTo(295, 230.04f, 230.04f, 295, 150, 295);
            bezierPath.CubicTo(69.96f, 295, 5, 230.04f, 5, 150);
            bezierPath.CubicTo(5, 69.96f, 69.96f, 5, 150, 5);
            bezierPath.CubicTo(230.04f, 5, 295, 69.96f, 295, 150);
            bezierPath.Close();
            // Fourth and fifth contours: the outer outlines of the left and right links, each
            // roughly 9 units outside its capsule; the left one reaches x 125.64 where its capsule
            // reaches 134.57.
            bezierPath.MoveTo(188.16f, 66.83f);
            bezierPath.CubicTo(188.16f, 61.61f, 186.08f, 56.74f, 182.36f, 53.14f);
            bezierPath.CubicTo(178.65f, 49.54f, 173.66f, 47.57f, 168.33f, 47.57f);
            bezierPath.CubicTo(162.88f, 47.57f, 157.77f, 49.66f, 153.83f, 53.37f);
            bezierPath.LineTo(133.06f, 73.21f);
            bezierPath.LineTo(131.67f, 74.48f);
            bezierPath.CubicTo(127.73f, 78.2f, 125.64f, 83.18f, 125.64f, 88.52f);
            bezierPath.CubicTo(125.64f, 93.74f, 127.73f, 98.61f, 131.44f, 102.21f);
            bezierPath.CubicTo(135.15f, 105.8f, 140.14f, 107.78f, 145.48f, 107.78f);
            bezierPath.CubicTo(150.93f, 107.78f, 156.03f, 105.69f, 159.86f, 101.98f);
            bezierPath.LineTo(182.02f, 80.75f);
            bezierPath.CubicTo(185.96f, 77.15f, 188.16f, 72.05f, 188.16f, 66.83f);
            bezierPath.Close();
            bezierPath.MoveTo(254.4f, 92.46f);
            bezierPath.CubicTo(254.4f, 87.24f, 252.31f, 82.37f, 248.6f, 78.78f);
            bezierPath.CubicTo(244.89f, 75.18f, 239.9f, 73.21f, 234.56f, 73.21f);
            bezierPath.CubicTo(229.11f, 73.21f, 224.01f, 75.3f, 220.18f, 79.01f);
            bezierPath.LineTo(203.36f, 95.13f);
            bezierPath.LineTo(198.02f, 100.24f);
            bezierPath.CubicTo(194.08f, 104.06f, 191.99f, 109.05f, 191.99f, 114.27f);
            bezierPath.CubicTo(191.99f, 119.49f, 194.08f, 124.36f, 197.79f, 127.96f);
            bezierPath.CubicTo(201.5f, 131.56f, 206.49f, 133.53f, 211.83f, 133.53f);
            bezierPath.CubicTo(217.28f, 133.53f, 222.38f, 131.44f, 226.21f, 127.73f);
            bezierPath.LineTo(248.37f, 106.5f);
            bezierPath.CubicTo(252.2f, 102.79f, 254.4f, 97.8f, 254.4f, 92.46f);
            bezierPath.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            // The disc and link outlines take fillColor; every shape after this uses
            // innerFillColor and is painted on top.
            paint.Color = (Color)(ColorWrapper)(fillColor);
            canvas.DrawPath(bezierPath, paint);

            //// Bezier 2 Drawing
            var bezier2Rect = AppStyle.CacheForTermsNConditionIcon.Bezier2Rect;
            // The document: an outline from x 46 to 236.8 and y 72.92 to 256.7 with rounded
            // corners, plus six bars. Its top and right edges cut around the two link outlines,
            // e.g. the top edge stops at x 133.41 and the right edge resumes only below y 117.52,
            // so the links keep fillColor there.
            bezier2Rect.Set(46, 72.92f, 46 + 190.8f, 72.92f + 183.78f);
            var bezier2Path = AppStyle.CacheForTermsNConditionIcon.Bezier2Path;
            bezier2Path.Reset();
            bezier2Path.MoveTo(226.26f, 127.54f);
            bezier2Path.CubicTo(222.44f, 131.27f, 217.23f, 133.36f, 211.91f, 133.36f);
            bezier2Path.CubicTo(206.58f, 133.36f, 201.6f, 131.38f, 197.9f, 127.77f);
            bezier2Path.CubicTo(194.08f, 124.16f, 192.11f, 119.27f, 192.11f, 114.03f);
            bezier2Path.CubicTo(192.11f, 108.67f, 194.31f, 103.66f, 198.13f, 99.94f);
            bezier2Path.LineTo(203.46f, 94.81f);
            bezier2Path.LineTo(173.12f, 94.81f);
            bezier2Path.LineTo(173.12f, 89.22f);
            bezier2Path.LineTo(173.12f, 89.22f);
            bezier2Path.LineTo(160.16f, 101.8f);
            bezier2Path.CubicTo(156.34f, 105.53f, 151.24f, 107.62f, 145.8f, 107.62f);
            bezier2Path.CubicTo(140.47f, 107.62f, 135.5f, 105.64f, 131.79f, 102.03f);
            bezier2Path.CubicTo(127.97f, 98.42f, 126, 93.53f, 126, 88.29f);
            bezier2Path.CubicTo(126, 82.93f, 128.09f, 77.92f, 132.02f, 74.2f);
            bezier2Path.LineTo(133.41f, 72.92f);
            bezier2Path.LineTo(57.58f, 72.92f);
            bezier2Path.CubicTo(51.21f, 72.92f, 46, 78.16f, 46, 84.56f);
            bezier2Path.LineTo(46, 223.16f);
            bezier2Path.CubicTo(46, 229.56f, 51.21f, 234.8f, 57.58f, 234.8f);
            bezier2Path.LineTo(109.56f, 234.8f);
            bezier2Path.LineTo(109.56f, 244.47f);
            bezier2Path.CubicTo(109.56f, 251.23f, 115.58f, 256.7f, 122.88f, 256.7f);
            bezier2Path.LineTo(223.49f, 256.7f);
            bezier2Path.CubicTo(230.78f, 256.7f, 236.8f, 251.11f, 236.8f, 244.47f);
            bezier2Path.LineTo(236.8f, 117.52f);
            bezier2Path.LineTo(226.26f, 127.54f);
            bezier2Path.Close();
            // Three bars on the left, x 71.82–148.69 and 8.85 high, with tops 32.85 apart at
            // 124.51, 157.35 and 190.2. Each is traced bottom edge first, right to left, the
            // opposite way round to the outline, so it is cut out of the document under either
            // fill rule and the disc shows through.
            bezier2Path.MoveTo(148.69f, 199.05f);
            bezier2Path.LineTo(71.82f, 199.05f);
            bezier2Path.LineTo(71.82f, 190.2f);
            bezier2Path.LineTo(148.58f, 190.2f);
            bezier2Path.LineTo(148.58f, 199.05f);
            bezier2Path.LineTo(148.69f, 199.05f);
            bezier2Path.Close();
            bezier2Path.MoveTo(148.69f, 166.21f);
            bezier2Path.LineTo(71.82f, 166.21f);
            bezier2Path.LineTo(71.82f, 157.35f);
            bezier2Path.LineTo(148.58f, 157.35f);
            bezier2Path.LineTo(148.58f, 166.21f);
            bezier2Path.LineTo(148.69f, 166.21f);
            bezier2Path.Close();
            bezier2Path.MoveTo(148.69f, 133.36f);
            bezier2Path.LineTo(71.82f, 133.36f);
            bezier2Path.LineTo(71.82f, 124.51f);
            bezier2Path.LineTo(148.58f, 124.51f);
            bezier2Path.LineTo(148.58f, 133.36f);
            bezier2Path.LineTo(148.69f, 133.36f);
            bezier2Path.Close();
            // Three shorter bars on the right, x 173.24–213.88, with tops at 164.58, 197.42 and
            // 230.26, again 32.85 apart; the lowest also has a thinner tail, 4.42 high, reaching
            // left to x 149.85.
            bezier2Path.MoveTo(213.88f, 239.11f);
            bezier2Path.LineTo(149.85f, 239.11f);
            bezier2Path.LineTo(149.85f, 234.69f);
            bezier2Path.LineTo(161.55f, 234.69f);
            bezier2Path.CubicTo(165.25f, 234.69f, 168.49f, 232.94f, 170.69f, 230.26f);
            bezier2Path.LineTo(170.69f, 230.26f);
            bezier2Path.LineTo(213.88f, 230.26f);
            bezier2Path.LineTo(213.88f, 239.11f);
            bezier2Path.Close();
            bezier2Path.MoveTo(213.88f, 206.27f);
            bezier2Path.LineTo(173.24f, 206.27f);
            bezier2Path.LineTo(173.24f, 197.42f);
            bezier2Path.LineTo(213.88f, 197.42f);
            bezier2Path.LineTo(213.88f, 206.27f);
            bezier2Path.Close();
            bezier2Path.MoveTo(213.88f, 173.43f);
            bezier2Path.LineTo(173.24f, 173.43f);
            bezier2Path.LineTo(173.24f, 164.58f);
            bezier2Path.LineTo(213.88f, 164.58f);
            bezier2Path.LineTo(213.88f, 173.43f);
            bezier2Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)(innerFillColor);
            canvas.DrawPath(bezier2Path, paint);

            //// Bezier 3 Drawing
            var bezier3Rect = AppStyle.CacheForTermsNConditionIcon.Bezier3Rect;
            // Repaints in innerFillColor the part of the right link's capsule that overlaps the
            // document below y 94.7; its curved edges follow the capsule from the first path, so
            // it only has an effect because it is drawn after that path.
            bezier3Rect.Set(200.79f, 94.7f, 200.79f + 35.78f, 94.7f + 29.65f);
            var bezier3Path = AppStyle.CacheForTermsNConditionIcon.Bezier3Path;
            bezier3Path.Reset();
            bezier3Path.MoveTo(200.79f, 114.03f);
            bezier3Path.CubicTo(200.79f, 116.82f, 201.95f, 119.39f, 203.92f, 121.37f);
            bezier3Path.CubicTo(208.2f, 125.44f, 215.84f, 125.33f, 220.13f, 121.13f);
            bezier3Path.LineTo(236.57f, 105.29f);
            bezier3Path.CubicTo(235.64f, 99.35f, 230.08f, 94.7f, 223.37f, 94.7f);
            bezier3Path.LineTo(216.19f, 94.7f);
            bezier3Path.LineTo(204.27f, 106.23f);
            bezier3Path.CubicTo(202.07f, 108.44f, 200.79f, 111.12f, 200.79f, 114.03f);
            bezier3Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)(innerFillColor);
            canvas.DrawPath(bezier3Path, paint);

            //// Bezier 4 Drawing
            var bezier4Rect = AppStyle.CacheForTermsNConditionIcon.Bezier4Rect;
            // The same for the left link's capsule: the part below the document's top edge at y
            // 72.8 is repainted in innerFillColor, again relying on coming after the first path.
            bezier4Rect.Set(134.8f, 72.8f, 134.8f + 36.82f, 72.8f + 25.81f);
            var bezier4Path = AppStyle.CacheForTermsNConditionIcon.Bezier4Path;
            bezier4Path.Reset();
            bezier4Path.MoveTo(161.66f, 72.8f);
            bezier4Path.LineTo(146.15f, 72.8f);
            bezier4Path.LineTo(138.16f, 80.49f);
            bezier4Path.CubicTo(135.96f, 82.58f, 134.8f, 85.38f, 134.8f, 88.29f);
            bezier4Path.CubicTo(134.8f, 91.09f, 135.84f, 93.65f, 137.93f, 95.63f);
            bezier4Path.CubicTo(142.09f, 99.7f, 149.85f, 99.59f, 154.14f, 95.39f);
            bezier4Path.LineTo(171.62f, 78.51f);
            bezier4Path.CubicTo(169.65f, 75.01f, 165.83f, 72.8f, 161.66f, 72.8f);
            bezier4Path.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = (Color)(ColorWrapper)(innerFillColor);
            canvas.DrawPath(bezier4Path, paint);

            // Matches the Save at the top of this method.
            canvas.Restore();
        }

        /// <summary>
        /// Same defaults as the terms overload, a 0,0–300,300 target with AspectFit, forwarded with
        /// both colours to the full DrawPrivacyPolicyIcon overload.
        /// </summary>
        public static void DrawPrivacyPolicyIcon(Canvas canvas, int fillColor, int innerFillColor)
        {
            DrawPrivacyPolicyIcon(canvas, new RectF(0, 0, 300, 300), ResizingBehavior.AspectFit, fillColor, innerFillColor);
        }
    }
}
