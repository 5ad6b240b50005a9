using Android.Graphics;

namespace NordeRo.GlobalBooker.CustomControl
{
    /// <summary>
    /// Cached linear gradient shader of an AppStyle cache. Get makes a new shader only when the
    /// gradient or the points differ from the previous call; otherwise it hands back the same one.
    /// </summary>
    public class PaintCodeLinearGradient
    {
        private LinearGradient _shader;
        private PaintCodeGradient _gradient;
        private float _x0, _y0, _x1, _y1;

        public LinearGradient Get(PaintCodeGradient gradient, float x0, float y0, float x1, float y1)
        {
            if (_shader == null || _gradient != gradient || _x0 != x0 || _y0 != y0 || _x1 != x1 || _y1 != y1)
            {
                _shader = new LinearGradient(x0, y0, x1, y1, gradient.Colors, gradient.Positions, Shader.TileMode.Clamp);
                _gradient = gradient;
                _x0 = x0;
                _y0 = y0;
                _x1 = x1;
                _y1 = y1;
            }
            return _shader;
        }
    }
}
