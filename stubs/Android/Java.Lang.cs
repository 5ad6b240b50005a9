// Stand-in for java.lang as Xamarin.Android binds it (Java.Lang.Object, String, IRunnable, Runnable, ICharSequence, Boolean, Character).
using System;

namespace Java.Lang
{
	/// <summary>Base of every bound Java class; here a plain managed object.</summary>
	public class Object
	{
		/// <summary>A string becomes a java.lang.String, as Xamarin converts it; null stays null.</summary>
		public static implicit operator Object(string value) => value == null ? null : new String(value);
	}

	public sealed class String : Object, ICharSequence
	{
		private readonly string _value;

		public String(string value)
		{
			_value = value;
		}

		public int Length() => _value.Length;

		public char CharAt(int index) => _value[index];

		public override string ToString() => _value;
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

	/// <summary>Readable characters (strings, styled text).</summary>
	public interface ICharSequence
	{
		int Length();

		char CharAt(int index);
	}

	public sealed class Boolean : Object
	{
		private readonly bool _value;

		public Boolean(bool value)
		{
			_value = value;
		}

		public static explicit operator Boolean(bool value) => new Boolean(value);

		public static explicit operator bool(Boolean value) => value._value;
	}

	public static class Character
	{
		/// <summary>The Unicode code point at the index (a surrogate pair counts as one).</summary>
		public static int CodePointAt(string seq, int index) => char.IsSurrogatePair(seq, index) ? char.ConvertToUtf32(seq, index) : seq[index];
	}
}
