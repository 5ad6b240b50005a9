/*
 * Draws filled vector menu icons onto an Android Canvas in one colour each. Each icon has a short
 * overload that passes a 300×300 frame at the origin with AspectFit to a full overload. The full
 * overload saves the canvas and gets the fitted frame from ResizingBehaviorApply. It then
 * translates and scales so a 300-unit design box covers that frame, rebuilds a cached Path from
 * fixed design coordinates, fills it once with a cached anti-aliased Paint, and restores the
 * canvas. Holes inside the icons come from subpaths traced in the opposite direction within that
 * single fill, not from separate erase steps.
 */
using Android.Content;
using Android.Graphics;
using NordeRo.GlobalBooker.Models;
using NordeRo.Library.Models;

namespace NordeRo.GlobalBooker.CustomControl
{
    public partial class AppStyle
    {
        /// <summary>
        /// Draws the icon at its design size, with the colour forwarded unchanged to the full
        /// overload.
        /// </summary>
        public static void DrawPromocodeMenuIcon(Canvas canvas, int menuIconColor)
        {
            // If ResizingBehaviorApply returns the same 300×300 frame for this target, the
            // translate is (0,0) and the scale is 1, so design coordinates map one to one onto
            // canvas units.
            DrawPromocodeMenuIcon(canvas, new RectF(0.0f,0.0f,300.0f,300.0f), ResizingBehavior.AspectFit, menuIconColor);
        }

