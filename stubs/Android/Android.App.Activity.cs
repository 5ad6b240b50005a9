// Stand-in for android.app.Activity and its [Activity] attribute: a screen the phone starts, runs through its lifecycle and shows.
using System;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public bool MainLauncher { get; set; }

		public bool NoHistory { get; set; }

		public string Label { get; set; }

		public string Theme { get; set; }

		public ScreenOrientation ScreenOrientation { get; set; }
	}

	/// <summary>
	/// A screen of the app. The phone (ActivityThread) creates it for an intent and moves it through
	/// OnCreate, OnStart, OnResume, OnPause, OnStop, OnRestart and OnDestroy; its content view and its
	/// dialogs are what the screen shows while it is on top.
	/// </summary>
	public class Activity : ContextThemeWrapper
	{
		public Intent Intent { get; set; }

		public bool IsFinishing { get; private set; }

		/// <summary>The view tree set by SetContentView.</summary>
		internal View ContentView { get; private set; }

		internal bool IsResumed { get; private set; }

		internal bool IsStarted { get; private set; }

		internal ActivityAttribute Attribute => (ActivityAttribute)System.Attribute.GetCustomAttribute(GetType(), typeof(ActivityAttribute));

		/// <summary>The view holding the focus in this screen, or null.</summary>
		public View CurrentFocus => ActivityThread.Descendants(ContentView).FirstOrDefault(v => v.IsFocused);

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		protected virtual void OnStart()
		{
		}

		protected virtual void OnRestart()
		{
		}

		protected virtual void OnResume()
		{
		}

		protected virtual void OnPause()
		{
		}

		protected virtual void OnStop()
		{
		}

		protected virtual void OnDestroy()
		{
		}

		/// <summary>The back key: closes the screen unless a subclass does otherwise.</summary>
		public virtual void OnBackPressed()
		{
			Finish();
		}

		public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
		{
		}

		/// <summary>The result of a screen this one started for a result (e.g. Facebook's sign-in).</summary>
		protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
		}

		internal void DispatchActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

		/// <summary>Inflates the layout as this screen's content.</summary>
		public void SetContentView(int layoutResID)
		{
			ContentView = LayoutInflater.From(this).Inflate(layoutResID, null);
		}

		public T FindViewById<T>(int id)
			where T : View
		{
			return ContentView?.FindViewById<T>(id);
		}

		/// <summary>Runs the action now when called on the main thread, else queues it there.</summary>
		public void RunOnUiThread(Action action)
		{
			if (Looper.MyLooper() == Looper.MainLooper)
			{
				action();
			}
			else
			{
				new Handler(Looper.MainLooper).Post(action);
			}
		}

		public void StartActivity(Intent intent) => ActivityThread.StartActivity(intent);

		/// <summary>Closes this screen: the phone destroys it and shows the one below.</summary>
		public void Finish()
		{
			if (!IsFinishing)
			{
				IsFinishing = true;
				ActivityThread.Finish(this);
			}
		}

		/// <summary>Granted unless the device denied it (device command `deny`).</summary>
		public Permission CheckSelfPermission(string permission) => ActivityThread.CheckPermission(permission);

		public void RequestPermissions(string[] permissions, int requestCode)
		{
			ActivityThread.RequestPermissions(permissions, grants => OnRequestPermissionsResult(requestCode, permissions, grants));
		}

		internal void PerformCreate()
		{
			OnCreate(null);
			DispatchFragments(FragmentStates.Created);
		}

		internal void PerformStart()
		{
			IsStarted = true;
			OnStart();
			DispatchFragments(FragmentStates.Started);
		}

		internal void PerformRestart()
		{
			OnRestart();
			PerformStart();
		}

		internal void PerformResume()
		{
			IsResumed = true;
			OnResume();
			DispatchFragments(FragmentStates.Resumed);
		}

		internal void PerformPause()
		{
			IsResumed = false;
			DispatchFragments(FragmentStates.Started);
			OnPause();
		}

		internal void PerformStop()
		{
			IsStarted = false;
			DispatchFragments(FragmentStates.ActivityCreated);
			OnStop();
		}

		internal void PerformDestroy()
		{
			DispatchFragments(FragmentStates.None);
			OnDestroy();
		}

		/// <summary>A tap on the view the action bar's home (up) button is; false if it is not that.</summary>
		internal virtual bool PerformHomeTap(View view) => false;

		/// <summary>Moves the fragments of a fragment activity along with this screen.</summary>
		internal virtual void DispatchFragments(FragmentStates state)
		{
		}

		/// <summary>The options item the phone hands to OnOptionsItemSelected.</summary>
		internal sealed class MenuItem : Java.Lang.Object, IMenuItem
		{
			public MenuItem(int itemId)
			{
				ItemId = itemId;
			}

			public int ItemId { get; }
		}
	}

	/// <summary>An activity's result code.</summary>
	public enum Result
	{
		Canceled = 0,
		Ok = -1
	}

	/// <summary>How far a fragment has come in its lifecycle; its activity's state bounds it.</summary>
	internal enum FragmentStates
	{
		None,
		Created,
		ViewCreated,
		ActivityCreated,
		Started,
		Resumed
	}
}
