using Android.Graphics;

namespace NordeRo.GlobalBooker.CustomControl
{
    /// <summary>
    /// Carries a packed ARGB int into an Android Color for the AppStyle drawing code, written there
    /// as (Color)(ColorWrapper)intColor. The alpha byte is kept.
    /// </summary>
    public struct ColorWrapper
    {
        private readonly int _argb;

        private ColorWrapper(int argb)
        {
            _argb = argb;
        }

        public static explicit operator ColorWrapper(int argb) => new ColorWrapper(argb);

        public static explicit operator Color(ColorWrapper wrapper) => new Color(wrapper._argb);
    }
}
