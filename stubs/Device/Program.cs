// The stand-in phone's entry point (host stand-in, not part of the app): launches an app part, reads commands from stdin.
using System;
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
				switch (words[0])
				{
					case "screen":
						Console.Write(phone.Screen());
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
						return 0;
					default:
						Console.WriteLine($"unknown command: {words[0]}");
						break;
				}
			}
			phone.Quit();
			return 0;
		}
	}
}