        /// <summary>
        /// targetFrame is in canvas units, and resizing decides how the 300×300 design box is
        /// fitted into it. The matching Save and Restore undo the translate and scale set up here.
        /// </summary>
        public static void DrawPromocodeMenuIcon(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int menuIconColor)
        {
            // The Paint comes from the per-icon cache and is reset further down before use, so
            // settings left on it by an earlier draw do not carry over.
            Paint paint = CacheForPromocodeMenuIcon.Paint;
            // Save pushes the current matrix and clip. The Restore at the end pops them, so these
            // two calls must stay paired or the caller's canvas keeps this icon's transform.
            canvas.Save();
            RectF resizedFrame = CacheForPromocodeMenuIcon.ResizedFrame;
            // resizedFrame is read in the next two lines as the fitted frame, so this call has to
            // run before the translate and scale.
            ResizingBehaviorApply(resizing, CacheForPromocodeMenuIcon.OriginalFrame, targetFrame, resizedFrame);
            // Translate comes before Scale so the offset stays in canvas units; in the other order
            // the offset itself would be scaled.
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            // Worked example: a fitted frame at (10,20) sized 48×48 gives a translate of (10,20)
            // and a scale of 48/300 = 0.16, so the design point (300,300) lands at (58,68). The
            // divisor is the fixed design size, so every coordinate below must stay inside the
            // 0–300 box.
            canvas.Scale(resizedFrame.Width() / 300.0F, resizedFrame.Height() / 300.0F);

            RectF bezierRect = CacheForPromocodeMenuIcon.BezierRect;
            // The extent of the outline in design units: x spans the full 0–300, and y runs from
            // the top corner at 8.14 to the bottom corner at 291.86.
            bezierRect.Set(0.0F, 8.14F, 300.0F, 291.86F);
            Path bezierPath = CacheForPromocodeMenuIcon.BezierPath;
            // Reset empties the cached Path. Without it, each draw would append another copy of
            // the shape to the segments from the previous call.
            bezierPath.Reset();
            // The first closed subpath is an S-shaped curve with two straight stubs, one near y 86
            // and one near y 226, that extend it vertically. It lies inside the large outline
            // drawn last.
            bezierPath.MoveTo(192.09F, 198.47F);
            bezierPath.CubicTo(189.05F, 201.15F, 185.4F, 203.34F, 181.11F, 204.95F);
            bezierPath.CubicTo(176.84F, 206.57F, 172.11F, 207.63F, 166.92F, 208.04F);
            bezierPath.LineTo(165.21F, 225.42F);
            bezierPath.CubicTo(165.14F, 225.88F, 165.03F, 226.25F, 164.84F, 226.55F);
            bezierPath.CubicTo(164.66F, 226.88F, 164.31F, 227.15F, 163.78F, 227.39F);
            bezierPath.CubicTo(163.29F, 227.59F, 162.56F, 227.75F, 161.68F, 227.89F);
            bezierPath.CubicTo(160.8F, 228.03F, 159.67F, 228.12F, 158.31F, 228.12F);
            bezierPath.CubicTo(156.58F, 228.12F, 155.19F, 228.03F, 154.15F, 227.87F);
            bezierPath.CubicTo(153.07F, 227.7F, 152.24F, 227.46F, 151.66F, 227.16F);
            bezierPath.CubicTo(151.04F, 226.88F, 150.67F, 226.48F, 150.48F, 226F);
            bezierPath.CubicTo(150.28F, 225.49F, 150.25F, 224.94F, 150.37F, 224.38F);
            bezierPath.LineTo(152.06F, 207.89F);
            bezierPath.CubicTo(149.73F, 207.58F, 147.53F, 207.15F, 145.48F, 206.6F);
            bezierPath.CubicTo(143.42F, 206.11F, 141.55F, 205.55F, 139.89F, 204.91F);
            bezierPath.CubicTo(138.21F, 204.29F, 136.75F, 203.66F, 135.53F, 203.02F);
            bezierPath.CubicTo(134.33F, 202.35F, 133.39F, 201.72F, 132.78F, 201.1F);
            bezierPath.CubicTo(132.14F, 200.46F, 131.7F, 199.56F, 131.42F, 198.35F);
            bezierPath.CubicTo(131.15F, 197.11F, 131.03F, 195.31F, 131.03F, 192.95F);
            bezierPath.CubicTo(131.03F, 191.09F, 131.08F, 189.59F, 131.19F, 188.39F);
            bezierPath.CubicTo(131.29F, 187.19F, 131.47F, 186.29F, 131.75F, 185.64F);
            bezierPath.CubicTo(132.03F, 185F, 132.37F, 184.55F, 132.78F, 184.3F);
            bezierPath.CubicTo(133.18F, 184.07F, 133.66F, 183.93F, 134.19F, 183.93F);
            bezierPath.CubicTo(134.89F, 183.93F, 135.92F, 184.33F, 137.28F, 185.15F);
            bezierPath.CubicTo(138.63F, 185.96F, 140.36F, 186.86F, 142.46F, 187.83F);
            bezierPath.CubicTo(144.58F, 188.8F, 147.14F, 189.7F, 150.14F, 190.49F);
            bezierPath.CubicTo(153.16F, 191.32F, 156.69F, 191.71F, 160.75F, 191.71F);
            bezierPath.CubicTo(167.08F, 191.71F, 171.78F, 190.55F, 174.86F, 188.18F);
            bezierPath.CubicTo(177.95F, 185.85F, 179.51F, 182.71F, 179.51F, 178.81F);
            bezierPath.CubicTo(179.51F, 176.22F, 178.83F, 174.08F, 177.53F, 172.39F);
            bezierPath.CubicTo(176.21F, 170.71F, 174.42F, 169.26F, 172.2F, 167.97F);
            bezierPath.CubicTo(169.98F, 166.69F, 167.49F, 165.54F, 164.68F, 164.55F);
            bezierPath.CubicTo(161.89F, 163.56F, 159.03F, 162.49F, 156.12F, 161.36F);
            bezierPath.CubicTo(153.19F, 160.23F, 150.33F, 158.9F, 147.55F, 157.37F);
            bezierPath.CubicTo(144.76F, 155.85F, 142.27F, 153.98F, 140.03F, 151.76F);
            bezierPath.CubicTo(137.82F, 149.55F, 136.06F, 146.85F, 134.72F, 143.69F);
            bezierPath.CubicTo(133.39F, 140.51F, 132.72F, 136.67F, 132.72F, 132.19F);
            bezierPath.CubicTo(132.72F, 128.14F, 133.43F, 124.44F, 134.75F, 121.12F);
            bezierPath.CubicTo(136.13F, 117.79F, 138.07F, 114.87F, 140.59F, 112.38F);
            bezierPath.CubicTo(143.15F, 109.9F, 146.28F, 107.88F, 149.98F, 106.33F);
            bezierPath.CubicTo(153.69F, 104.8F, 157.91F, 103.76F, 162.62F, 103.22F);
            bezierPath.LineTo(164.22F, 86.88F);
            bezierPath.CubicTo(164.29F, 86.46F, 164.42F, 86.09F, 164.61F, 85.79F);
            bezierPath.CubicTo(164.81F, 85.49F, 165.14F, 85.22F, 165.65F, 84.98F);
            bezierPath.CubicTo(166.18F, 84.73F, 166.87F, 84.55F, 167.72F, 84.45F);
            bezierPath.CubicTo(168.6F, 84.34F, 169.73F, 84.29F, 171.12F, 84.29F);
            bezierPath.CubicTo(172.82F, 84.29F, 174.21F, 84.38F, 175.34F, 84.54F);
            bezierPath.CubicTo(176.43F, 84.7F, 177.26F, 84.92F, 177.86F, 85.22F);
            bezierPath.CubicTo(178.46F, 85.51F, 178.83F, 85.91F, 179.03F, 86.41F);
            bezierPath.CubicTo(179.17F, 86.88F, 179.26F, 87.41F, 179.26F, 88.03F);
            bezierPath.LineTo(177.63F, 103.38F);
            bezierPath.CubicTo(179.15F, 103.58F, 180.74F, 103.88F, 182.42F, 104.25F);
            bezierPath.CubicTo(184.09F, 104.64F, 185.66F, 105.08F, 187.13F, 105.61F);
            bezierPath.CubicTo(188.59F, 106.12F, 189.92F, 106.67F, 191.12F, 107.23F);
            bezierPath.CubicTo(192.3F, 107.8F, 193.13F, 108.31F, 193.61F, 108.77F);
            bezierPath.CubicTo(194.05F, 109.23F, 194.42F, 109.68F, 194.65F, 110.16F);
            bezierPath.CubicTo(194.89F, 110.62F, 195.09F, 111.18F, 195.21F, 111.86F);
            bezierPath.CubicTo(195.35F, 112.53F, 195.44F, 113.34F, 195.49F, 114.29F);
            bezierPath.CubicTo(195.55F, 115.23F, 195.56F, 116.34F, 195.56F, 117.57F);
            bezierPath.CubicTo(195.56F, 119.25F, 195.55F, 120.64F, 195.46F, 121.72F);
            bezierPath.CubicTo(195.39F, 122.8F, 195.21F, 123.63F, 195.02F, 124.21F);
            bezierPath.CubicTo(194.79F, 124.77F, 194.56F, 125.14F, 194.28F, 125.34F);
            bezierPath.CubicTo(193.99F, 125.53F, 193.68F, 125.62F, 193.29F, 125.62F);
            bezierPath.CubicTo(192.6F, 125.62F, 191.58F, 125.27F, 190.2F, 124.58F);
            bezierPath.CubicTo(188.86F, 123.87F, 187.2F, 123.11F, 185.22F, 122.3F);
            bezierPath.CubicTo(183.25F, 121.49F, 180.97F, 120.71F, 178.43F, 120.01F);
            bezierPath.CubicTo(175.83F, 119.32F, 173.01F, 118.97F, 169.92F, 118.97F);
            bezierPath.CubicTo(167.1F, 118.97F, 164.68F, 119.23F, 162.71F, 119.78F);
            bezierPath.CubicTo(160.69F, 120.31F, 159.07F, 121.07F, 157.83F, 122.04F);
            bezierPath.CubicTo(156.58F, 123.03F, 155.65F, 124.19F, 155.06F, 125.53F);
            bezierPath.CubicTo(154.46F, 126.89F, 154.16F, 128.39F, 154.16F, 130.01F);
            bezierPath.CubicTo(154.16F, 132.56F, 154.85F, 134.69F, 156.19F, 136.42F);
            bezierPath.CubicTo(157.55F, 138.15F, 159.33F, 139.63F, 161.61F, 140.89F);
            bezierPath.CubicTo(163.83F, 142.14F, 166.39F, 143.27F, 169.23F, 144.29F);
            bezierPath.CubicTo(172.09F, 145.33F, 174.97F, 146.41F, 177.92F, 147.54F);
            bezierPath.CubicTo(180.88F, 148.69F, 183.78F, 150.01F, 186.62F, 151.49F);
            bezierPath.CubicTo(189.46F, 152.97F, 191.96F, 154.81F, 194.21F, 157.02F);
            bezierPath.CubicTo(196.41F, 159.2F, 198.21F, 161.85F, 199.55F, 164.97F);
            bezierPath.CubicTo(200.89F, 168.08F, 201.58F, 171.84F, 201.58F, 176.22F);
            bezierPath.CubicTo(201.58F, 180.86F, 200.77F, 185.07F, 199.11F, 188.8F);
            bezierPath.CubicTo(197.47F, 192.54F, 195.12F, 195.77F, 192.09F, 198.47F);
            bezierPath.Close();
            // This is a circle of radius 90.71 − 59.65 = 31.06 centred at (59.65, 67.91). It is
            // traced bottom, left, top, right, which is clockwise on screen, while the outer
            // outline runs counter-clockwise. Under the winding or the even-odd rule, the circle
            // is therefore left unfilled as a hole.
            bezierPath.MoveTo(59.65F, 98.97F);
            bezierPath.CubicTo(42.49F, 98.97F, 28.59F, 85.07F, 28.59F, 67.91F);
            bezierPath.CubicTo(28.59F, 50.76F, 42.49F, 36.85F, 59.65F, 36.85F);
            bezierPath.CubicTo(76.8F, 36.85F, 90.71F, 50.76F, 90.71F, 67.91F);
            bezierPath.CubicTo(90.71F, 85.07F, 76.8F, 98.97F, 59.65F, 98.97F);
            bezierPath.Close();
            // The outer polygon is traced from the top edge along to the left, down the left side
            // to (8.29, 130.69), out to the bottom corner at (193.59, 291.86), across to the right
            // corner at (300, 169.51), and back to the start.
            bezierPath.MoveTo(115.06F, 8.62F);
            bezierPath.LineTo(115.06F, 8.58F);
            bezierPath.LineTo(115.02F, 8.6F);
            bezierPath.LineTo(114.49F, 8.14F);
            bezierPath.LineTo(57.55F, 12.15F);
            bezierPath.LineTo(0.0F, 15.71F);
            bezierPath.LineTo(4.15F, 73.19F);
            bezierPath.LineTo(8.08F, 130.49F);
            bezierPath.LineTo(8.29F, 130.69F);
            bezierPath.LineTo(193.59F, 291.86F);
            bezierPath.LineTo(300.0F, 169.51F);
            bezierPath.LineTo(115.06F, 8.62F);
            bezierPath.Close();
            // Reset clears any style, colour or shader left on the cached Paint. Flags is then
            // assigned, not OR-ed, so AntiAlias is the only flag set.
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            // menuIconColor is a packed ARGB int whose top byte is alpha. A colour passed without
            // it, such as 0x3366CC, has alpha 0 and draws nothing visible.
            paint.Color = new Color(menuIconColor);
            // One DrawPath fills all subpaths together, which is what lets the opposite-direction
            // circle cancel out and show as a hole.
            canvas.DrawPath(bezierPath, paint);
            // This pops the translate and scale pushed by Save, so later drawing on the same
            // canvas is not shifted or scaled.
            canvas.Restore();
        }

