using Android.Text;

namespace NordeRo.GlobalBooker.CustomControl
{
    /// <summary>
    /// Cached text layout of an AppStyle cache. Get lays the text out again only when the width,
    /// alignment, text or paint differ from the previous call; otherwise it hands back the same
    /// layout.
    /// </summary>
    public class PaintCodeStaticLayout
    {
        private StaticLayout _layout;
        private int _width;
        private Layout.Alignment _alignment;
        private string _text;
        private TextPaint _paint;

        public StaticLayout Get(int width, Layout.Alignment alignment, string text, TextPaint paint)
        {
            if (_layout == null || _width != width || _alignment != alignment || _text != text || _paint != paint)
            {
                _layout = new StaticLayout(text, paint, width, alignment, 1f, 0f, false);
                _width = width;
                _alignment = alignment;
                _text = text;
                _paint = paint;
            }
            return _layout;
        }
    }
}
