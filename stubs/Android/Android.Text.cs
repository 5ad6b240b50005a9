// Stand-in for android.text: styled text (kept as its plain characters) and Html.FromHtml.
using System.Net;
using System.Text.RegularExpressions;

namespace Android.Text
{
	public interface ISpanned
	{
	}

	public enum FromHtmlOptions
	{
		ModeLegacy = 0
	}

	public class SpannableString : Java.Lang.Object, ISpanned
	{
		private readonly string _text;

		public SpannableString(string source)
		{
			_text = source;
		}

		public override string ToString() => _text;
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
}
