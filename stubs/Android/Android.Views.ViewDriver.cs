// Part of the stand-in phone (no Android counterpart): the screen's text and the finger on it, for stubs/Device. Call on the main thread.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;

namespace Android.Views
{
	/// <summary>
	/// Reads and drives a view tree as a user would. A view is known by its id's name
	/// (Resource.Id; a view without one by the name the stand-ins gave it, else "-"), or failing
	/// that by its text; "NAME ROW" is the view NAME in row ROW of a list, or the row itself when
	/// NAME is the list. Actions on a view that is not shown, or is disabled, throw
	/// InvalidOperationException with what the user would see.
	/// </summary>
	public static class ViewDriver
	{
		/// <summary>
		/// One line per shown view (visible, with every ancestor visible), two spaces of indent per
		/// level: name, type, text in quotes, state. A list shows its rows as "[N]" (and "swiped"
		/// while a swiped row waits for the app) with the row's views under them.
		/// </summary>
		public static string Describe(View root)
		{
			var text = new StringBuilder();
			Describe(root, 0, text);
			return text.ToString();
		}

		/// <summary>The shown view with that name (or text), or null. Views outside list rows come first.</summary>
		public static View Find(View root, string name, int row = -1)
		{
			if (row >= 0)
			{
				foreach (var list in Shown(root, true).OfType<RecyclerView>())
				{
					list.ExecutePendingLayout();
					if (row < list.Rows.Count)
					{
						var item = list.Rows[row].ItemView;
						var found = NameOf(list) == name ? item : FindIn(item, name, true);
						if (found != null)
						{
							return found;
						}
					}
				}
				return null;
			}
			return FindIn(root, name, false) ?? FindIn(root, name, true);
		}

		/// <summary>The name a view is known by: its id's, the one a stand-in gave it, or "-".</summary>
		public static string NameOf(View view)
		{
			return (view.Id != View.NoId ? LayoutInflater.IdName(view.Id) : null) ?? view.DriverName ?? "-";
		}

		/// <summary>
		/// A touch: the touch listeners from the view up get it first; then the first clickable view
		/// from the view up takes it (a disabled one does nothing), takes the focus if it can and is
		/// clicked. A toolbar's tap is its navigation button.
		/// </summary>
		public static void Tap(View view)
		{
			EnsureShown(view);
			if (view is Toolbar toolbar && toolbar.HasNavigationListener)
			{
				toolbar.PerformNavigationClick();
				return;
			}
			for (var target = view; target != null; target = target.Parent as View)
			{
				if (target.DispatchTouch())
				{
					return;
				}
				if (target.Clickable)
				{
					if (!target.Enabled)
					{
						throw new InvalidOperationException($"{NameOf(target)} is disabled");
					}
					target.RequestFocus();
					target.PerformClick();
					return;
				}
			}
			throw new InvalidOperationException($"nothing at {NameOf(view)} takes a tap");
		}

		/// <summary>Touches the field, gives it the focus and replaces its text (one TextChanged); a digits key listener drops other characters.</summary>
		public static void Type(View view, string text)
		{
			EnsureShown(view);
			if (!(view is EditText field))
			{
				throw new InvalidOperationException($"{NameOf(view)} is a {view.GetType().Name}, not a text field");
			}
			if (!field.Enabled || !field.TakesTyping)
			{
				throw new InvalidOperationException($"{NameOf(view)} takes no typing");
			}
			field.DispatchTouch();
			field.RequestFocus();
			field.Text = field.KeyListener is Text.Method.DigitsKeyListener digits ? new string(text.Where(c => digits.Accepted.IndexOf(c) >= 0).ToArray()) : text;
		}

		/// <summary>The keyboard's action key (Go, Next ... as the field's imeOptions say; Done if they say nothing).</summary>
		public static void Submit(View view)
		{
			EnsureShown(view);
			if (!(view is EditText field))
			{
				throw new InvalidOperationException($"{NameOf(view)} is a {view.GetType().Name}, not a text field");
			}
			field.OnEditorAction(field.ImeOptions == InputMethods.ImeAction.Unspecified ? InputMethods.ImeAction.Done : field.ImeOptions);
		}

		/// <summary>Taps a check box or switch (a click toggles it; one that takes no clicks passes the tap to its row).</summary>
		public static void Check(View view)
		{
			if (!(view is CompoundButton))
			{
				throw new InvalidOperationException($"{NameOf(view)} is a {view.GetType().Name}, not a check box");
			}
			Tap(view);
		}

		/// <summary>
		/// Turns a picker to a value: a number picker to the entry shown as <paramref name="value"/>
		/// (or that number), a date picker to yyyy-MM-dd, a time picker to HH:mm, a rating bar to
		/// that many stars.
		/// </summary>
		public static void Pick(View view, string value)
		{
			EnsureShown(view);
			if (!view.Enabled)
			{
				throw new InvalidOperationException($"{NameOf(view)} is disabled");
			}
			switch (view)
			{
				case NumberPicker numberPicker:
					if (!numberPicker.Pick(value))
					{
						throw new InvalidOperationException($"{NameOf(view)} has no value {value}");
					}
					break;
				case DatePicker datePicker:
					var date = DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
					datePicker.UpdateDate(date.Year, date.Month - 1, date.Day);
					break;
				case TimePicker timePicker:
					var time = DateTime.ParseExact(value, "H:mm", CultureInfo.InvariantCulture);
					timePicker.SetTime(time.Hour, time.Minute);
					break;
				case RatingBar ratingBar:
					ratingBar.SetRating(float.Parse(value, CultureInfo.InvariantCulture), true);
					break;
				default:
					throw new InvalidOperationException($"{NameOf(view)} is a {view.GetType().Name}, not a picker");
			}
		}

