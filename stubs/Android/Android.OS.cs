// Stand-in for android.os: Build, Bundle, Looper (one thread running a timed message queue) and Handler.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Java.Lang;

namespace Android.OS
{
	public enum BuildVersionCodes
	{
		O = 26,
		Q = 29
	}

	public class Build
	{
		public class VERSION
		{
			/// <summary>The stand-in phone runs Android 10.</summary>
			public static BuildVersionCodes SdkInt => BuildVersionCodes.Q;
		}
	}

	/// <summary>Saved state and arguments: values by key.</summary>
	public sealed class Bundle : Java.Lang.Object
	{
		private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

		public bool ContainsKey(string key) => _values.ContainsKey(key);

		public void PutString(string key, string value) => _values[key] = value;

		public string GetString(string key) => _values.TryGetValue(key, out var value) ? value as string : null;
	}

	/// <summary>
	/// Runs the messages of one thread in time order. The main looper's thread also carries a
	/// SynchronizationContext, so `await` started there resumes there, and it counts the async void
	/// methods started on it until they finish: the host's idle check waits for them.
	/// </summary>
	public sealed class Looper
	{
		private sealed class Message
		{
			public long When;
			public Handler Target;
			public object Token;
			public Action Action;
		}

		private static readonly Stopwatch Clock = Stopwatch.StartNew();
		private static Looper _mainLooper;
		[ThreadStatic] private static Looper _myLooper;

		private readonly object _lock = new object();
		private readonly List<Message> _queue = new List<Message>();
		private readonly Action<System.Exception> _onCrash;
		private bool _quit;
		private bool _running;
		private int _operations;

		private Looper(Action<System.Exception> onCrash)
		{
			_onCrash = onCrash;
		}

		public static Looper MainLooper => _mainLooper;

		public static Looper MyLooper() => _myLooper;

		public Thread Thread { get; private set; }

		internal static long Now => Clock.ElapsedMilliseconds;

		internal bool IsQuit
		{
			get { lock (_lock) return _quit; }
		}

		/// <summary>Starts the main thread and its loop; an exception escaping a message ends the loop.</summary>
		internal static Looper StartMainLooper(Action<System.Exception> onCrash)
		{
			var looper = new Looper(onCrash);
			_mainLooper = looper;
			looper.Thread = new Thread(looper.Loop) { Name = "main", IsBackground = true };
			looper.Thread.Start();
			return looper;
		}

		private void Loop()
		{
			_myLooper = this;
			SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(this));
			while (true)
			{
				Message next = null;
				lock (_lock)
				{
					while (next == null)
					{
						if (_quit)
						{
							return;
						}
						long now = Now;
						if (_queue.Count > 0 && _queue[0].When <= now)
						{
							next = _queue[0];
							_queue.RemoveAt(0);
							_running = true;
						}
						else
						{
							Monitor.Wait(_lock, _queue.Count > 0 ? (int)System.Math.Min(int.MaxValue, _queue[0].When - now) : Timeout.Infinite);
						}
					}
				}
				try
				{
					next.Action();
				}
				catch (System.Exception e)
				{
					Quit();
					_onCrash(e);
				}
				finally
				{
					lock (_lock)
					{
						_running = false;
						Monitor.PulseAll(_lock);
					}
				}
			}
		}

		internal bool Enqueue(Handler target, object token, Action action, long delayMillis)
		{
			lock (_lock)
			{
				if (_quit)
				{
					return false;
				}
				var message = new Message { When = Now + System.Math.Max(0, delayMillis), Target = target, Token = token, Action = action };
				int index = _queue.FindIndex(m => m.When > message.When);
				_queue.Insert(index < 0 ? _queue.Count : index, message);
				Monitor.PulseAll(_lock);
				return true;
			}
		}

		internal void Remove(Handler target, object token)
		{
			lock (_lock)
			{
				_queue.RemoveAll(m => m.Target == target && Equals(m.Token, token));
			}
		}

		internal void Quit()
		{
			lock (_lock)
			{
				_quit = true;
				_queue.Clear();
				Monitor.PulseAll(_lock);
			}
		}

		internal void OperationStarted() => Interlocked.Increment(ref _operations);

		internal void OperationCompleted() => Interlocked.Decrement(ref _operations);

		/// <summary>
		/// True while a message runs, a message is due before <paramref name="horizon"/> or an async
		/// void method started on this thread has not finished.
		/// </summary>
		internal bool IsBusy(long horizon)
		{
			lock (_lock)
			{
				return !_quit && (_running || Volatile.Read(ref _operations) > 0 || (_queue.Count > 0 && _queue[0].When <= horizon));
			}
		}
	}

	/// <summary>Hands work to a looper's queue; what Android's main thread does for `await`.</summary>
	internal sealed class LooperSynchronizationContext : SynchronizationContext
	{
		private readonly Looper _looper;

		public LooperSynchronizationContext(Looper looper)
		{
			_looper = looper;
		}

		public override void Post(SendOrPostCallback d, object state)
		{
			_looper.Enqueue(null, null, () => d(state), 0);
		}

		public override void Send(SendOrPostCallback d, object state)
		{
			if (Thread.CurrentThread == _looper.Thread)
			{
				d(state);
				return;
			}
			using (var done = new ManualResetEventSlim())
			{
				if (_looper.Enqueue(null, null, () => { try { d(state); } finally { done.Set(); } }, 0))
				{
					done.Wait();
				}
			}
		}

		public override void OperationStarted() => _looper.OperationStarted();

		public override void OperationCompleted() => _looper.OperationCompleted();

		public override SynchronizationContext CreateCopy() => this;
	}

	/// <summary>Posts work to a looper's queue, now or after a delay.</summary>
	public class Handler : Java.Lang.Object
	{
		private readonly Looper _looper;

		/// <summary>Binds to the looper of the calling thread, which must have one.</summary>
		public Handler()
			: this(Looper.MyLooper() ?? throw new InvalidOperationException("Can't create handler inside thread that has not called Looper.prepare()"))
		{
		}

		public Handler(Looper looper)
		{
			_looper = looper;
		}

		public bool Post(Action action) => _looper.Enqueue(this, action, action, 0);

		public bool Post(IRunnable runnable) => _looper.Enqueue(this, runnable, runnable.Run, 0);

		public bool PostDelayed(Action action, long delayMillis) => _looper.Enqueue(this, action, action, delayMillis);

		public bool PostDelayed(IRunnable runnable, long delayMillis) => _looper.Enqueue(this, runnable, runnable.Run, delayMillis);

		public void RemoveCallbacks(Action action) => _looper.Remove(this, action);

		public void RemoveCallbacks(IRunnable runnable) => _looper.Remove(this, runnable);
	}
}
