// Stand-in for java.lang as Xamarin.Android binds it (Java.Lang.Object, IRunnable, Runnable).
using System;

namespace Java.Lang
{
	/// <summary>Base of every bound Java class; here a plain managed object.</summary>
	public class Object
	{
	}

	public interface IRunnable
	{
		void Run();
	}

	/// <summary>A runnable that calls the given handler.</summary>
	public class Runnable : Object, IRunnable
	{
		private readonly Action _handler;

		public Runnable(Action handler)
		{
			_handler = handler;
		}

		public void Run()
		{
			_handler();
		}
	}
}
