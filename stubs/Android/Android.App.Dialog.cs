// Stand-in for android.app.Dialog and AlertDialog (with its Builder): a window shown on top of its activity, with buttons the phone can tap.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	/// <summary>
	/// A window over an activity. Show puts it on top of that activity's screen and Dismiss takes it
	/// away; back cancels it when it is cancelable.
	/// </summary>
	public class Dialog : Java.Lang.Object, IDialogInterface
	{
		private bool _created;

		public Dialog(Context context)
		{
			Context = context;
		}

		public Context Context { get; }

		public Window Window { get; } = new Window();

		internal bool IsShowing { get; private set; }

		internal string Title { get; private set; }

		internal View ContentView { get; private set; }

		/// <summary>Whether back cancels it.</summary>
		internal bool Cancelable { get; private set; } = true;

		/// <summary>What a DialogFragment hears of this dialog going.</summary>
		internal Action<Dialog> Dismissed;

		/// <summary>The activity the dialog shows over.</summary>
		internal Activity Owner => Context as Activity ?? ActivityThread.TopActivity;

		/// <summary>What the phone shows of the dialog's kind.</summary>
		internal virtual string Kind => "dialog";

		public void SetTitle(string title)
		{
			Title = title;
		}

		public void SetCancelable(bool flag)
		{
			Cancelable = flag;
		}

		/// <summary>The stand-in phone has no touch outside a dialog.</summary>
		public void SetCanceledOnTouchOutside(bool cancel)
		{
		}

		public void SetContentView(View view)
		{
			ContentView = view;
		}

		public T FindViewById<T>(int id)
			where T : View
		{
			return ContentView?.FindViewById<T>(id);
		}

		/// <summary>Called once, before the dialog first shows.</summary>
		protected virtual void OnCreate()
		{
		}

		public void Show()
		{
			if (IsShowing)
			{
				return;
			}
			if (!_created)
			{
				_created = true;
				OnCreate();
			}
			IsShowing = true;
			ActivityThread.ShowDialog(Owner, this);
		}

		/// <summary>Takes the dialog off the screen, keeping it to show again (a DialogFragment's stop).</summary>
		internal void Hide()
		{
			IsShowing = false;
			ActivityThread.HideDialog(this);
		}

		public void Dismiss()
		{
			if (IsShowing)
			{
				Hide();
				Dismissed?.Invoke(this);
			}
		}

		/// <summary>Back on the dialog: cancels it if it is cancelable.</summary>
		internal void OnBackPressed()
		{
			if (Cancelable)
			{
				Dismiss();
			}
		}
	}

	/// <summary>A dialog with a title, a message or a list of items, and up to two buttons.</summary>
	public class AlertDialog : Dialog
	{
		private readonly Builder _builder;

		private AlertDialog(Builder builder)
			: base(builder.Context)
		{
			_builder = builder;
			SetTitle(builder.Title);
			SetCancelable(builder.Cancelable);
		}

		internal override string Kind => "alert";

		/// <summary>The alert's views: its message (android:id/message), its items and its buttons, each closing the alert after its handler.</summary>
		protected override void OnCreate()
		{
			var content = new LinearLayout(Context);
			if (_builder.Message != null)
			{
				content.AddView(new TextView(Context) { Id = Android.Resource.Id.Message, Text = _builder.Message });
			}
			for (int i = 0; i < _builder.Items.Count; i++)
			{
				content.AddView(Button(_builder.Items[i], _builder.ItemsHandler, i));
			}
			if (_builder.NegativeText != null)
			{
				content.AddView(Button(_builder.NegativeText, _builder.NegativeHandler, -2));
			}
			if (_builder.PositiveText != null)
			{
				content.AddView(Button(_builder.PositiveText, _builder.PositiveHandler, -1));
			}
			SetContentView(content);
		}

		private Button Button(string text, EventHandler<DialogClickEventArgs> handler, int which)
		{
			var button = new Button(Context) { Text = text };
			button.Click += (sender, args) =>
			{
				handler?.Invoke(this, new DialogClickEventArgs(which));
				Dismiss();
			};
			return button;
		}

		public class Builder : Java.Lang.Object
		{
			internal readonly List<string> Items = new List<string>();
			internal string Title, Message, PositiveText, NegativeText;
			internal EventHandler<DialogClickEventArgs> PositiveHandler, NegativeHandler, ItemsHandler;
			internal bool Cancelable = true;

			public Builder(Context context)
			{
				Context = context;
			}

			internal Context Context { get; }

			public Builder SetTitle(string title)
			{
				Title = title;
				return this;
			}

			public Builder SetTitle(int titleId) => SetTitle(Context.GetString(titleId));

			public Builder SetMessage(string message)
			{
				Message = message;
				return this;
			}

			public Builder SetMessage(Java.Lang.ICharSequence message) => SetMessage(message?.ToString());

			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				PositiveText = text;
				PositiveHandler = handler;
				return this;
			}

			public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(Context.GetString(textId), handler);

			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				NegativeText = text;
				NegativeHandler = handler;
				return this;
			}

			/// <summary>The items of a string-array resource; a tap tells the handler the item's index (Which).</summary>
			public Builder SetItems(int itemsId, EventHandler<DialogClickEventArgs> handler)
			{
				Items.AddRange(Context.Resources.GetStringArray(itemsId));
				ItemsHandler = handler;
				return this;
			}

			public Builder SetCancelable(bool cancelable)
			{
				Cancelable = cancelable;
				return this;
			}

			public AlertDialog Create() => new AlertDialog(this);
		}
	}
}

namespace Android.Content
{
	public interface IDialogInterface
	{
		void Dismiss();
	}

	/// <summary>Which button or item of an alert was tapped: the item's index, or -1 positive, -2 negative.</summary>
	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which)
		{
			Which = which;
		}

		public int Which { get; }
	}
}
