/*
 * Extension that tints a drawable with a color in SrcIn mode. From Android Q on it uses
 * BlendModeColorFilter, and before that the older PorterDuff overload.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;

namespace NordeRo.GlobalBooker.Extensions
{
    public static class WLADrawableExtension
    {
        public static void SetColorFilter(this Drawable drawable, Color color)
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Q)
            {
                drawable.SetColorFilter(new BlendModeColorFilter(color, BlendMode.SrcIn));
            }
            else
            {
                drawable.SetColorFilter(color, PorterDuff.Mode.SrcIn);
            }
        }
    }
}
