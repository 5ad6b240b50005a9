using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace NordeRo.GlobalBooker.CustomControl
{
    /// <summary>
    /// A banner across the top of a screen with a downward point at its bottom centre
    /// (AppStyle.DrawTopView), filled with the colour the screen gives it.
    /// </summary>
    public class TopView : View
    {
        private int _fillColor;

        public TopView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Sets the banner's colour and redraws it.
        /// </summary>
        public void UpdateFillColor(int fillColor)
        {
            _fillColor = fillColor;
            Invalidate();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            AppStyle.DrawTopView(canvas, new RectF(0, 0, Width, Height), AppStyle.ResizingBehavior.Stretch, _fillColor);
        }
    }
}
