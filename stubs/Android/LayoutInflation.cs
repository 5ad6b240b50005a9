// Stand-in for android.view.LayoutInflater and android.util.AttributeSet: builds views from the embedded Resources/layout/NAME.xml by tag.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Text;
using Android.Util;
using Android.Views.InputMethods;
using Android.Widget;

namespace Android.Util
{
	/// <summary>The attributes a layout gave the view being built.</summary>
	public interface IAttributeSet
	{
	}
}

namespace Android.Views
{
	/// <summary>
	/// Builds the views of a layout: the id names the layout through the `Resource.Layout` class of
	/// an assembly that embeds Resources/layout/NAME.xml. A tag is a framework short name
	/// (Android.Widget, then Android.Views), a .NET class name (the app's own views) or a Java class
	/// name of a bound library (androidx.recyclerview.widget.RecyclerView is
	/// AndroidX.RecyclerView.Widget.RecyclerView, com.google.android.gms.* is Android.Gms.*,
	/// com.google.android.material.* is Google.Android.Material.*), made through its (Context,
	/// IAttributeSet) constructor. `&lt;fragment&gt;` leaves a <see cref="FragmentPlaceholder"/>,
	/// which the fragment manager fills at once when a fragment's OnCreateView inflates it.
	/// Applied attributes: id, visibility, text, hint, inputType, imeOptions, clickable,
	/// orientation, numStars and the layout width and height.
	/// </summary>
	public class LayoutInflater : Java.Lang.Object
	{
		private static readonly XNamespace AndroidNs = ActivityThread.AndroidNs;
		private static readonly Lazy<LayoutTable> Table = new Lazy<LayoutTable>(LayoutTable.Load);
		private static readonly Dictionary<string, Type> Classes = new Dictionary<string, Type>();

		private static readonly Dictionary<string, int> InputTypeValues = new Dictionary<string, int>
		{
			["none"] = 0, ["text"] = 0x1, ["textPersonName"] = 0x61, ["textEmailAddress"] = 0x21, ["textPassword"] = 0x81,
			["number"] = 0x2, ["numberPassword"] = 0x12, ["phone"] = 0x3
		};

		private LayoutInflater(Context context)
		{
			Context = context;
		}

		public Context Context { get; }

		public static LayoutInflater From(Context context) => new LayoutInflater(context);

		public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

		/// <summary>
		/// With a root, the layout's top view gets layout params of the root's kind and, with
		/// <paramref name="attachToRoot"/>, is added to it and the root returned; without one, it
		/// gets no layout params, as on Android.
		/// </summary>
		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			var layout = Table.Value.Layout(resource);
			var view = CreateView(layout.Root, layout.Ids);
			if (root == null)
			{
				return view;
			}
			var layoutParams = root.CreateLayoutParams(Size(layout.Root, "layout_width"), Size(layout.Root, "layout_height"));
			if (attachToRoot)
			{
				root.AddView(view, layoutParams);
				return root;
			}
			view.LayoutParameters = layoutParams;
			return view;
		}

		/// <summary>The name of a resource id (Resource.Id), or null.</summary>
		internal static string IdName(int id) => Table.Value.IdNames.TryGetValue(id, out var name) ? name : null;

		/// <summary>The class a layout tag or a fragment's android:name names, or null.</summary>
		internal static Type FindClass(string name)
		{
			lock (Classes)
			{
				if (Classes.TryGetValue(name, out var known))
				{
					return known;
				}
				Type type;
				if (!name.Contains('.'))
				{
					type = typeof(View).Assembly.GetType("Android.Widget." + name) ?? typeof(View).Assembly.GetType("Android.Views." + name);
				}
				else
				{
					string bound = name.StartsWith("com.google.android.gms.") ? name.Substring("com.google.".Length)
						: name.StartsWith("com.") ? name.Substring("com.".Length) : name;
					var types = ActivityThread.ProcessTypes().ToList();
					type = types.FirstOrDefault(t => t.FullName == name) ?? types.FirstOrDefault(t => string.Equals(t.FullName, bound, StringComparison.OrdinalIgnoreCase));
				}
				Classes[name] = type;
				return type;
			}
		}

		private View CreateView(XElement element, Type ids)
		{
			string tag = element.Name.LocalName;
			View view;
			if (tag == "fragment")
			{
				view = new FragmentPlaceholder(Context, (string)element.Attribute(AndroidNs + "name") ?? (string)element.Attribute("class"));
			}
			else
			{
				var type = FindClass(tag);
				if (type == null || !typeof(View).IsAssignableFrom(type))
				{
					throw new InflateException($"Binary XML file line #{Line(element)}: Error inflating class {tag}");
				}
				try
				{
					view = (View)Activator.CreateInstance(type, Context, new LayoutAttributes(element));
				}
				catch (Exception e) when (e is TargetInvocationException || e is MissingMethodException)
				{
					throw new InflateException($"Binary XML file line #{Line(element)}: Error inflating class {tag}", e.InnerException ?? e);
				}
			}
			Apply(view, element, ids);
			if (view is FragmentPlaceholder placeholder)
			{
				// As on Android, a layout's fragment is made while the layout is inflated.
				AndroidX.Fragment.App.FragmentManager.FillPlaceholder(placeholder);
			}
			else if (view is ViewGroup group)
			{
				foreach (var child in element.Elements())
				{
					group.AddView(CreateView(child, ids), group.CreateLayoutParams(Size(child, "layout_width"), Size(child, "layout_height")));
				}
			}
			return view;
		}

