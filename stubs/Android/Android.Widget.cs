// Stand-in for android.widget: the widgets the app's layouts and code use, keeping their state and raising their events.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
	public enum Orientation
	{
		Horizontal = 0,
		Vertical = 1
	}

	public enum LayoutRules
	{
		AlignParentTop = 10,
		AlignParentBottom = 12
	}

	/// <summary>
	/// Text with its hint, input type and colours. Setting Text tells the TextChanged listeners,
	/// as Android's setText tells the text watchers; null reads back as "".
	/// </summary>
	public class TextView : View
	{
		private string _text = "";

		public TextView(Context context, IAttributeSet attrs = null)
			: base(context, attrs)
		{
		}

		public string Text
		{
			get => _text;
			set
			{
				int before = _text.Length;
				_text = value ?? "";
				TextChanged?.Invoke(this, new TextChangedEventArgs(_text, 0, before, _text.Length));
			}
		}

		public string Hint { get; set; }

		public InputTypes InputType { get; set; }

		public ImeAction ImeOptions { get; set; }

		public GravityFlags Gravity { get; set; }

		/// <summary>Lines of the text; nothing wraps, as nothing has a width.</summary>
		public int LineCount => _text.Length == 0 ? 0 : _text.Split('\n').Length;

		public IMovementMethod MovementMethod { get; set; }

		internal Color? TextColor { get; private set; }

		internal Typeface Typeface { get; private set; }

		internal TypefaceStyle TypefaceStyle { get; private set; }

		public event EventHandler<TextChangedEventArgs> TextChanged;

		public event EventHandler<EditorActionEventArgs> EditorAction;

		/// <summary>Styled text is kept as its characters.</summary>
		public void SetText(Java.Lang.Object text, BufferType type)
		{
			Text = text?.ToString();
		}

		public void SetTextColor(Color color)
		{
			TextColor = color;
		}

		public void SetHintTextColor(Color color)
		{
		}

		public void SetHintTextColor(ColorStateList colors)
		{
		}

		public void SetTypeface(Typeface tf, TypefaceStyle style)
		{
			Typeface = tf;
			TypefaceStyle = style;
		}

		public void SetMovementMethod(IMovementMethod movement)
		{
			MovementMethod = movement;
		}

		/// <summary>The keyboard's action key: tells the EditorAction listeners; true if one handled it.</summary>
		internal bool OnEditorAction(ImeAction actionId)
		{
			var handler = EditorAction;
			if (handler == null)
			{
				return false;
			}
			var args = new EditorActionEventArgs(actionId);
			handler(this, args);
			return args.Handled;
		}

		public enum BufferType
		{
			Normal = 0,
			Spannable = 1
		}

		public class EditorActionEventArgs : EventArgs
		{
			public EditorActionEventArgs(ImeAction actionId)
			{
				ActionId = actionId;
			}

			public ImeAction ActionId { get; }

			public bool Handled { get; set; } = true;
		}
	}

	public class Button : TextView
	{
		public Button(Context context, IAttributeSet attrs = null)
			: base(context, attrs)
		{
			Clickable = true;
		}
	}

	/// <summary>Editable text: clickable and focusable; with no key listener it takes no typing.</summary>
	public class EditText : TextView
	{
		private IKeyListener _keyListener;

		public EditText(Context context, IAttributeSet attrs = null)
			: base(context, attrs)
		{
			Clickable = true;
			Focusable = true;
		}

		/// <summary>Android's default listener types text; setting null makes the field read-only.</summary>
		public IKeyListener KeyListener
		{
			get => _keyListener;
			set
			{
				_keyListener = value;
				TakesTyping = value != null;
			}
		}

		internal bool TakesTyping { get; private set; } = true;

		public void Append(string text)
		{
			Text += text;
		}
	}

	/// <summary>A button with a checked state; a click toggles it before the click listener runs.</summary>
	public class CompoundButton : Button
	{
		public CompoundButton(Context context, IAttributeSet attrs = null)
			: base(context, attrs)
		{
		}

		public bool Checked { get; set; }

		public void Toggle()
		{
			Checked = !Checked;
		}

		public override bool PerformClick()
		{
			Toggle();
			return base.PerformClick();
		}
	}

	public class CheckBox : CompoundButton
	{
		public CheckBox(Context context, IAttributeSet attrs = null)
			: base(context, attrs)
		{
		}
	}

	/// <summary>Keeps the bitmap it was given; draws nothing.</summary>
	public class ImageView : View
	{
		public ImageView(Context context, IAttributeSet attrs = null)
			: base(context, attrs)
		{
		}

		internal Bitmap Bitmap { get; private set; }

		public void SetImageBitmap(Bitmap bm)
		{
			Bitmap = bm;
		}
	}

	public class ProgressBar : View
	{
		public ProgressBar(Context context, IAttributeSet attrs = null)
			: base(context, attrs)
		{
		}
	}

	/// <summary>Stars from 0 to NumStars; a change, by code or by the user, tells the listener which it was.</summary>
	public class RatingBar : ProgressBar
	{
		private float _rating;

		public RatingBar(Context context, IAttributeSet attrs = null)
			: base(context, attrs)
		{
			Clickable = true;
		}

		public int NumStars { get; set; } = 5;

		public float Rating
		{
			get => _rating;
			set => SetRating(value, false);
		}

		public event EventHandler<RatingBarChangeEventArgs> RatingBarChange;

		internal void SetRating(float rating, bool fromUser)
		{
			rating = Math.Max(0, Math.Min(NumStars, rating));
			if (rating != _rating)
			{
				_rating = rating;
				RatingBarChange?.Invoke(this, new RatingBarChangeEventArgs(this, rating, fromUser));
			}
		}

		public class RatingBarChangeEventArgs : EventArgs
		{
			public RatingBarChangeEventArgs(RatingBar ratingBar, float rating, bool fromUser)
			{
				RatingBar = ratingBar;
				Rating = rating;
				FromUser = fromUser;
			}

			public RatingBar RatingBar { get; }

			public float Rating { get; }

			public bool FromUser { get; }
		}
	}

	public class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context, IAttributeSet attrs = null)
			: base(context, attrs)
		{
		}

		internal override ViewGroup.LayoutParams CreateLayoutParams(int width, int height) => new LayoutParams(width, height);

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height)
				: base(width, height)
			{
			}
		}
	}

	/// <summary>Holds one child; every view is laid out in full, so nothing scrolls.</summary>
	public class ScrollView : FrameLayout
	{
		public ScrollView(Context context, IAttributeSet attrs = null)
			: base(context, attrs)
		{
		}
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context, IAttributeSet attrs = null)
			: base(context, attrs)
		{
		}

		public Orientation Orientation { get; set; }

		internal override ViewGroup.LayoutParams CreateLayoutParams(int width, int height) => new LayoutParams(width, height);

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height)
				: base(width, height)
			{
			}
		}
	}

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout(Context context, IAttributeSet attrs = null)
			: base(context, attrs)
		{
		}

		internal override ViewGroup.LayoutParams CreateLayoutParams(int width, int height) => new LayoutParams(width, height);

		/// <summary>The rules by verb; 0 clears a rule, -1 (TRUE) sets one that needs no anchor.</summary>
		public new class LayoutParams : MarginLayoutParams
		{
			private readonly Dictionary<LayoutRules, int> _rules = new Dictionary<LayoutRules, int>();

			public LayoutParams(int width, int height)
				: base(width, height)
			{
			}

			public void AddRule(LayoutRules verb, int subject)
			{
				if (subject == 0)
				{
					_rules.Remove(verb);
				}
				else
				{
					_rules[verb] = subject;
				}
			}
		}
	}

	/// <summary>
	/// A value between MinValue and MaxValue, shown as a number or as the displayed value at
	/// (Value - MinValue). Setting Value in code tells no one; a pick by the user tells ValueChanged.
	/// </summary>
	public class NumberPicker : LinearLayout
	{
		private int _value;
		private int _minValue;
		private int _maxValue;
		private string[] _displayedValues;

		public NumberPicker(Context context, IAttributeSet attrs = null)
			: base(context, attrs)
		{
		}

		public int MinValue
		{
			get => _minValue;
			set
			{
				_minValue = value;
				_maxValue = Math.Max(_maxValue, value);
				_value = Math.Max(_value, value);
			}
		}

		public int MaxValue
		{
			get => _maxValue;
			set
			{
				_maxValue = value;
				_minValue = Math.Min(_minValue, value);
				_value = Math.Min(_value, value);
			}
		}

		public int Value
		{
			get => _value;
			set => _value = Math.Max(_minValue, Math.Min(_maxValue, value));
		}

		public bool WrapSelectorWheel { get; set; }

		public event EventHandler<ValueChangeEventArgs> ValueChanged;

		public void SetDisplayedValues(string[] displayedValues)
		{
			_displayedValues = displayedValues;
		}

		/// <summary>What the wheel shows for the current value.</summary>
		internal string DisplayedValue
		{
			get
			{
				int index = _value - _minValue;
				return _displayedValues != null && index >= 0 && index < _displayedValues.Length ? _displayedValues[index] : _value.ToString();
			}
		}

		/// <summary>The user turns the wheel to the value shown as <paramref name="text"/> (a displayed value or a number).</summary>
		internal bool Pick(string text)
		{
			for (int value = _minValue; value <= _maxValue; value++)
			{
				int index = value - _minValue;
				string shown = _displayedValues != null && index < _displayedValues.Length ? _displayedValues[index] : value.ToString();
				if (string.Equals(shown.Trim(), text.Trim(), StringComparison.OrdinalIgnoreCase))
				{
					int old = _value;
					_value = value;
					if (old != value)
					{
						ValueChanged?.Invoke(this, new ValueChangeEventArgs(this, old, value));
					}
					return true;
				}
			}
			return false;
		}

		public class ValueChangeEventArgs : EventArgs
		{
			public ValueChangeEventArgs(NumberPicker picker, int oldVal, int newVal)
			{
				Picker = picker;
				OldVal = oldVal;
				NewVal = newVal;
			}

			public NumberPicker Picker { get; }

			public int OldVal { get; }

			public int NewVal { get; }
		}
	}

	/// <summary>
	/// A date (months 0 to 11 in Init and the listener, as on Android; out-of-range parts roll over
	/// as java.util.Calendar does), never before MinDate. A change after Init tells the listener.
	/// </summary>
	public class DatePicker : FrameLayout
	{
		private DateTime _date = DateTime.Today;
		private long _minDate = long.MinValue;
		private IOnDateChangedListener _listener;

		public DatePicker(Context context, IAttributeSet attrs = null)
			: base(context, attrs)
		{
		}

		/// <summary>Milliseconds since the Unix epoch, UTC.</summary>
		public long MinDate
		{
			get => _minDate;
			set
			{
				_minDate = value;
				var min = MinDateTime;
				if (_date < min)
				{
					_date = min;
				}
			}
		}

		public DateTime DateTime
		{
			get => _date;
			set => UpdateDate(value.Year, value.Month - 1, value.Day);
		}

		private DateTime MinDateTime => _minDate == long.MinValue ? DateTime.MinValue : DateTimeOffset.FromUnixTimeMilliseconds(_minDate).UtcDateTime.Date;

		public void Init(int year, int monthOfYear, int dayOfMonth, IOnDateChangedListener onDateChangedListener)
		{
			_date = Clamp(year, monthOfYear, dayOfMonth);
			_listener = onDateChangedListener;
		}

		public void UpdateDate(int year, int month, int dayOfMonth)
		{
			var date = Clamp(year, month, dayOfMonth);
			if (date != _date)
			{
				_date = date;
				_listener?.OnDateChanged(this, date.Year, date.Month - 1, date.Day);
			}
		}

		private DateTime Clamp(int year, int month, int dayOfMonth)
		{
			var date = new DateTime(year, 1, 1).AddMonths(month).AddDays(dayOfMonth - 1);
			var min = MinDateTime;
			return date < min ? min : date;
		}

		public interface IOnDateChangedListener
		{
			void OnDateChanged(DatePicker view, int year, int monthOfYear, int dayOfMonth);
		}
	}

	/// <summary>Hour and minute; each change, by code or by the user, tells TimeChanged.</summary>
	public class TimePicker : FrameLayout
	{
		private int _hour;
		private int _minute;

		public TimePicker(Context context, IAttributeSet attrs = null)
			: base(context, attrs)
		{
			var now = DateTime.Now;
			_hour = now.Hour;
			_minute = now.Minute;
		}

		public int Hour
		{
			get => _hour;
			set => SetTime(value, _minute);
		}

		public int Minute
		{
			get => _minute;
			set => SetTime(_hour, value);
		}

		public event EventHandler<TimeChangedEventArgs> TimeChanged;

		/// <summary>The time is kept as hour of day either way.</summary>
		public void SetIs24HourView(Java.Lang.Boolean is24HourView)
		{
		}

		internal void SetTime(int hour, int minute)
		{
			if (hour != _hour || minute != _minute)
			{
				_hour = hour;
				_minute = minute;
				TimeChanged?.Invoke(this, new TimeChangedEventArgs(this, hour, minute));
			}
		}

		public class TimeChangedEventArgs : EventArgs
		{
			public TimeChangedEventArgs(TimePicker view, int hourOfDay, int minute)
			{
				View = view;
				HourOfDay = hourOfDay;
				Minute = minute;
			}

			public TimePicker View { get; }

			public int HourOfDay { get; }

			public int Minute { get; }
		}
	}
}
