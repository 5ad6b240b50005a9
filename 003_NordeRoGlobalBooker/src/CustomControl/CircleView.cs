using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace NordeRo.GlobalBooker.CustomControl
{
    /// <summary>
    /// A filled circle (AppStyle.DrawCircleView) fitted into the view. The bookings list colours it
    /// by booking status.
    /// </summary>
    public class CircleView : View
    {
        private int _fillColor;

        public CircleView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Sets the circle's colour. The caller invalidates the view to have it redrawn.
        /// </summary>
        public void SetFillColor(int fillColor)
        {
            _fillColor = fillColor;
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            AppStyle.DrawCircleView(canvas, new RectF(0, 0, Width, Height), AppStyle.ResizingBehavior.AspectFit, _fillColor);
        }
    }
}
