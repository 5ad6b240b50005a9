// Stand-in for android.util: Log (logcat lines go to standard error as "D/tag: message") and DisplayMetrics.
using System;

namespace Android.Util
{
	public static class Log
	{
		public static int Debug(string tag, string msg) => Write('D', tag, msg);

		public static int Info(string tag, string msg) => Write('I', tag, msg);

		public static int Error(string tag, string msg) => Write('E', tag, msg);

		private static int Write(char priority, string tag, string msg)
		{
			string line = $"{priority}/{tag}: {msg}";
			Console.Error.WriteLine(line);
			return line.Length;
		}
	}

	/// <summary>The screen's size and density (Density: pixels per dp).</summary>
	public class DisplayMetrics : Java.Lang.Object
	{
		public int WidthPixels { get; set; }

		public int HeightPixels { get; set; }

		public float Density { get; set; }

		public int DensityDpi { get; set; }
	}
}