        /// <summary>
        /// Uses the same default 300×300 frame at the origin with AspectFit, forwarding the colour.
        /// </summary>
        public static void DrawBookATaxiMenuIcon(Canvas canvas, int menuIconColor)
        {
            DrawBookATaxiMenuIcon(canvas, new RectF(0.0F, 0.0F, 300.0F, 300.0F), ResizingBehavior.AspectFit, menuIconColor);
        }

        /// <summary>
        /// One path combines two wheel circles with a body outline whose lower edge bulges down
        /// around each wheel. The transform, reset and fill steps match the promocode icon.
        /// </summary>
        public static void DrawBookATaxiMenuIcon(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int menuIconColor)
        {
            Paint paint1 = CacheForBookATaxiMenuIcon.Paint;
            canvas.Save();
            RectF resizedFrame = CacheForBookATaxiMenuIcon.ResizedFrame;
            // The fitted frame must be computed before the translate and scale below read it.
            ResizingBehaviorApply(resizing, CacheForBookATaxiMenuIcon.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300.0F, resizedFrame.Height() / 300.0F);
            RectF carBezierRect = CacheForBookATaxiMenuIcon.CarBezierRect;
            // The body's extent: full width, with y running from the roof near 65.24 to the bottom
            // of the wheel arches at 234.74.
            carBezierRect.Set(0.0F, 65.24F, 300.0F, 234.74F);
            Path carBezierPath = CacheForBookATaxiMenuIcon.CarBezierPath;
            // The path is cleared so segments from an earlier draw are not appended to.
            carBezierPath.Reset();
            // Right wheel: centre (217.69, 201.98) and radius 236.26 − 217.69 = 18.57, traced
            // bottom, left, top, right, which is clockwise on screen.
            carBezierPath.MoveTo(217.69F, 220.55F);
            carBezierPath.CubicTo(207.45F, 220.55F, 199.12F, 212.22F, 199.12F, 201.98F);
            carBezierPath.CubicTo(199.12F, 191.74F, 207.45F, 183.41F, 217.69F, 183.41F);
            carBezierPath.CubicTo(227.93F, 183.41F, 236.26F, 191.74F, 236.26F, 201.98F);
            carBezierPath.CubicTo(236.26F, 212.22F, 227.93F, 220.55F, 217.69F, 220.55F);
            carBezierPath.Close();
            // Left wheel, with the same radius 18.57 and centre (89.35, 201.98).
            carBezierPath.MoveTo(89.35F, 220.55F);
            carBezierPath.CubicTo(79.11F, 220.55F, 70.78F, 212.22F, 70.78F, 201.98F);
            carBezierPath.CubicTo(70.78F, 191.74F, 79.11F, 183.41F, 89.35F, 183.41F);
            carBezierPath.CubicTo(99.59F, 183.41F, 107.92F, 191.74F, 107.92F, 201.98F);
            carBezierPath.CubicTo(107.92F, 212.22F, 99.59F, 220.55F, 89.35F, 220.55F);
            carBezierPath.Close();
            // The body outline runs counter-clockwise on screen, from the right side over the roof
            // and down the left. Because the wheels run the other way, each wheel circle is cut
            // out of the body, leaving a ring between the hole and the arch below.
            carBezierPath.MoveTo(286.94F, 133.24F);
            carBezierPath.CubicTo(280.62F, 127.0F, 266.14F, 123.64F, 246.39F, 119.58F);
            carBezierPath.CubicTo(243.09F, 118.91F, 239.22F, 118.11F, 236.68F, 117.5F);
            carBezierPath.CubicTo(234.69F, 112.98F, 231.18F, 103.95F, 228.68F, 97.54F);
            carBezierPath.CubicTo(220.37F, 76.22F, 219.02F, 73.23F, 216.64F, 70.85F);
            carBezierPath.CubicTo(213.64F, 67.85F, 211.65F, 65.86F, 155.09F, 65.3F);
            carBezierPath.CubicTo(97.89F, 64.78F, 95.02F, 67.57F, 91.74F, 70.85F);
            carBezierPath.CubicTo(88.61F, 73.98F, 85.12F, 80.65F, 75.54F, 100.47F);
            carBezierPath.CubicTo(72.66F, 106.4F, 68.91F, 114.15F, 66.94F, 117.7F);
            carBezierPath.CubicTo(64.25F, 118.56F, 59.27F, 119.84F, 55.1F, 120.92F);
            carBezierPath.CubicTo(24.0F, 128.97F, 9.31F, 134.2F, 4.44F, 143.87F);
            carBezierPath.CubicTo(-1.81F, 156.31F, 0.14F, 185.72F, 0.88F, 194.44F);
            carBezierPath.CubicTo(1.33F, 199.71F, 5.74F, 203.75F, 11.02F, 203.75F);
            // The arch around the left wheel runs from x 57.52 to 121.19 along y 203.75 and dips
            // to y 234.74, giving it a radius of about 31 to 32 units. The wheel's cut-out of
            // radius 18.57 sits fully inside it.
            carBezierPath.LineTo(57.52F, 203.75F);
            carBezierPath.CubicTo(57.99F, 220.91F, 72.07F, 234.74F, 89.35F, 234.74F);
            carBezierPath.CubicTo(106.63F, 234.74F, 120.71F, 220.91F, 121.19F, 203.75F);
            carBezierPath.LineTo(186.3F, 203.75F);
            // The right arch, from 186.3 to 249.97, is centred at x 218.13. That is 0.44 off the
            // wheel centre at 217.69, so the ring around this wheel is slightly uneven.
            carBezierPath.CubicTo(186.77F, 220.91F, 200.85F, 234.74F, 218.13F, 234.74F);
            carBezierPath.CubicTo(235.41F, 234.74F, 249.49F, 220.91F, 249.97F, 203.75F);
            carBezierPath.LineTo(289.82F, 203.75F);
            carBezierPath.CubicTo(292.62F, 203.75F, 295.3F, 202.59F, 297.22F, 200.56F);
            carBezierPath.CubicTo(299.14F, 198.52F, 300.14F, 195.78F, 299.98F, 192.99F);
            carBezierPath.CubicTo(298.67F, 170.32F, 295.34F, 141.57F, 286.94F, 133.24F);
            carBezierPath.Close();
            // Clears settings left by earlier use of the cached Paint before setting
            // anti-aliasing, fill style and colour.
            paint1.Reset();
            paint1.Flags = PaintFlags.AntiAlias;
            paint1.SetStyle(Paint.Style.Fill);
            paint1.Color = new Color(menuIconColor);
            canvas.DrawPath(carBezierPath, paint1);
            // Pops the transform so it does not leak into the caller's later drawing.
            canvas.Restore();
        }