		private static void Apply(View view, XElement element, Type ids)
		{
			foreach (var attribute in element.Attributes().Where(a => a.Name.Namespace == AndroidNs))
			{
				string value = attribute.Value;
				switch (attribute.Name.LocalName)
				{
					case "id":
						var field = ids?.GetField(value.Substring(value.IndexOf('/') + 1), BindingFlags.Public | BindingFlags.Static);
						view.Id = field != null ? (int)field.GetValue(null) : View.NoId;
						break;
					case "visibility":
						view.Visibility = value == "gone" ? ViewStates.Gone : value == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
						break;
					case "clickable":
						view.Clickable = value == "true";
						break;
					case "text" when view is TextView textView:
						textView.Text = Text(value);
						break;
					case "hint" when view is TextView textView:
						textView.Hint = Text(value);
						break;
					case "inputType" when view is TextView textView:
						textView.InputType = (InputTypes)value.Split('|').Sum(flag => InputTypeValues[flag.Trim()]);
						break;
					case "imeOptions" when view is TextView textView:
						textView.ImeOptions = value == "actionGo" ? ImeAction.Go : value == "actionNext" ? ImeAction.Next : value == "actionDone" ? ImeAction.Done : ImeAction.Unspecified;
						break;
					case "orientation" when view is LinearLayout linearLayout:
						linearLayout.Orientation = value == "vertical" ? Orientation.Vertical : Orientation.Horizontal;
						break;
					case "numStars" when view is RatingBar ratingBar:
						ratingBar.NumStars = int.Parse(value, CultureInfo.InvariantCulture);
						break;
				}
			}
		}

		/// <summary>A literal, or the string resource "@string/name" names.</summary>
		private static string Text(string value)
		{
			return value.StartsWith("@string/") ? Resources.FindString(value.Substring("@string/".Length)) ?? throw new Resources.NotFoundException(value) : value;
		}

		/// <summary>match_parent, wrap_content, or the number of a dimension (dp, sp and px alike: the phone's density is 1).</summary>
		private static int Size(XElement element, string attribute)
		{
			string value = (string)element.Attribute(AndroidNs + attribute);
			switch (value)
			{
				case null:
				case "wrap_content":
					return ViewGroup.LayoutParams.WrapContent;
				case "match_parent":
				case "fill_parent":
					return ViewGroup.LayoutParams.MatchParent;
				default:
					return (int)float.Parse(new string(value.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray()), CultureInfo.InvariantCulture);
			}
		}

		private static int Line(XElement element) => ((IXmlLineInfo)element).LineNumber;

		/// <summary>The layouts and ids of every assembly in this process that embeds Resources/layout/*.xml.</summary>
		private sealed class LayoutTable
		{
			public readonly Dictionary<int, string> IdNames = new Dictionary<int, string>();
			private readonly Dictionary<int, (Assembly Assembly, string Name, Type Ids)> _layouts = new Dictionary<int, (Assembly, string, Type)>();
			private readonly Dictionary<int, XElement> _parsed = new Dictionary<int, XElement>();

			/// <summary>
			/// Resource classes of assemblies with layouts come first, so their ids win over the
			/// numbers of other Resource classes (the app parts' own, Android's).
			/// </summary>
			public static LayoutTable Load()
			{
				var table = new LayoutTable();
				var resourceClasses = ActivityThread.ProcessTypes().Where(t => t.Name == "Resource" && !t.IsNested)
					.OrderBy(t => t.Assembly.GetManifestResourceNames().Any(n => n.StartsWith("Resources/layout/")) ? 0 : 1);
				foreach (var resourceClass in resourceClasses)
				{
					var ids = resourceClass.GetNestedType("Id");
					foreach (var (id, name) in Constants(ids))
					{
						table.IdNames.TryAdd(id, name);
					}
					if (!resourceClass.Assembly.GetManifestResourceNames().Any(n => n.StartsWith("Resources/layout/")))
					{
						continue;
					}
					foreach (var (id, name) in Constants(resourceClass.GetNestedType("Layout")))
					{
						table._layouts.TryAdd(id, (resourceClass.Assembly, name, ids));
					}
				}
				return table;
			}

			private static IEnumerable<(int, string)> Constants(Type kind)
			{
				return kind == null ? Enumerable.Empty<(int, string)>()
					: kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)).Select(f => ((int)f.GetValue(null), f.Name));
			}

			public (XElement Root, Type Ids) Layout(int id)
			{
				if (!_layouts.TryGetValue(id, out var layout))
				{
					throw new Resources.NotFoundException($"Resource ID #0x{id:x}");
				}
				lock (_parsed)
				{
					if (!_parsed.TryGetValue(id, out var root))
					{
						using (var stream = layout.Assembly.GetManifestResourceStream($"Resources/layout/{layout.Name}.xml")
							?? throw new Resources.NotFoundException($"File res/layout/{layout.Name}.xml from xml type layout resource ID #0x{id:x}"))
						{
							root = XElement.Load(stream, LoadOptions.SetLineInfo);
						}
						_parsed[id] = root;
					}
					return (root, layout.Ids);
				}
			}
		}

		private sealed class LayoutAttributes : Java.Lang.Object, IAttributeSet
		{
			public LayoutAttributes(XElement element)
			{
				Element = element;
			}

			public XElement Element { get; }
		}
	}

	/// <summary>
	/// Where a layout's &lt;fragment android:name="..."&gt; goes: a frame with the tag's id. The
	/// fragment manager creates <see cref="FragmentType"/> and puts the fragment's view in it.
	/// </summary>
	public class FragmentPlaceholder : FrameLayout
	{
		public FragmentPlaceholder(Context context, string fragmentClassName)
			: base(context)
		{
			FragmentClassName = fragmentClassName;
		}

		/// <summary>As the layout names it (Java or .NET).</summary>
		public string FragmentClassName { get; }

		/// <summary>The .NET class of the fragment, or null if no loaded assembly has it.</summary>
		public Type FragmentType => LayoutInflater.FindClass(FragmentClassName);
	}
}
