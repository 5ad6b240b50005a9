using Android.Content;
using Android.Graphics;
using AndroidX.RecyclerView.Widget;

namespace NordeRo.GlobalBooker.ItemDecorations
{
    /// <summary>
    /// Draws a thin divider under every booking details row except the last, across the list's
    /// width inside its padding.
    /// </summary>
    public class BookingDetailsItemDecoration : RecyclerView.ItemDecoration
    {
        private readonly Paint _paint = new Paint();
        private readonly float _height;

        public BookingDetailsItemDecoration(Context context)
        {
            _paint.Color = Color.LightGray;
            // One density-independent pixel.
            _height = context.Resources.DisplayMetrics.Density;
        }

        public override void OnDraw(Canvas c, RecyclerView parent, RecyclerView.State state)
        {
            base.OnDraw(c, parent, state);
            float left = parent.PaddingLeft;
            float right = parent.Width - parent.PaddingRight;
            for (var i = 0; i < parent.ChildCount - 1; i++)
            {
                float top = parent.GetChildAt(i).Bottom;
                c.DrawRect(left, top, right, top + _height, _paint);
            }
        }
    }
}