        /// <summary>
        /// Draws this icon at its 300×300 design size with AspectFit.
        /// </summary>
        public static void DrawBookingMenuIcon(Canvas canvas, int menuIconColor)
        {
            DrawBookingMenuIcon(canvas, new RectF(0.0F, 0.0F, 300.0F, 300.0F), ResizingBehavior.AspectFit, menuIconColor);
        }

        /// <summary>
        /// One path combines an outer rounded rectangle with a notched top-right corner, a matching
        /// inner outline, and five rounded bars inside.
        /// </summary>
        public static void DrawBookingMenuIcon(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int menuIconColor)
        {
            Paint paint1 = CacheForBookingMenuIcon.Paint;
            canvas.Save();
            RectF resizedFrame = CacheForBookingMenuIcon.ResizedFrame;
            ResizingBehaviorApply(resizing, CacheForBookingMenuIcon.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300.0F, resizedFrame.Height() / 300.0F);
            RectF viewRect = CacheForBookingMenuIcon.ViewRect;
            // The shape spans x 37.2 to 262.8. It is centred because 37.2 + 262.8 = 300, it is
            // 225.6 units wide, and it fills the full 300 height.
            viewRect.Set(37.2f, 0.0F, 262.80F, 300.0F);
            Path viewPath = CacheForBookingMenuIcon.ViewPath;
            viewPath.Reset();
            // The outer outline is traced counter-clockwise on screen: across the notch, up to the
            // top edge, down the left side, along the bottom and up the right side.
            viewPath.MoveTo(236.95F, 56.25F);
            viewPath.LineTo(225.2F, 56.25F);
            viewPath.LineTo(213.45F, 56.25F);
            viewPath.CubicTo(209.56F, 56.25F, 206.4F, 52.57F, 206.4F, 48.05F);
            viewPath.LineTo(206.4F, 37.5F);
            viewPath.LineTo(206.4F, 26.95F);
            viewPath.CubicTo(206.4F, 12.09F, 194.8F, 0.0F, 180.55F, 0.0F);
            viewPath.LineTo(168.8F, 0.0F);
            viewPath.LineTo(63.05F, 0.0F);
            viewPath.CubicTo(48.79F, 0.0F, 37.2F, 12.09F, 37.2F, 26.95F);
            viewPath.LineTo(37.2F, 273.05F);
            viewPath.CubicTo(37.2F, 287.91F, 48.79F, 300.0F, 63.05F, 300.0F);
            viewPath.LineTo(236.95F, 300.0F);
            viewPath.CubicTo(251.2F, 300.0F, 262.8F, 287.91F, 262.8F, 273.05F);
            viewPath.LineTo(262.8F, 93.75F);
            viewPath.LineTo(262.8F, 83.2F);
            viewPath.CubicTo(262.8F, 68.33F, 251.2F, 56.25F, 236.95F, 56.25F);
            viewPath.Close();
            // The inner outline sits 18.8 units inside the outer one (262.8 − 244.0) and is traced
            // clockwise. Under either winding or even-odd filling, the band between the two
            // outlines is filled and the interior stays empty.
            viewPath.MoveTo(244.0F, 273.05F);
            viewPath.CubicTo(244.0F, 277.57F, 240.83F, 281.25F, 236.95F, 281.25F);
            viewPath.LineTo(63.05F, 281.25F);
            viewPath.CubicTo(59.17F, 281.25F, 56.0F, 277.57F, 56.0F, 273.05F);
            viewPath.LineTo(56.0F, 26.95F);
            viewPath.CubicTo(56.0F, 22.43F, 59.17F, 18.75F, 63.05F, 18.75F);
            viewPath.LineTo(168.8F, 18.75F);
            viewPath.LineTo(180.55F, 18.75F);
            viewPath.CubicTo(184.43F, 18.75F, 187.6F, 22.43F, 187.6F, 26.95F);
            viewPath.LineTo(187.6F, 37.5F);
            viewPath.LineTo(187.6F, 48.05F);
            viewPath.CubicTo(187.6F, 62.91f, 199.19F, 75.0F, 213.45F, 75.0F);
            viewPath.LineTo(225.2F, 75.0F);
            viewPath.LineTo(236.95F, 75.0F);
            viewPath.CubicTo(240.83F, 75.0F, 244.0F, 78.68F, 244.0F, 83.2F);
            viewPath.LineTo(244.0F, 93.75F);
            viewPath.LineTo(244.0F, 273.05F);
            viewPath.Close();
            // The first bar is the short one, running from x 84.2 to 159.4 between y 75 and 93.75.
            // It is 18.75 tall, with round ends of radius about 9.4.
            viewPath.MoveTo(84.2F, 93.75F);
            viewPath.LineTo(159.4F, 93.75F);
            viewPath.CubicTo(164.6F, 93.75F, 168.8F, 89.56F, 168.8F, 84.38F);
            viewPath.CubicTo(168.8F, 79.19F, 164.6F, 75.0F, 159.4F, 75.0F);
            viewPath.LineTo(84.2F, 75.0F);
            viewPath.CubicTo(79.0F, 75.0F, 74.8F, 79.19F, 74.8F, 84.38F);
            viewPath.CubicTo(74.8F, 89.56F, 79.0F, 93.75F, 84.2F, 93.75F);
            viewPath.Close();
            // The other four bars run from x 84.2 to 215.8 and start every 37.5 units (112.5, 150,
            // 187.5, 225), leaving an 18.75 gap between bars. They lie in the empty interior, so
            // they come out filled whichever way they are traced.
            viewPath.MoveTo(215.8F, 112.5F);
            viewPath.LineTo(84.2F, 112.5F);
            viewPath.CubicTo(79.0F, 112.5F, 74.8F, 116.69F, 74.8F, 121.88F);
            viewPath.CubicTo(74.8F, 127.06F, 79.0F, 131.25F, 84.2F, 131.25F);
            viewPath.LineTo(215.8F, 131.25F);
            viewPath.CubicTo(220.99F, 131.25F, 225.2F, 127.06F, 225.2F, 121.88F);
            viewPath.CubicTo(225.2F, 116.69F, 220.99F, 112.5F, 215.8F, 112.5F);
            viewPath.Close();
            viewPath.MoveTo(215.8F, 150F);
            viewPath.LineTo(84.2F, 150F);
            viewPath.CubicTo(79.0F, 150F, 74.8F, 154.19F, 74.8F, 159.38F);
            viewPath.CubicTo(74.8F, 164.56F, 79.0F, 168.75F, 84.2F, 168.75F);
            viewPath.LineTo(215.8F, 168.75F);
            viewPath.CubicTo(220.99F, 168.75F, 225.2F, 164.56F, 225.2F, 159.38F);
            viewPath.CubicTo(225.2F, 154.19F, 220.99F, 150.0F, 215.8F, 150.0F);
            viewPath.Close();
            viewPath.MoveTo(215.8F, 187.5F);
            viewPath.LineTo(84.2F, 187.5F);
            viewPath.CubicTo(79.0F, 187.5F, 74.8F, 191.69F, 74.8F, 196.87F);
            viewPath.CubicTo(74.8F, 202.05F, 79.0F, 206.25F, 84.2F, 206.25F);
            viewPath.LineTo(215.8F, 206.25F);
            viewPath.CubicTo(220.99F, 206.25F, 225.2F, 202.05F, 225.2F, 196.87F);
            viewPath.CubicTo(225.2F, 191.69F, 220.99F, 187.5F, 215.8F, 187.5F);
            viewPath.Close();
            viewPath.MoveTo(215.8F, 225.0F);
            viewPath.LineTo(84.2F, 225.0F);
            viewPath.CubicTo(79.0F, 225.0F, 74.8F, 229.19F, 74.8F, 234.38F);
            viewPath.CubicTo(74.8F, 239.55F, 79.0F, 243.75F, 84.2F, 243.75F);
            viewPath.LineTo(215.8F, 243.75F);
            viewPath.CubicTo(220.99F, 243.75F, 225.2F, 239.55F, 225.2F, 234.38F);
            viewPath.CubicTo(225.2F, 229.19F, 220.99F, 225.0F, 215.8F, 225.0F);
            viewPath.Close();
            paint1.Reset();
            paint1.Flags = PaintFlags.AntiAlias;
            paint1.SetStyle(Paint.Style.Fill);
            paint1.Color = new Color(menuIconColor);
            canvas.DrawPath(viewPath, paint1);
            // Restores the caller's canvas transform.
            canvas.Restore();
        }

