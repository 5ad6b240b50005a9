// Stand-in for android.graphics (colours, Canvas, Paint, Path, RectF, Bitmap, shaders, typefaces) and its drawables: drawing draws nothing.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Android.Graphics
{
	/// <summary>An ARGB colour; converts to its int value as Android's colour ints do.</summary>
	public struct Color
	{
		/// <summary>
		/// This stub accepts only these twelve names, whereas Android's parseColor also takes
		/// others such as grey, lime, navy, purple and teal; any other name throws here.
		/// </summary>
		private static readonly Dictionary<string, int> Names = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
		{
			["black"] = unchecked((int)0xFF000000), ["darkgray"] = unchecked((int)0xFF444444), ["gray"] = unchecked((int)0xFF888888),
			["lightgray"] = unchecked((int)0xFFCCCCCC), ["white"] = unchecked((int)0xFFFFFFFF), ["red"] = unchecked((int)0xFFFF0000),
			["green"] = unchecked((int)0xFF00FF00), ["blue"] = unchecked((int)0xFF0000FF), ["yellow"] = unchecked((int)0xFFFFFF00),
			["cyan"] = unchecked((int)0xFF00FFFF), ["magenta"] = unchecked((int)0xFFFF00FF), ["transparent"] = 0
		};

		private readonly int _argb;

		public Color(int argb)
		{
			_argb = argb;
		}

		public static Color Transparent => new Color(0x00FFFFFF);
		public static Color White => new Color(unchecked((int)0xFFFFFFFF));
		public static Color Red => new Color(unchecked((int)0xFFFF0000));
		public static Color Green => new Color(unchecked((int)0xFF008000));
		public static Color Blue => new Color(unchecked((int)0xFF0000FF));
		public static Color Orange => new Color(unchecked((int)0xFFFFA500));
		public static Color Purple => new Color(unchecked((int)0xFF800080));
		public static Color LightGray => new Color(unchecked((int)0xFFD3D3D3));

		public static Color Argb(int alpha, int red, int green, int blue)
		{
			return new Color((alpha & 0xFF) << 24 | (red & 0xFF) << 16 | (green & 0xFF) << 8 | (blue & 0xFF));
		}

		/// <summary>#RRGGBB, #AARRGGBB or one of Android's colour names; anything else throws.</summary>
		public static Color ParseColor(string colorString)
		{
			if (colorString != null && colorString.StartsWith("#") && (colorString.Length == 7 || colorString.Length == 9)
				&& uint.TryParse(colorString.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out uint value))
			{
				return new Color(unchecked((int)(colorString.Length == 7 ? value | 0xFF000000 : value)));
			}
			if (colorString != null && Names.TryGetValue(colorString, out int named))
			{
				return new Color(named);
			}
			throw new ArgumentException("Unknown color");
		}

		public static implicit operator int(Color color) => color._argb;

		public override string ToString() => $"#{_argb:X8}";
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

	/// <summary>A rectangle of floats; the edges are fields, as in Android.</summary>
	public class RectF : Java.Lang.Object
	{
		public float Left;
		public float Top;
		public float Right;
		public float Bottom;

		public RectF()
		{
		}

		public RectF(float left, float top, float right, float bottom)
		{
			Set(left, top, right, bottom);
		}

		public float Width() => Right - Left;

		public float Height() => Bottom - Top;

		public float CenterX() => (Left + Right) / 2;

		public float CenterY() => (Top + Bottom) / 2;

		public void Set(float left, float top, float right, float bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public void Set(RectF src)
		{
			Set(src.Left, src.Top, src.Right, src.Bottom);
		}
	}

	/// <summary>Pixels are not kept: a bitmap is its size.</summary>
	public sealed class Bitmap : Java.Lang.Object
	{
		public enum Config
		{
			Argb8888 = 5
		}

		private Bitmap(int width, int height)
		{
			Width = width;
			Height = height;
		}

		public int Width { get; }

		public int Height { get; }

		/// <summary>Throws for a width or height of 0 or less, as Android does.</summary>
		public static Bitmap CreateBitmap(int width, int height, Config config)
		{
			// The config argument is ignored and no pixels are kept, whereas Android's bitmap
			// keeps its config and pixel data.
			if (width <= 0 || height <= 0)
			{
				throw new ArgumentException(width <= 0 ? "width must be > 0" : "height must be > 0");
			}
			return new Bitmap(width, height);
		}
	}

	[Flags]
	public enum PaintFlags
	{
		AntiAlias = 1
	}

	public enum TypefaceStyle
	{
		Normal = 0,
		Bold = 1
	}

	public sealed class Typeface : Java.Lang.Object
	{
		private Typeface(TypefaceStyle style)
		{
			Style = style;
		}

		public static Typeface Default { get; } = new Typeface(TypefaceStyle.Normal);

		public TypefaceStyle Style { get; }

		/// <summary>
		/// The family argument is ignored, so every typeface made here has only a style, whereas
		/// Android derives the new typeface from the given family.
		/// </summary>
		public static Typeface Create(Typeface family, TypefaceStyle style) => new Typeface(style);
	}

	public class Shader : Java.Lang.Object
	{
		public enum TileMode
		{
			Clamp = 0
		}
	}

	public class LinearGradient : Shader
	{
		public LinearGradient(float x0, float y0, float x1, float y1, int[] colors, float[] positions, TileMode tile)
		{
		}
	}

	public class Matrix : Java.Lang.Object
	{
	}

	/// <summary>Keeps the settings the code reads back; Reset restores the defaults.</summary>
	public class Paint : Java.Lang.Object
	{
		public enum Style
		{
			Fill = 0,
			Stroke = 1
		}

		public enum Cap
		{
			Butt = 0,
			Round = 1
		}

		public enum Join
		{
			Miter = 0,
			Round = 1
		}

		public Paint()
		{
			Reset();
		}

		public Color Color { get; set; }

		public PaintFlags Flags { get; set; }

		public Cap StrokeCap { get; set; }

		public Join StrokeJoin { get; set; }

		public float StrokeMiter { get; set; }

		public float StrokeWidth { get; set; }

		public float TextSize { get; set; }

		public void Reset()
		{
			Color = new Color(unchecked((int)0xFF000000));
			Flags = 0;
			StrokeCap = Cap.Butt;
			StrokeJoin = Join.Miter;
			StrokeMiter = 4;
			StrokeWidth = 0;
			TextSize = 12;
		}

		/// <summary>
		/// The style is dropped here, whereas Android's Paint keeps it for drawing and for reading
		/// back.
		/// </summary>
		public void SetStyle(Style style)
		{
		}

		public Shader SetShader(Shader shader) => shader;

		public Typeface SetTypeface(Typeface typeface) => typeface;
	}

	/// <summary>A figure to draw; nothing is drawn, so its segments are not kept.</summary>
	public class Path : Java.Lang.Object
	{
		public enum Direction
		{
			Cw = 0
		}

		public void Reset()
		{
		}

		public void MoveTo(float x, float y)
		{
		}

		public void LineTo(float x, float y)
		{
		}

		public void CubicTo(float x1, float y1, float x2, float y2, float x3, float y3)
		{
		}

		public void Close()
		{
		}

		public void AddOval(RectF oval, Direction dir)
		{
		}

		public void AddRoundRect(RectF rect, float rx, float ry, Direction dir)
		{
		}
	}

	/// <summary>Draws nothing, and no call throws.</summary>
	public class Canvas : Java.Lang.Object
	{
		public Canvas()
		{
		}

		public Canvas(Bitmap bitmap)
		{
		}

		/// <summary>
		/// Always returns 1, whereas Android returns the save count before this save, so nested
		/// saves give 1, 2, 3 and so on.
		/// </summary>
		public int Save() => 1;

		public void Restore()
		{
		}

		public void Translate(float dx, float dy)
		{
		}

		public void Scale(float sx, float sy)
		{
		}

		/// <summary>
		/// Only the given rectangle is checked here, whereas Android intersects it with the current
		/// clip and returns whether that result is non-empty.
		/// </summary>
		public bool ClipRect(RectF rect) => rect.Width() > 0 && rect.Height() > 0;

		public void DrawPath(Path path, Paint paint)
		{
		}

		public void DrawRect(float left, float top, float right, float bottom, Paint paint)
		{
		}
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

	public class ColorDrawable : Drawable
	{
		public ColorDrawable(Color color)
		{
			Color = color;
		}

		public Color Color { get; }
	}

	public class BitmapDrawable : Drawable
	{
		public BitmapDrawable(Android.Content.Res.Resources res, Bitmap bitmap)
		{
			Bitmap = bitmap;
		}

		public Bitmap Bitmap { get; }
	}

	/// <summary>A &lt;shape&gt; drawable from the app's resources.</summary>
	public class GradientDrawable : Drawable
	{
	}
}