		/// <summary>Swipes row <paramref name="row"/> of a list "left" or "right", as its ItemTouchHelper allows.</summary>
		public static void Swipe(View view, int row, string direction)
		{
			EnsureShown(view);
			if (!(view is RecyclerView list) || list.TouchHelper == null)
			{
				throw new InvalidOperationException($"{NameOf(view)} has no swipeable rows");
			}
			int flag = direction == "left" ? ItemTouchHelper.Left : direction == "right" ? ItemTouchHelper.Right
				: throw new InvalidOperationException($"a swipe goes left or right, not {direction}");
			if (!list.TouchHelper.Swipe(row, flag))
			{
				throw new InvalidOperationException($"row {row} of {NameOf(view)} does not swipe {direction}");
			}
		}

		private static void Describe(View view, int depth, StringBuilder text)
		{
			if (view.Visibility != ViewStates.Visible)
			{
				return;
			}
			text.Append(' ', depth * 2).Append(NameOf(view)).Append(' ').Append(view.GetType().Name).Append(State(view)).Append('\n');
			if (view is RecyclerView list)
			{
				list.ExecutePendingLayout();
				for (int row = 0; row < list.Rows.Count; row++)
				{
					text.Append(' ', depth * 2 + 2).Append('[').Append(row).Append(list.Rows[row].Swiped ? "] swiped\n" : "]\n");
					Describe(list.Rows[row].ItemView, depth + 2, text);
				}
			}
			else if (view is ViewGroup group)
			{
				foreach (var child in group.Children.ToList())
				{
					Describe(child, depth + 1, text);
				}
			}
		}

		/// <summary>Text in quotes (a password's as stars; the hint while empty), then the states that differ from the plain ones.</summary>
		private static string State(View view)
		{
			var parts = new List<string>();
			if (view is TextView textView)
			{
				int variation = (int)textView.InputType & 0xFF0;
				bool password = variation == 0x80 || (((int)textView.InputType & 0xF) == 0x2 && variation == 0x10);
				if (textView.Text.Length > 0)
				{
					parts.Add(Quote(password ? new string('*', textView.Text.Length) : textView.Text));
				}
				else if (!string.IsNullOrEmpty(textView.Hint))
				{
					parts.Add("hint " + Quote(textView.Hint));
				}
			}
			switch (view)
			{
				case CompoundButton compoundButton:
					parts.Add(compoundButton.Checked ? "checked" : "unchecked");
					break;
				case EditText editText when !editText.TakesTyping:
					parts.Add("read-only");
					break;
				case NumberPicker numberPicker:
					parts.Add("value " + Quote(numberPicker.DisplayedValue));
					break;
				case DatePicker datePicker:
					parts.Add("date " + datePicker.DateTime.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
					break;
				case TimePicker timePicker:
					parts.Add($"time {timePicker.Hour:00}:{timePicker.Minute:00}");
					break;
				case RatingBar ratingBar:
					parts.Add("rating " + ratingBar.Rating.ToString(CultureInfo.InvariantCulture));
					break;
				case FragmentPlaceholder placeholder:
					parts.Add("fragment " + placeholder.FragmentClassName);
					break;
				case RecyclerView list:
					parts.Add("rows " + list.Rows.Count);
					break;
			}
			if (!view.Enabled)
			{
				parts.Add("disabled");
			}
			if (view.Selected)
			{
				parts.Add("selected");
			}
			if (view.IsFocused)
			{
				parts.Add("focused");
			}
			return parts.Count == 0 ? "" : " " + string.Join(" ", parts);
		}

		private static string Quote(string text) => "\"" + text.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\"", "\\\"") + "\"";

		private static View FindIn(View root, string name, bool inRows)
		{
			var shown = Shown(root, inRows).ToList();
			return shown.FirstOrDefault(v => NameOf(v) == name) ?? shown.FirstOrDefault(v => v is TextView t && t.Text == name);
		}

		/// <summary>The shown views depth first; into list rows only if asked.</summary>
		private static IEnumerable<View> Shown(View view, bool inRows)
		{
			if (view.Visibility != ViewStates.Visible)
			{
				yield break;
			}
			yield return view;
			if (view is RecyclerView list)
			{
				if (!inRows)
				{
					yield break;
				}
				list.ExecutePendingLayout();
			}
			if (view is ViewGroup group)
			{
				foreach (var child in group.Children.ToList())
				{
					foreach (var shown in Shown(child, inRows))
					{
						yield return shown;
					}
				}
			}
		}

		private static void EnsureShown(View view)
		{
			for (var v = view; v != null; v = v.Parent as View)
			{
				if (v.Visibility != ViewStates.Visible)
				{
					throw new InvalidOperationException($"{NameOf(view)} is not shown");
				}
			}
		}
	}
}
