using Android.Content;
using Android.Util;

namespace NordeRo.GlobalBooker.CustomControl
{
    /// <summary>
    /// The trip summary's banner: the same downward-pointing top banner as TopView, continuing the
    /// toolbar over the map.
    /// </summary>
    public class TopDownView : TopView
    {
        public TopDownView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
