using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using AndroidX.Core.Content;

namespace NordeRo.GlobalBooker.CustomControl
{
    /// <summary>
    /// The pickup pin in the middle of the home map (AppStyle.DrawUserLocation), filled with a
    /// gradient from the toolbar colour at its tip to the highlight colour at its top.
    /// </summary>
    public class LocationPinView : View
    {
        private readonly PaintCodeGradient _fillGradient;

        public LocationPinView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _fillGradient = new PaintCodeGradient(
                ContextCompat.GetColor(context, Resource.Color.toolbarColor),
                ContextCompat.GetColor(context, Resource.Color.carousalHighlightColor));
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            AppStyle.DrawUserLocation(canvas, new RectF(0, 0, Width, Height), AppStyle.ResizingBehavior.AspectFit, _fillGradient);
        }
    }
}
