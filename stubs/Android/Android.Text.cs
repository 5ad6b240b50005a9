// Stand-in for android.text: styled text (its characters), input types, Html.FromHtml, text layout, key listeners and spans.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Android.Graphics;
using Java.Lang;

namespace Android.Text
{
	public interface ISpanned : ICharSequence
	{
	}

	public enum FromHtmlOptions
	{
		ModeLegacy = 0
	}

	public enum SpanTypes
	{
		ExclusiveExclusive = 33
	}

	[Flags]
	public enum InputTypes
	{
		ClassText = 0x1,
		ClassNumber = 0x2,
		ClassPhone = 0x3,
		NumberVariationPassword = 0x10,
		TextVariationEmailAddress = 0x20,
		TextVariationPersonName = 0x60,
		TextVariationPassword = 0x80,
		NumberFlagSigned = 0x1000,
		NumberFlagDecimal = 0x2000,
		TextFlagNoSuggestions = 0x80000
	}

	/// <summary>Styled text: the styles are not drawn, so only the characters are kept (ToString gives them).</summary>
	public class SpannableString : Java.Lang.Object, ISpanned
	{
		private readonly string _text;

		public SpannableString(string source)
		{
			_text = source;
		}

		public int Length() => _text.Length;

		public char CharAt(int index) => _text[index];

		/// <summary>A range outside the text throws, as Android's does.</summary>
		public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
		{
			if (start < 0 || end < start || end > _text.Length)
			{
				throw new IndexOutOfRangeException($"setSpan ({start} ... {end}) ends beyond length {_text.Length}");
			}
		}

		public override string ToString() => _text;
	}

	public class SpannableStringBuilder : SpannableString
	{
		public SpannableStringBuilder(string text)
			: base(text)
		{
		}
	}

	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
		{
			Text = text;
		}

		public IEnumerable<char> Text { get; }
	}

	public static class Html
	{
		/// <summary>
		/// The text of the HTML: white space runs become one space, &lt;br&gt; a line break, a
		/// paragraph or div ends with a blank line; other tags are dropped and entities decoded.
		/// </summary>
		public static ISpanned FromHtml(string source, FromHtmlOptions flags)
		{
			string text = Regex.Replace(source, @"\s+", " ");
			text = Regex.Replace(text, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"</(p|div)\s*>", "\n\n", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"<[^>]*>", "");
			return new SpannableString(WebUtility.HtmlDecode(text).Trim());
		}
	}

	public class TextPaint : Paint
	{
	}

	public abstract class Layout : Java.Lang.Object
	{
		public enum Alignment
		{
			AlignNormal = 0,
			AlignOpposite = 1,
			AlignCenter = 2
		}

		/// <summary>Height of the laid-out text in pixels.</summary>
		public abstract int Height { get; }

		public void Draw(Canvas canvas)
		{
		}
	}

	/// <summary>Text laid out in a width: one line per line of the text, none wrapped (nothing is drawn).</summary>
	public class StaticLayout : Layout
	{
		private readonly int _height;

		public StaticLayout(string source, TextPaint paint, int width, Alignment align, float spacingmult, float spacingadd, bool includepad)
		{
			int lines = source.Count(c => c == '\n') + 1;
			_height = (int)System.Math.Ceiling(lines * (paint.TextSize * spacingmult + spacingadd));
		}

		public override int Height => _height;
	}
}

namespace Android.Text.Method
{
	public interface IKeyListener
	{
	}

	public interface IMovementMethod
	{
	}

	/// <summary>Accepts only the given characters.</summary>
	public class DigitsKeyListener : Java.Lang.Object, IKeyListener
	{
		private DigitsKeyListener(string accepted)
		{
			Accepted = accepted;
		}

		public string Accepted { get; }

		public static DigitsKeyListener GetInstance(string accepted) => new DigitsKeyListener(accepted);
	}

	public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
	{
		public static IMovementMethod Instance { get; } = new LinkMovementMethod();
	}

	public class ScrollingMovementMethod : Java.Lang.Object, IMovementMethod
	{
	}
}

namespace Android.Text.Style
{
	public abstract class CharacterStyle : Java.Lang.Object
	{
	}

	public class ForegroundColorSpan : CharacterStyle
	{
		public ForegroundColorSpan(Color color)
		{
			ForegroundColor = color;
		}

		public int ForegroundColor { get; }
	}

	public class BackgroundColorSpan : CharacterStyle
	{
		public BackgroundColorSpan(Color color)
		{
			BackgroundColor = color;
		}

		public int BackgroundColor { get; }
	}

	public class RelativeSizeSpan : CharacterStyle
	{
		public RelativeSizeSpan(float proportion)
		{
			SizeChange = proportion;
		}

		public float SizeChange { get; }
	}
}