        /// <summary>
        /// Takes menuButtonColor instead of menuIconColor but forwards it to the full overload the
        /// same way.
        /// </summary>
        public static void DrawMenuIcon(Canvas canvas, int menuButtonColor)
        {
            DrawMenuIcon(canvas, new RectF(0.0F, 0.0F, 300.0F, 300.0F), ResizingBehavior.AspectFit, menuButtonColor);
        }

        /// <summary>
        /// One path holds three horizontal bars with rounded ends. They do not overlap, so their
        /// tracing direction does not change what is filled.
        /// </summary>
        public static void DrawMenuIcon(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int menuButtonColor)
        {
            Paint paint = CacheForMenuIcon.Paint;
            canvas.Save();
            RectF resizedFrame = CacheForMenuIcon.ResizedFrame;
            ResizingBehaviorApply(resizing, CacheForMenuIcon.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300.0F, resizedFrame.Height() / 300.0F);
            RectF menuIconCanvasmenuIconGroupRect = CacheForMenuIcon.MenuIconCanvasmenuIconGroupRect;
            // The extent runs from the top of the first bar at 12.9 to the bottom of the third at
            // 287.05.
            menuIconCanvasmenuIconGroupRect.Set(0.0F, 12.9f, 300.0F, 287.05f);
            Path menuIconCanvasmenuIconGroupPath = CacheForMenuIcon.MenuIconCanvasmenuIconGroupPath;
            menuIconCanvasmenuIconGroupPath.Reset();
            // The top bar runs from y 12.9 to 61.33, making it 48.43 tall, with end caps of radius
            // about 23.7 spanning x 0.12 to 300. It is followed by a gap of 64.49 units before the
            // middle bar.
            menuIconCanvasmenuIconGroupPath.MoveTo(23.79F, 12.9F);
            menuIconCanvasmenuIconGroupPath.LineTo(276.33F, 12.9F);
            menuIconCanvasmenuIconGroupPath.CubicTo(289.37F, 12.9F, 300F, 23.53F, 300F, 36.57F);
            menuIconCanvasmenuIconGroupPath.LineTo(300F, 37.66F);
            menuIconCanvasmenuIconGroupPath.CubicTo(300F, 50.7F, 289.37F, 61.33F, 276.33F, 61.33F);
            menuIconCanvasmenuIconGroupPath.LineTo(23.79F, 61.33F);
            menuIconCanvasmenuIconGroupPath.CubicTo(10.75F, 61.33F, 0.12F, 50.7F, 0.12F, 37.66F);
            menuIconCanvasmenuIconGroupPath.LineTo(0.12F, 36.69F);
            menuIconCanvasmenuIconGroupPath.CubicTo(0.12F, 23.53F, 10.63F, 12.9F, 23.79F, 12.9F);
            menuIconCanvasmenuIconGroupPath.Close();
            // The middle bar runs from y 125.82 to 174.13 and starts at its lower right corner,
            // working leftwards.
            menuIconCanvasmenuIconGroupPath.MoveTo(275.85F, 174.13F);
            menuIconCanvasmenuIconGroupPath.LineTo(24.15F, 174.13F);
            menuIconCanvasmenuIconGroupPath.CubicTo(10.87F, 174.13F, 0F, 163.26F, 0F, 149.98F);
            menuIconCanvasmenuIconGroupPath.LineTo(0F, 149.98F);
            menuIconCanvasmenuIconGroupPath.CubicTo(0F, 136.69F, 10.87F, 125.82F, 24.15F, 125.82F);
            menuIconCanvasmenuIconGroupPath.LineTo(275.72F, 125.82F);
            menuIconCanvasmenuIconGroupPath.CubicTo(289.01F, 125.82F, 299.88F, 136.69F, 299.88F, 149.98F);
            menuIconCanvasmenuIconGroupPath.LineTo(299.88F, 149.98F);
            menuIconCanvasmenuIconGroupPath.CubicTo(300F, 163.26F, 289.13F, 174.13F, 275.85F, 174.13F);
            menuIconCanvasmenuIconGroupPath.Close();
            // The bottom bar is the middle bar shifted down by 238.74 − 125.82 = 112.92.
            menuIconCanvasmenuIconGroupPath.MoveTo(275.85F, 287.05F);
            menuIconCanvasmenuIconGroupPath.LineTo(24.15F, 287.05F);
            menuIconCanvasmenuIconGroupPath.CubicTo(10.87F, 287.05F, 0F, 276.18F, 0F, 262.9F);
            menuIconCanvasmenuIconGroupPath.LineTo(0F, 262.9F);
            menuIconCanvasmenuIconGroupPath.CubicTo(0F, 249.61F, 10.87F, 238.74F, 24.15F, 238.74F);
            menuIconCanvasmenuIconGroupPath.LineTo(275.72F, 238.74F);
            menuIconCanvasmenuIconGroupPath.CubicTo(289.01F, 238.74F, 299.88F, 249.61F, 299.88F, 262.9F);
            menuIconCanvasmenuIconGroupPath.LineTo(299.88F, 262.9F);
            menuIconCanvasmenuIconGroupPath.CubicTo(300F, 276.18F, 289.13F, 287.05F, 275.85F, 287.05F);
            menuIconCanvasmenuIconGroupPath.Close();
            paint.Reset();
            paint.Flags = PaintFlags.AntiAlias;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = new Color(menuButtonColor);
            canvas.DrawPath(menuIconCanvasmenuIconGroupPath, paint);
            // Pops the transform set up before drawing.
            canvas.Restore();
        }

