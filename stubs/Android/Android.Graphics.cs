// Stand-in for android.graphics colours and colour filters, and android.graphics.drawable.Drawable (draws nothing).
namespace Android.Graphics
{
	public struct Color
	{
		private readonly int _argb;

		public Color(int argb)
		{
			_argb = argb;
		}
	}

	public enum BlendMode
	{
		SrcIn = 6
	}

	public class PorterDuff : Java.Lang.Object
	{
		public enum Mode
		{
			SrcIn = 5
		}
	}

	public class ColorFilter : Java.Lang.Object
	{
	}

	public class BlendModeColorFilter : ColorFilter
	{
		public BlendModeColorFilter(Color color, BlendMode mode)
		{
			Color = color;
			Mode = mode;
		}

		public Color Color { get; }

		public BlendMode Mode { get; }
	}

	public class PorterDuffColorFilter : ColorFilter
	{
		public PorterDuffColorFilter(Color color, PorterDuff.Mode mode)
		{
			Color = color;
			Mode = mode;
		}

		public Color Color { get; }

		public PorterDuff.Mode Mode { get; }
	}
}

namespace Android.Graphics.Drawables
{
	/// <summary>Keeps its colour filter; drawing draws nothing.</summary>
	public abstract class Drawable : Java.Lang.Object
	{
		public ColorFilter ColorFilter { get; private set; }

		public void SetColorFilter(ColorFilter colorFilter)
		{
			ColorFilter = colorFilter;
		}

		public void SetColorFilter(Color color, PorterDuff.Mode mode)
		{
			ColorFilter = new PorterDuffColorFilter(color, mode);
		}
	}
}
