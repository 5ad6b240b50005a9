// Stand-in for android.content.res.Resources: reads the embedded Resources/values/*.xml, ids and names met through `Resource` classes.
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

		public string GetString(int id)
		{
			string name = Values.Value.Name("String", id);
			return FindString(name) ?? throw new NotFoundException($"String resource ID #0x{id:x} ({name})");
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
							foreach (var element in XElement.Load(stream).Elements("string"))
							{
								table.Strings[(string)element.Attribute("name")] = Unescape(element.Value);
							}
						}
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
}
