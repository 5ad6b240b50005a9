using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using AndroidX.Core.Content;

namespace NordeRo.GlobalBooker.CustomControl
{
    /// <summary>
    /// The info icon (AppStyle.DrawInfoIcon) in the icon colour, fitted into the view. The promo
    /// codes list shows it on the credit status row.
    /// </summary>
    public class InfoView : View
    {
        private readonly int _infoIconColor;

        public InfoView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _infoIconColor = ContextCompat.GetColor(context, Resource.Color.iconFillColor);
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            AppStyle.DrawInfoIcon(canvas, new RectF(0, 0, Width, Height), AppStyle.ResizingBehavior.AspectFit, _infoIconColor);
        }
    }
}
