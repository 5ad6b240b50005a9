// The stand-in phone's entry point (host stand-in, not part of the app): launches an app part, reads commands from stdin.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Device
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.Error.WriteLine($"usage: Device APP (e.g. 001_EldeNo); the phone keeps its data in ${Phone.DataRootVariable} or {Phone.DefaultDataRoot}");
				return 2;
			}
			Phone phone;
			try
			{
				phone = Phone.Launch(args[0], Phone.DefaultDataRoot);
			}
			catch (Exception e) when (e is ArgumentException || e is InvalidOperationException || e is FileNotFoundException)
			{
				Console.WriteLine(e.Message);
				return 1;
			}
			Console.WriteLine($"launched {phone.App}");
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
				{
					continue;
				}
				string rest = words.Length > 1 ? words[1] : "";
				try
				{
					if (!Run(phone, words[0], rest))
					{
						return 0;
					}
				}
				catch (Exception e) when (e is InvalidOperationException || e is FormatException || e is IndexOutOfRangeException)
				{
					Console.WriteLine(e is IndexOutOfRangeException ? $"{words[0]}: missing arguments" : e.Message);
				}
			}
			phone.Quit();
			return 0;
		}

		/// <summary>Runs one command; false for quit.</summary>
		private static bool Run(Phone phone, string command, string rest)
		{
			string[] args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			string[] idAndText = rest.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			switch (command)
			{
				case "screen":
					Console.Write(phone.Screen());
					break;
				case "tap":
					// The last word is a row when it is a number: "tap rvBookings 2", "tap Book now".
					bool hasRow = args.Length > 1 && int.TryParse(args[^1], NumberStyles.None, CultureInfo.InvariantCulture, out _);
					Done(hasRow ? phone.Tap(string.Join(' ', args[..^1]), int.Parse(args[^1], CultureInfo.InvariantCulture)) : phone.Tap(rest));
					break;
				case "type":
					Done(phone.Type(idAndText[0], idAndText.Length > 1 ? idAndText[1] : ""));
					break;
				case "submit":
					Done(phone.Submit(rest));
					break;
				case "check":
					Done(phone.Check(rest));
					break;
				case "pick":
					Done(phone.Pick(idAndText[0], idAndText[1]));
					break;
				case "swipe":
					Done(phone.Swipe(args[0], int.Parse(args[1], CultureInfo.InvariantCulture), args[2]));
					break;
				case "back":
					Done(phone.Back());
					break;
				case "location":
					Done(phone.Location(Number(args[0]), Number(args[1])));
					break;
				case "facebook":
					phone.Facebook(args.Length > 0 ? args[0] : null, args.Length > 1 ? args[1] : null, args.Length > 2 ? string.Join(' ', args[2..]) : null);
					Console.WriteLine("ok");
					break;
				case "map":
					Done(phone.Map(Number(args[0]), Number(args[1])));
					break;
				case "push":
					Done(phone.Push(Entries(args)));
					break;
				case "notification":
					Done(phone.TapNotification(int.Parse(rest, CultureInfo.InvariantCulture)));
					break;
				case "open":
					Done(phone.Open(rest));
					break;
				case "deny":
					phone.Deny(rest);
					Console.WriteLine("ok");
					break;
				case "wait":
					Console.WriteLine(phone.RunUntilIdle() ? "idle" : $"still busy after {Phone.DefaultTimeout.TotalSeconds} s");
					break;
				case "restart":
					phone.Restart();
					Console.WriteLine($"restarted {phone.App}");
					break;
				case "quit":
					phone.Quit();
					return false;
				default:
					Console.WriteLine($"unknown command: {command}");
					break;
			}
			return true;
		}

		private static void Done(bool idle)
		{
			Console.WriteLine(idle ? "ok" : $"ok, still busy after {Phone.DefaultTimeout.TotalSeconds} s");
		}

		private static double Number(string text) => double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);

		/// <summary>KEY=VALUE words; a word without '=' continues the value before it (values may hold spaces).</summary>
		private static Dictionary<string, string> Entries(string[] words)
		{
			var entries = new Dictionary<string, string>();
			string key = null;
			foreach (var word in words)
			{
				int equals = word.IndexOf('=');
				if (equals > 0)
				{
					key = word.Substring(0, equals);
					entries[key] = word.Substring(equals + 1);
				}
				else if (key != null)
				{
					entries[key] += " " + word;
				}
				else
				{
					throw new FormatException($"push takes KEY=VALUE entries, not {word}");
				}
			}
			return entries;
		}
	}
}
