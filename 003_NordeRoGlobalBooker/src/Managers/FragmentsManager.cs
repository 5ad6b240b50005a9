/*
 * Tracks, per activity, a stack of the fragments shown through this manager and keeps it in step
 * with AndroidX fragment transactions. LoadFragment, AddFragment and AddTripSummaryFragment commit
 * a transaction and then push the fragment. RemoveFragment, ClearBackStack and ClearFragmentStack
 * pop or drop entries while removing fragments from the activity. When an activity's stack
 * empties, its entry is removed and OnCallFinish is raised with that activity. All state is one
 * static dictionary shared by every caller, with most reads and writes made while holding Locker.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;


namespace NordeRo.GlobalBooker.Managers
{
	/// <summary>
	/// Singleton reached through Instance; the lazy initializer builds one object, but the
	/// dictionary and both lock objects are static and shared regardless of instance.
	/// </summary>
	public class FragmentsManager
	{
		private static readonly Lazy<FragmentsManager> Lazy = new Lazy<FragmentsManager>(() => new FragmentsManager());
		public static FragmentsManager Instance => Lazy.Value;
		private static readonly object Locker = new object();
		private static readonly object TripSummaryLocker = new object();
		/// <summary>
		/// Maps each activity to its tracked fragments, newest on top; an entry is created on the
		/// first push and removed once its stack is emptied.
		/// </summary>
		private static readonly IDictionary<AppCompatActivity, Stack<AndroidX.Fragment.App.Fragment>> ActivityFragmentBackStack = new ConcurrentDictionary<AppCompatActivity, Stack<AndroidX.Fragment.App.Fragment>>();
		/// <summary>
		/// Raised with true after a removal leaves a HomeActivity as the only tracked activity with
		/// a single fragment, and with false after an add leaves a HomeActivity with more than one.
		/// </summary>
		public event EventHandler<bool> OnHomeActivityFragment;
		/// <summary>
		/// Raised by ForceCloseFragment, with null sender and arguments, just before the matching
		/// fragment is asked to close.
		/// </summary>
		public event EventHandler OnAddressActivityFragment;
		public int ActivityCount
		{
			get
			{
				lock (Locker)
				{
					return ActivityFragmentBackStack.Count;
				}
			}
		}

		/// <summary>
		/// Raised with the activity whose stack has just been emptied and dropped, either by
		/// popping its last fragment or by ClearBackStack.
		/// </summary>
		public event EventHandler<AppCompatActivity> OnCallFinish;

		/// <summary>
		/// Returns the tracked fragment count, or 0 when the activity has no entry or its stack is
		/// null.
		/// </summary>
		public int BackStackCount(AppCompatActivity activity)
		{
			lock (Locker)
			{
				if (ActivityFragmentBackStack.ContainsKey(activity) &&
					ActivityFragmentBackStack.TryGetValue(activity, out var fragmentStack))
				{
					return fragmentStack?.Count > 0 ? fragmentStack.Count : 0;
				}
			}

			return 0;
		}

		/// <summary>
		/// Matches on the exact runtime type, so a subclass of the new fragment's type doesn't
		/// count as loaded; takes no lock itself, AddFragment calls it while holding Locker.
		/// </summary>
		private bool FragmentTypeAlreadyLoaded(AppCompatActivity activity, AndroidX.Fragment.App.Fragment fr)
		{
			if (!ActivityFragmentBackStack.ContainsKey(activity))
			{
				return false;
			}

			if (ActivityFragmentBackStack.TryGetValue(activity, out var fragmentStack))
			{
				var frType = fr.GetType();
				foreach (var curfr in fragmentStack)
				{
					if (curfr?.GetType() == frType)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Creates and stores a new stack when the activity has no entry yet; callers hold Locker
		/// around it.
		/// </summary>
		private static void AddToBackStack(AppCompatActivity activity, AndroidX.Fragment.App.Fragment fr)
		{
			if (ActivityFragmentBackStack.ContainsKey(activity))
			{
				if (ActivityFragmentBackStack.TryGetValue(activity, out var frBackStack))
				{
					frBackStack?.Push(fr);
				}
				else
				{
					var stack = new Stack<AndroidX.Fragment.App.Fragment>();
					stack?.Push(fr);
					ActivityFragmentBackStack[activity] = stack;
				}
			}
			else
			{
				var stack = new Stack<AndroidX.Fragment.App.Fragment>();
				stack?.Push(fr);
				ActivityFragmentBackStack.Add(activity, stack);
			}
		}


		/// <summary>
		/// Pops the top entry whatever fragment the caller is removing, and when that leaves the
		/// stack empty drops the activity and raises OnCallFinish; exceptions are swallowed.
		/// </summary>
		private void RemoveFromBackStack(AppCompatActivity activity)
		{
			try
			{
				if (ActivityFragmentBackStack.ContainsKey(activity) &&
					ActivityFragmentBackStack.TryGetValue(activity, out var frBackStack))
				{
					frBackStack?.Pop();

					if (frBackStack?.Count == 0)
					{
						ActivityFragmentBackStack.Remove(activity);
						OnCallFinish?.Invoke(this, activity);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Returns false when a TripSummaryFragment of that exact type is tracked under any
		/// activity, treating null stacks as empty; it locks on TripSummaryLocker, not Locker.
		/// </summary>
		public bool CanLoadTripSummaryFragment()
		{
			var findTripSummaryFragment = true;
			lock (TripSummaryLocker)
			{
				if (ActivityFragmentBackStack.SelectMany(entry => entry.Value ?? new Stack<AndroidX.Fragment.App.Fragment>())
					.Any(curFragment => curFragment?.GetType() == typeof(Fragments.TripSummaryFragment)))
				{
					findTripSummaryFragment = false;
				}
			}

			return findTripSummaryFragment;
		}

		/// <summary>
		/// True only when exactly one activity is tracked and this activity holds exactly one
		/// fragment; Locker is re-entrant, so the nested lock in ActivityCount doesn't block.
		/// </summary>
		public bool IsHomeFragmentVisible(AppCompatActivity activity)
		{
			lock (Locker)
			{
				if (ActivityCount != 1)
				{
					return false;
				}

				if (ActivityFragmentBackStack.ContainsKey(activity) &&
					ActivityFragmentBackStack.TryGetValue(activity, out var frBackStack))
				{
					if (frBackStack?.Count == 1)
					{
						return true;
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Picks by the dictionary's enumeration order: the first activity found, unless a later
		/// entry is a different activity that isn't a HomeActivity. With a HomeActivity followed by
		/// a second activity, the second is cleared; with only a HomeActivity, that one is cleared.
		/// </summary>
		public void ClearVisibleActivity()
		{
			AppCompatActivity lastActivity = null;
			lock (Locker)
			{
				foreach (var curActivity in ActivityFragmentBackStack)
				{
					var activity = curActivity.Key;
					if (lastActivity == null) // to clear the first activity instance found in case of multi activity usage
					{
						lastActivity = activity;
					}
					else if (lastActivity != activity && activity.GetType() != typeof(Activities.HomeActivity))
					// bypass not to clear home activity
					{
						lastActivity = activity;
						break;
					}
				}
			}

			// The clear runs after the lock is released; ClearBackStack takes it again.
			if (lastActivity != null)
			{
				ClearBackStack(lastActivity);
			}
		}

		/// <summary>
		/// Removes every tracked fragment in one transaction, drops the entry and raises
		/// OnCallFinish before that transaction is committed; null or untracked activities are
		/// ignored.
		/// </summary>
		public void ClearBackStack(AppCompatActivity activity)
		{
			lock (Locker)
			{
				if (activity == null)
				{
					return;
				}

				if (ActivityFragmentBackStack.ContainsKey(activity) &&
					ActivityFragmentBackStack.TryGetValue(activity, out var frBackStack))
				{
					if (frBackStack?.Count < 1)
					{
						return;
					}

					var ft = activity?.SupportFragmentManager?.BeginTransaction();

					foreach (var removeFr in frBackStack)
					{
						ft?.Remove(removeFr);
					}

					frBackStack?.Clear();
					ActivityFragmentBackStack.Remove(activity);
					OnCallFinish?.Invoke(this, activity);

					ft?.CommitAllowingStateLoss();
				}
			}
		}

		/// <summary>
		/// Pops and removes fragments until only the bottom, first-tracked one is left, so a stack
		/// of 4 loses 3. Stacks under two are untouched, and the entry stays, so OnCallFinish isn't
		/// raised.
		/// </summary>
		public void ClearFragmentStack(AppCompatActivity activity)
		{
			lock (Locker)
			{
				if (ActivityFragmentBackStack.ContainsKey(activity) &&
					ActivityFragmentBackStack.TryGetValue(activity, out var frBackStack))
				{
					if (frBackStack?.Count < 2)
					{
						return;
					}

					var length = frBackStack.Count;
					var ft = activity?.SupportFragmentManager?.BeginTransaction();

					for (var counter = length - 1; counter > 0; counter--)
					{
						var currentFragment = frBackStack.Pop();
						ft?.Remove(currentFragment);
						if (frBackStack.Count == 1)
						{
							break;
						}
					}

					ft?.CommitAllowingStateLoss();
				}
			}
		}

		/// <summary>
		/// Replace clears the container's other fragments, but they stay on the tracked stack; the
		/// transaction commits before Locker is taken for the push.
		/// </summary>
		public void LoadFragment(AppCompatActivity activity, int containerId, AndroidX.Fragment.App.Fragment fragment)
		{
			var ft = activity?.SupportFragmentManager?.BeginTransaction();
			ft?.Replace(containerId, fragment, fragment.Tag);
			ft?.SetTransition(FragmentTransaction.TransitFragmentFade);
			ft?.CommitAllowingStateLoss();

			lock (Locker)
			{
				AddToBackStack(activity, fragment);
			}
		}

		/// <summary>
		/// Finds the first tracked fragment of exactly fragmentType and invokes its public method
		/// named ForceCloseFragment with no arguments, if it has one. Leaves the stack unchanged
		/// and reads the dictionary without Locker.
		/// </summary>
		public void ForceCloseFragment(AppCompatActivity activity, Type fragmentType)
		{
			if (!ActivityFragmentBackStack.ContainsKey(activity))
			{
				return;
			}

			if (ActivityFragmentBackStack.TryGetValue(activity, out var frBackStack))
			{
				foreach (var curfr in frBackStack)
				{
					if (curfr?.GetType() == fragmentType)
					{
						OnAddressActivityFragment?.Invoke(null, null);
						var methodInfo = fragmentType.GetMethod("ForceCloseFragment");
						methodInfo?.Invoke(curfr, null);
						return;
					}
				}
			}
		}

		/// <summary>
		/// The presence check and the push happen under the same Locker hold; a second trip summary
		/// only logs a warning.
		/// </summary>
		public void AddTripSummaryFragment(AppCompatActivity activity, int containerId, AndroidX.Fragment.App.Fragment fragment)
		{
			lock (Locker)
			{
				if (!CanLoadTripSummaryFragment())
				{
					Models.GlobalBookerModel.Instance.LogMessage("TripSummary Already Loaded", Models.LogType.Warning);
					return;
				}

				var ftr = activity?.SupportFragmentManager?.BeginTransaction();
				ftr?.Add(containerId, fragment, fragment.Tag);
				ftr?.SetTransition(FragmentTransaction.TransitFragmentFade);
				ftr?.CommitAllowingStateLoss();
				AddToBackStack(activity, fragment);
			}
		}

		/// <summary>
		/// With checkDuplicate, a fragment whose exact type is already tracked for this activity is
		/// ignored before any transaction starts.
		/// </summary>
		public void AddFragment(AppCompatActivity activity, int containerId, AndroidX.Fragment.App.Fragment fragment, bool checkDuplicate = false, AndroidX.Fragment.App.Fragment fragmentToRemove = null, bool raiseOnFragmentLoadEven = false)
		{
			lock (Locker)
			{
				if (checkDuplicate && FragmentTypeAlreadyLoaded(activity, fragment))
				{
					return;
				}

				var ftr = activity?.SupportFragmentManager?.BeginTransaction();
				ftr?.Add(containerId, fragment, fragment.Tag);
				ftr?.SetTransition(FragmentTransaction.TransitFragmentFade);
				ftr?.CommitAllowingStateLoss();

				// The new fragment is committed before the old one is removed so the container is
				// never left empty; RemoveFragment pops the top of the stack, so the new fragment is
				// tracked just beneath the current top and the stack never empties on that pop.
				var fragmentTracked = false;
				if (fragmentToRemove != null)
				{
					if (ActivityFragmentBackStack.TryGetValue(activity, out var removeStack) && removeStack?.Count > 0)
					{
						var removeTop = removeStack.Pop();
						removeStack.Push(fragment);
						removeStack.Push(removeTop);
						fragmentTracked = true;
					}

					RemoveFragment(activity, fragmentToRemove, true, false);
				}

				if (!fragmentTracked)
				{
					AddToBackStack(activity, fragment);
				}

				// The HomeActivity now has more than one tracked fragment, so listeners hear
				// false.
				if (activity?.GetType() == typeof(Activities.HomeActivity) &&
					ActivityFragmentBackStack.TryGetValue(activity, out var frBackStack) &&
					frBackStack?.Count > 1)
				{
					OnHomeActivityFragment?.Invoke(this, false);
				}
			}
		}

		/// <summary>
		/// Pops the top tracked entry rather than the given fragment, then removes the given
		/// fragment and runs pending transactions so the removal has taken effect before the home
		/// check.
		/// </summary>
		public void RemoveFragment(AppCompatActivity activity, AndroidX.Fragment.App.Fragment fragment, bool raiseOnFragmentRemovedEven = true, bool checkClearAll = true)
		{
			lock (Locker)
			{

				RemoveFromBackStack(activity);

				var ftr = activity?.SupportFragmentManager?.BeginTransaction();
				ftr?.Remove(fragment);
				ftr?.CommitAllowingStateLoss();
				activity?.SupportFragmentManager?.ExecutePendingTransactions();


				if (activity?.GetType() == typeof(Activities.HomeActivity) && IsHomeFragmentVisible(activity))
				{
					OnHomeActivityFragment?.Invoke(this, true);
				}
			}
		}
	}
}
