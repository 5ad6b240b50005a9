// Stand-in for android.content.res.Resources: reads the embedded Resources/values/*.xml (strings, string arrays, colours) and drawables, ids and names met through `Resource` classes; ColorStateList.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.App;

namespace Android.Content.Res
{
	public class Resources : Java.Lang.Object
	{
		internal static readonly Resources Instance = new Resources();

		private static readonly Lazy<Table> Values = new Lazy<Table>(Table.Load);

		private Resources()
		{
		}

		/// <summary>The phone's screen: 1080 x 1920 pixels at 480 dpi.</summary>
		public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics { WidthPixels = 1080, HeightPixels = 1920, Density = 3, DensityDpi = 480 };

		public string GetString(int id)
		{
			if (Android.Resource.Values.TryGetValue(id, out var framework))
			{
				return framework;
			}
			string name = Values.Value.Name("String", id);
			return FindString(name) ?? throw new NotFoundException($"String resource ID #0x{id:x} ({name})");
		}

		public string[] GetStringArray(int id)
		{
			string name = Values.Value.Name("Array", id);
			return Values.Value.Arrays.TryGetValue(name, out var items) ? items : throw new NotFoundException($"String array resource ID #0x{id:x} ({name})");
		}

		/// <summary>A colour resource as an ARGB int.</summary>
		public int GetColor(int id)
		{
			if (Android.Resource.Values.TryGetValue(id, out var framework))
			{
				return Android.Graphics.Color.ParseColor(framework);
			}
			string name = Values.Value.Name("Color", id);
			return Values.Value.Colors.TryGetValue(name, out var value) ? Android.Graphics.Color.ParseColor(value) : throw new NotFoundException($"Color resource ID #0x{id:x} ({name})");
		}

		/// <summary>A drawable resource: a &lt;shape&gt; in Resources/drawable gives a GradientDrawable.</summary>
		public Android.Graphics.Drawables.Drawable GetDrawable(int id)
		{
			string name = Values.Value.Name("Drawable", id);
			if (!Values.Value.Drawables.Contains(name))
			{
				throw new NotFoundException($"Drawable resource ID #0x{id:x} ({name})");
			}
			// Any drawable that is found gives an empty GradientDrawable, a PNG included, with
			// none of the file's shape, colours or size; Android builds the drawable the file
			// describes, such as a BitmapDrawable for a PNG.
			return new Android.Graphics.Drawables.GradientDrawable();
		}

		/// <summary>A string resource by name, or null.</summary>
		internal static string FindString(string name)
		{
			return Values.Value.Strings.TryGetValue(name, out var value) ? value : null;
		}

		/// <summary>The resources of every assembly in this process that embeds Resources/values/*.xml.</summary>
		private sealed class Table
		{
			public readonly Dictionary<string, string> Strings = new Dictionary<string, string>();
			public readonly Dictionary<string, string> Colors = new Dictionary<string, string>();
			public readonly Dictionary<string, string[]> Arrays = new Dictionary<string, string[]>();
			public readonly HashSet<string> Drawables = new HashSet<string>();
			private readonly Dictionary<(string Kind, int Id), string> _names = new Dictionary<(string, int), string>();

			public static Table Load()
			{
				var table = new Table();
				foreach (var resourceClass in ActivityThread.ProcessTypes().Where(t => t.Name == "Resource" && !t.IsNested))
				{
					var assembly = resourceClass.Assembly;
					var files = assembly.GetManifestResourceNames().Where(n => n.StartsWith("Resources/values/") && n.EndsWith(".xml")).ToList();
					foreach (var file in files)
					{
						using (var stream = assembly.GetManifestResourceStream(file))
						{
							var values = XElement.Load(stream);
							foreach (var element in values.Elements("string"))
							{
								table.Strings[(string)element.Attribute("name")] = Unescape(element.Value);
							}
							foreach (var element in values.Elements("color"))
							{
								table.Colors[(string)element.Attribute("name")] = element.Value.Trim();
							}
							foreach (var element in values.Elements("string-array"))
							{
								table.Arrays[(string)element.Attribute("name")] = element.Elements("item").Select(i => Unescape(i.Value)).ToArray();
							}
						}
					}
					foreach (var drawable in assembly.GetManifestResourceNames().Where(n => n.StartsWith("Resources/drawable/")))
					{
						table.Drawables.Add(System.IO.Path.GetFileNameWithoutExtension(drawable));
					}
					if (files.Count > 0)
					{
						table.AddNames(resourceClass);
					}
				}
				return table;
			}

			/// <summary>Reads the id constants of a Resource class's nested classes (Resource.String ...).</summary>
			private void AddNames(Type resourceClass)
			{
				foreach (var kind in resourceClass.GetNestedTypes())
				{
					foreach (var field in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
					{
						_names[(kind.Name, (int)field.GetValue(null))] = field.Name;
					}
				}
			}

			public string Name(string kind, int id)
			{
				if (!_names.TryGetValue((kind, id), out var name))
				{
					throw new NotFoundException($"Resource ID #0x{id:x}");
				}
				return name;
			}

			/// <summary>Android's escapes in resource text: \n, \t, \' and \" and \\.</summary>
			private static string Unescape(string text)
			{
				return Regex.Replace(text, @"\\(.)", m => m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value);
			}
		}

		public class NotFoundException : Exception
		{
			public NotFoundException(string message)
				: base(message)
			{
			}
		}
	}

	/// <summary>Colours by view state; the code only uses single colours.</summary>
	public class ColorStateList : Java.Lang.Object
	{
		private ColorStateList(int color)
		{
			DefaultColor = color;
		}

		public int DefaultColor { get; }

		public static ColorStateList ValueOf(int color) => new ColorStateList(color);
	}
}
