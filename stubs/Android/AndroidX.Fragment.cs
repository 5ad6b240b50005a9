// Stand-in for androidx.fragment: Fragment, DialogFragment, FragmentActivity, FragmentManager and its transactions; fragments follow their activity's lifecycle on the main thread.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace AndroidX.Fragment.App
{
	/// <summary>An activity hosting fragments: they move with its lifecycle.</summary>
	public class FragmentActivity : Activity
	{
		private FragmentManager _fragments;

		public FragmentManager SupportFragmentManager => _fragments ??= new FragmentManager(this, null);

		internal override void DispatchFragments(FragmentStates state) => SupportFragmentManager.MoveTo(state);
	}

	/// <summary>
	/// A part of a screen with its own lifecycle: OnAttach, OnCreate, OnCreateView, OnViewCreated,
	/// OnActivityCreated, OnStart, OnResume on the way up; OnPause, OnStop, OnDestroyView, OnDestroy,
	/// OnDetach on the way down.
	/// </summary>
	public class Fragment : Java.Lang.Object
	{
		private FragmentManager _children;

		internal FragmentStates State { get; set; }

		/// <summary>The manager that added it; null once removed.</summary>
		internal FragmentManager Manager { get; set; }

		/// <summary>Its container's id, or the id of the &lt;fragment&gt; tag it was inflated from.</summary>
		internal int Id { get; set; }

		/// <summary>Made from a &lt;fragment&gt; tag: its view takes the tag's place.</summary>
		internal bool InLayout { get; set; }

		internal FragmentManager Children => _children;

		public string Tag { get; internal set; }

		public View View { get; internal set; }

		/// <summary>The host activity from OnAttach to OnDetach, else null.</summary>
		public FragmentActivity Activity => State == FragmentStates.None ? null : Manager?.Host;

		public Context Context => Activity;

		public Resources Resources => (Context ?? throw new InvalidOperationException($"Fragment {GetType().Name} not attached to a context.")).Resources;

		public FragmentManager ParentFragmentManager => Manager ?? throw new InvalidOperationException($"Fragment {GetType().Name} not associated with a fragment manager.");

		/// <summary>The manager of the fragments inside this one (e.g. a map from a &lt;fragment&gt; tag).</summary>
		public FragmentManager ChildFragmentManager => _children ??= new FragmentManager(null, this);

		public virtual void OnAttach(Context context)
		{
		}

		public virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

		public virtual void OnViewCreated(View view, Bundle savedInstanceState)
		{
		}

		public virtual void OnActivityCreated(Bundle savedInstanceState)
		{
		}

		public virtual void OnStart()
		{
		}

		public virtual void OnResume()
		{
		}

		public virtual void OnPause()
		{
		}

		public virtual void OnStop()
		{
		}

		public virtual void OnDestroyView()
		{
		}

		public virtual void OnDestroy()
		{
		}

		public virtual void OnDetach()
		{
		}

		public void StartActivity(Intent intent)
		{
			(Activity ?? throw new InvalidOperationException($"Fragment {GetType().Name} not attached to Activity")).StartActivity(intent);
		}

		/// <summary>Asks the device; the answer comes to OnRequestPermissionsResult on the main thread.</summary>
		public void RequestPermissions(string[] permissions, int requestCode)
		{
			ActivityThread.RequestPermissions(permissions, grants => OnRequestPermissionsResult(requestCode, permissions, grants));
		}

		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
		{
		}

		/// <summary>Makes the fragment's view (a dialog fragment also makes its dialog).</summary>
		internal virtual View PerformCreateView(LayoutInflater inflater, ViewGroup container) => OnCreateView(inflater, container, null);

		internal virtual void PerformStart() => OnStart();

		internal virtual void PerformStop() => OnStop();

		internal virtual void PerformDestroyView() => OnDestroyView();
	}

	/// <summary>
	/// A fragment shown in a dialog: Show adds it without a container, its view (or the dialog from
	/// OnCreateDialog) shows on top of the activity while it is started, Dismiss removes it.
	/// OnDismiss hears once that the dialog went, however it went.
	/// </summary>
	public class DialogFragment : Fragment
	{
		private bool _dismissed;
		private bool _viewDestroyed;

		public Dialog Dialog { get; private set; }

		/// <summary>Given to the dialog once OnCreateDialog made it, over what that dialog was told.</summary>
		public bool Cancelable { get; set; } = true;

		public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

		public void Show(FragmentManager manager, string tag)
		{
			_dismissed = false;
			_viewDestroyed = false;
			manager.BeginTransaction().Add(this, tag).Commit();
		}

		public void Dismiss() => Dismiss(false, false);

		/// <summary>The dialog was dismissed (by a button, back, or Dismiss): the fragment goes too.</summary>
		public virtual void OnDismiss(IDialogInterface dialog)
		{
			if (!_viewDestroyed)
			{
				Dismiss(true, true);
			}
		}

		private void Dismiss(bool allowStateLoss, bool fromOnDismiss)
		{
			if (_dismissed)
			{
				return;
			}
			_dismissed = true;
			if (Dialog != null)
			{
				Dialog.Dismissed = null;
				Dialog.Dismiss();
				if (!fromOnDismiss)
				{
					OnDismiss(Dialog);
				}
			}
			_viewDestroyed = true;
			var transaction = ParentFragmentManager.BeginTransaction().Remove(this);
			if (allowStateLoss)
			{
				transaction.CommitAllowingStateLoss();
			}
			else
			{
				transaction.Commit();
			}
		}

		internal override View PerformCreateView(LayoutInflater inflater, ViewGroup container)
		{
			Dialog = OnCreateDialog(null);
			Dialog.SetCancelable(Cancelable);
			Dialog.Dismissed = OnDismiss;
			var view = OnCreateView(inflater, container, null);
			if (view != null)
			{
				Dialog.SetContentView(view);
			}
			return view;
		}

		internal override void PerformStart()
		{
			base.PerformStart();
			Dialog.Show();
		}

		internal override void PerformStop()
		{
			Dialog.Hide();
			base.PerformStop();
		}

		internal override void PerformDestroyView()
		{
			_viewDestroyed = true;
			Dialog.Dismissed = null;
			Dialog.Dismiss();
			if (!_dismissed)
			{
				OnDismiss(Dialog);
			}
			base.PerformDestroyView();
			Dialog = null;
		}
	}

	/// <summary>
	/// Adds, replaces and removes the fragments of an activity (or of a parent fragment) and moves
	/// them through their lifecycle as far as their host has come. Transactions run on the main
	/// thread after the commit's message, or at once in ExecutePendingTransactions.
	/// </summary>
	public class FragmentManager : Java.Lang.Object
	{
		private readonly FragmentActivity _host;
		private readonly List<Fragment> _added = new List<Fragment>();
		private readonly List<Action> _pending = new List<Action>();
		private FragmentStates _state;
		private bool _destroyed;

		/// <summary>The child manager of the fragment whose OnCreateView runs on this thread.</summary>
		[ThreadStatic]
		private static FragmentManager _inflating;

		internal FragmentManager(FragmentActivity host, Fragment parent)
		{
			_host = host;
			Parent = parent;
		}

		internal FragmentActivity Host => _host ?? Parent.Activity;

		internal Fragment Parent { get; }

		internal IReadOnlyList<Fragment> Added => _added;

		public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

		/// <summary>The fragment last added into the container with this id, or inflated from a tag with it.</summary>
		public Fragment FindFragmentById(int id) => _added.LastOrDefault(f => f.Id == id);

		/// <summary>Runs the committed transactions now; true if there were any.</summary>
		public bool ExecutePendingTransactions()
		{
			bool ran = false;
			while (true)
			{
				Action next;
				lock (_pending)
				{
					if (_pending.Count == 0)
					{
						return ran;
					}
					next = _pending[0];
					_pending.RemoveAt(0);
				}
				next();
				ran = true;
			}
		}

		/// <summary>Queues a committed transaction; a destroyed manager drops it, or throws unless state loss is allowed.</summary>
		internal void Enqueue(Action transaction, bool allowStateLoss)
		{
			if (_destroyed)
			{
				if (allowStateLoss)
				{
					return;
				}
				throw new InvalidOperationException("FragmentManager has been destroyed");
			}
			lock (_pending)
			{
				_pending.Add(transaction);
			}
			new Handler(Looper.MainLooper).Post(() => ExecutePendingTransactions());
		}

		internal void Add(Fragment fragment, int containerId, string tag)
		{
			if (_added.Contains(fragment))
			{
				throw new InvalidOperationException($"Fragment already added: {fragment.GetType().Name}");
			}
			fragment.Manager = this;
			fragment.Id = containerId;
			fragment.Tag = tag;
			_added.Add(fragment);
			Move(fragment, _state);
		}

		internal void Replace(Fragment fragment, int containerId, string tag)
		{
			foreach (var old in _added.Where(f => f.Id == containerId && f != fragment).ToList())
			{
				Remove(old);
			}
			if (!_added.Contains(fragment))
			{
				Add(fragment, containerId, tag);
			}
		}

		internal void Remove(Fragment fragment)
		{
			if (_added.Remove(fragment))
			{
				Move(fragment, FragmentStates.None);
				fragment.Manager = null;
			}
		}

		/// <summary>
		/// Fills a layout's &lt;fragment&gt; placeholder while the layout is inflated in a fragment's
		/// OnCreateView: the fragment it names is made, added to that fragment's child manager under
		/// the tag's id, and its view is put into the placeholder at once, as Android does.
		/// </summary>
		internal static void FillPlaceholder(FragmentPlaceholder placeholder) => _inflating?.Fill(placeholder);

		private void Fill(FragmentPlaceholder placeholder)
		{
			if (placeholder.ChildCount > 0)
			{
				return;
			}
			var fragment = (Fragment)Activator.CreateInstance(placeholder.FragmentType ?? throw new InflateException($"Error inflating class fragment {placeholder.FragmentClassName}"));
			fragment.Manager = this;
			fragment.Id = placeholder.Id;
			fragment.InLayout = true;
			_added.Add(fragment);
			Move(fragment, FragmentStates.ViewCreated, placeholder);
		}

		/// <summary>The host has come to <paramref name="state"/>: pending transactions run once it starts, and every fragment follows.</summary>
		internal void MoveTo(FragmentStates state)
		{
			_state = state;
			if (state >= FragmentStates.Started)
			{
				ExecutePendingTransactions();
			}
			foreach (var fragment in _added.ToList())
			{
				Move(fragment, state);
			}
			if (state == FragmentStates.None && Parent == null)
			{
				_destroyed = true;
			}
		}

		private void Move(Fragment f, FragmentStates target, ViewGroup placeholder = null)
		{
			if (target > f.State)
			{
				if (f.State < FragmentStates.Created)
				{
					f.State = FragmentStates.Created;
					f.OnAttach(Host);
					f.OnCreate(null);
				}
				if (f.State < FragmentStates.ViewCreated && target >= FragmentStates.ViewCreated)
				{
					f.State = FragmentStates.ViewCreated;
					CreateView(f, placeholder);
				}
				if (f.State < FragmentStates.ActivityCreated && target >= FragmentStates.ActivityCreated)
				{
					f.State = FragmentStates.ActivityCreated;
					f.OnActivityCreated(null);
				}
				if (f.State < FragmentStates.Started && target >= FragmentStates.Started)
				{
					f.State = FragmentStates.Started;
					f.PerformStart();
				}
				if (f.State < FragmentStates.Resumed && target >= FragmentStates.Resumed)
				{
					f.State = FragmentStates.Resumed;
					f.OnResume();
				}
				f.Children?.MoveTo(f.State);
				return;
			}
			if (target == f.State)
			{
				return;
			}
			f.Children?.MoveTo(target);
			if (f.State > FragmentStates.Started && target < FragmentStates.Resumed)
			{
				f.State = FragmentStates.Started;
				f.OnPause();
			}
			if (f.State > FragmentStates.ActivityCreated && target < FragmentStates.Started)
			{
				f.State = FragmentStates.ActivityCreated;
				f.PerformStop();
			}
			if (f.State > FragmentStates.Created && target < FragmentStates.ViewCreated)
			{
				f.State = FragmentStates.Created;
				f.PerformDestroyView();
				(f.View?.Parent as ViewGroup)?.RemoveView(f.View);
				f.View = null;
				foreach (var inflated in f.Children?.Added.Where(c => c.InLayout).ToList() ?? new List<Fragment>())
				{
					f.Children.Remove(inflated);
				}
			}
			if (f.State > FragmentStates.None && target < FragmentStates.Created)
			{
				f.State = FragmentStates.None;
				f.OnDestroy();
				f.OnDetach();
			}
		}

		/// <summary>
		/// Calls OnCreateView with the container view of the fragment's id (or its placeholder) and
		/// puts the view into it; the &lt;fragment&gt; tags it inflates become its child fragments.
		/// </summary>
		private void CreateView(Fragment f, ViewGroup container)
		{
			if (container == null && f.Id != 0)
			{
				var root = Parent != null ? Parent.View : Host.ContentView;
				container = root?.FindViewById(f.Id) as ViewGroup ?? throw new ArgumentException($"No view found for id 0x{f.Id:x} for fragment {f.GetType().Name}");
			}
			var outer = _inflating;
			_inflating = f.ChildFragmentManager;
			try
			{
				f.View = f.PerformCreateView(LayoutInflater.From(Host), container);
			}
			finally
			{
				_inflating = outer;
			}
			if (f.View != null)
			{
				container?.AddView(f.View);
				f.OnViewCreated(f.View, null);
			}
		}
	}

	/// <summary>Fragment operations that run together when committed.</summary>
	public class FragmentTransaction : Java.Lang.Object
	{
		public const int TransitFragmentFade = 0x1003;

		private readonly FragmentManager _manager;
		private readonly List<Action> _operations = new List<Action>();

		internal FragmentTransaction(FragmentManager manager)
		{
			_manager = manager;
		}

		/// <summary>The fragment belongs to the manager from here on (so it can be dismissed or removed before the commit runs).</summary>
		public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
		{
			fragment.Manager = _manager;
			_operations.Add(() => _manager.Add(fragment, containerViewId, tag));
			return this;
		}

		internal FragmentTransaction Add(Fragment fragment, string tag) => Add(0, fragment, tag);

		public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
		{
			fragment.Manager = _manager;
			_operations.Add(() => _manager.Replace(fragment, containerViewId, tag));
			return this;
		}

		public FragmentTransaction Remove(Fragment fragment)
		{
			_operations.Add(() => _manager.Remove(fragment));
			return this;
		}

		/// <summary>Animations are not shown.</summary>
		public FragmentTransaction SetTransition(int transit) => this;

		public int Commit() => Commit(false);

		public int CommitAllowingStateLoss() => Commit(true);

		private int Commit(bool allowStateLoss)
		{
			_manager.Enqueue(() => _operations.ForEach(operation => operation()), allowStateLoss);
			return -1;
		}
	}
}
