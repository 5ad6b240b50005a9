// Replacement for the booking server and Google's web services: the command line (dotnet run --project stubs/Server -- [--port N]).
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace GlobalBooker.Server
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			var port = BookingServer.DefaultPort;
			for (var i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--port": port = int.Parse(args[i + 1]); break;
					default: Console.Error.WriteLine($"unknown option {args[i]}"); return 2;
				}
			}
			using var server = BookingServer.Start(port, Console.Out);
			Console.WriteLine($"Replacement booking server and Google web services: proxy {server.ProxyUrl}, CA {server.CaPath}");
			Console.WriteLine($"App settings: HTTPS_PROXY={server.ProxyUrl} HTTP_PROXY={server.ProxyUrl} NO_PROXY=localhost,127.0.0.1 SSL_CERT_FILE={server.CaPath} (SSL_CERT_DIR unset)");
			Console.WriteLine($"Control: curl -X POST {server.ProxyUrl}/control/booking/ID/advance; curl {server.ProxyUrl}/control/state");
			var stop = new ManualResetEventSlim();
			using var interrupt = PosixSignalRegistration.Create(PosixSignal.SIGINT, e => { e.Cancel = true; stop.Set(); });
			using var terminate = PosixSignalRegistration.Create(PosixSignal.SIGTERM, e => { e.Cancel = true; stop.Set(); });
			stop.Wait();
			return 0;
		}
	}
}