        /// <summary>
        /// Draws this icon at the 300×300 design size with AspectFit.
        /// </summary>
        public static void DrawHomeMenuIcon(Canvas canvas, int menuIconColor)
        {
            DrawHomeMenuIcon(canvas, new RectF(0.0F, 0.0F, 300.0F, 300.0F), ResizingBehavior.AspectFit, menuIconColor);
        }

        /// <summary>
        /// Four subpaths share one fill: a roof band, a teardrop cut-out, a house body and a dot
        /// inside the teardrop. The nesting and tracing directions below decide which parts are
        /// filled.
        /// </summary>
        public static void DrawHomeMenuIcon(Canvas canvas, RectF targetFrame, ResizingBehavior resizing, int menuIconColor)
        {
            Paint paint1 = CacheForHomeMenuIcon.Paint;
            canvas.Save();
            RectF resizedFrame = CacheForHomeMenuIcon.ResizedFrame;
            ResizingBehaviorApply(resizing, CacheForHomeMenuIcon.OriginalFrame, targetFrame, resizedFrame);
            canvas.Translate(resizedFrame.Left, resizedFrame.Top);
            canvas.Scale(resizedFrame.Width() / 300.0F, resizedFrame.Height() / 300.0F);
            RectF homeMenuPathRect = CacheForHomeMenuIcon.HomeMenuPathRect;
            homeMenuPathRect.Set(0.0f, 10.25f, 300.0F, 289.75f);
            Path homeMenuPathPath = CacheForHomeMenuIcon.HomeMenuPathPath;
            homeMenuPathPath.Reset();
            // The roof band runs from its right end at (295.3, 130.93) up to the peak near y 10
            // and down to the left end, with its inner edge meeting at (150.03, 41.98). Its
            // rounded ends reach slightly past x 0 and x 300 through control points such as (−1.6,
            // 144.47) and (301.66, 144.47).
            homeMenuPathPath.MoveTo(295.3F, 130.93F);
            homeMenuPathPath.LineTo(158.9F, 13.58F);
            homeMenuPathPath.CubicTo(153.75F, 9.14F, 146.19F, 9.14F, 141.16F, 13.58F);
            homeMenuPathPath.LineTo(4.76F, 130.93F);
            homeMenuPathPath.CubicTo(-1F, 135.84F, -1.6F, 144.47F, 3.32F, 150.1F);
            homeMenuPathPath.CubicTo(8.23F, 155.86F, 16.86F, 156.46F, 22.5F, 151.54F);
            homeMenuPathPath.LineTo(150.03F, 41.98F);
            homeMenuPathPath.LineTo(277.44F, 151.54F);
            homeMenuPathPath.CubicTo(279.96F, 153.7F, 283.2F, 154.78F, 286.31F, 154.78F);
            homeMenuPathPath.CubicTo(290.15F, 154.78F, 293.99F, 153.22F, 296.62F, 150.1F);
            homeMenuPathPath.CubicTo(301.66F, 144.47F, 300.94F, 135.84F, 295.3F, 130.93F);
            homeMenuPathPath.Close();
            // A dot of radius 180.71 − 150.03 = 30.68, centred at (150.03, 167.13) and traced
            // clockwise on screen.
            homeMenuPathPath.MoveTo(150.03F, 136.44F);
            homeMenuPathPath.CubicTo(166.93F, 136.44F, 180.71F, 150.22F, 180.71F, 167.13F);
            homeMenuPathPath.CubicTo(180.71F, 184.03F, 166.93F, 197.81F, 150.03F, 197.81F);
            homeMenuPathPath.CubicTo(133.13F, 197.81F, 119.35F, 184.03F, 119.35F, 167.13F);
            homeMenuPathPath.CubicTo(119.35F, 150.22F, 133.13F, 136.44F, 150.03F, 136.44F);
            homeMenuPathPath.Close();
            // The house body is traced counter-clockwise from its top near y 61, down the left
            // wall at x 40.48, along the bottom at 289.75 and up the right wall at 259.7. Its top
            // sits about 19 units below the roof's inner point at 41.98, so the two do not touch.
            homeMenuPathPath.MoveTo(154.46F, 61.04F);
            homeMenuPathPath.CubicTo(151.95F, 58.89F, 148.11F, 58.89F, 145.6F, 61.04F);
            homeMenuPathPath.LineTo(42.87F, 149.63F);
            homeMenuPathPath.CubicTo(41.31F, 150.94F, 40.48F, 152.86F, 40.48F, 154.78F);
            homeMenuPathPath.LineTo(40.48F, 282.92F);
            homeMenuPathPath.CubicTo(40.48F, 286.63F, 43.59F, 289.75F, 47.31F, 289.75F);
            homeMenuPathPath.LineTo(252.87F, 289.75F);
            homeMenuPathPath.CubicTo(256.59F, 289.75F, 259.7F, 286.75F, 259.7F, 282.92F);
            homeMenuPathPath.LineTo(259.7F, 154.9F);
            homeMenuPathPath.CubicTo(259.7F, 152.86F, 258.87F, 151.06F, 257.31F, 149.75F);
            homeMenuPathPath.LineTo(154.46F, 61.04F);
            homeMenuPathPath.Close();
            // The teardrop runs clockwise from its bottom tip near (150.03, 267.69), up the left
            // side to x 92.02, over the top at y 109.23 and down the right side at x 207.92. Under
            // winding, the body counts −1, the teardrop +1 and the dot +1. That gives 0 in the
            // ring, which is cut out, and 1 on the dot, which is filled. Even-odd counts of 2 and
            // 3 give the same result.
            homeMenuPathPath.MoveTo(155.42F, 265.06F);
            homeMenuPathPath.CubicTo(154.11F, 266.74F, 152.19F, 267.69F, 150.03F, 267.69F);
            homeMenuPathPath.CubicTo(147.87F, 267.69F, 145.95F, 266.74F, 144.64F, 265.06F);
            homeMenuPathPath.CubicTo(139.24F, 258.11F, 92.02F, 196.85F, 92.02F, 167.13F);
            homeMenuPathPath.CubicTo(92.02F, 135.12F, 118.03F, 109.23F, 149.91F, 109.23F);
            homeMenuPathPath.CubicTo(181.91F, 109.23F, 207.92F, 135.24F, 207.92F, 167.13F);
            homeMenuPathPath.CubicTo(208.04F, 196.85F, 160.82F, 258.22F, 155.42F, 265.06F);
            homeMenuPathPath.Close();
            // Resets the shared Paint before applying anti-aliasing, fill style and the ARGB
            // colour.
            paint1.Reset();
            paint1.Flags = PaintFlags.AntiAlias;
            paint1.SetStyle(Paint.Style.Fill);
            paint1.Color = new Color(menuIconColor);
            canvas.DrawPath(homeMenuPathPath, paint1);
            // Pops the translate and scale so the caller's canvas is left as it was.
            canvas.Restore();
        }

        /// <summary>
        /// Short overload for the share icon, using the same 300×300 frame at the origin, AspectFit
        /// and colour forwarding as the other icons.
        /// </summary>
        public static void DrawShareMenuIcon(Canvas canvas, int menuIconColor)
        {
            DrawShareMenuIcon(canvas, new RectF(0.0F, 0.0F, 300.0F, 300.0F), ResizingBehavior.AspectFit, menuIconColor);
        }
    }
}
