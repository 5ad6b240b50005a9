// Replacement for the booking server and Google's web services: the loopback HTTPS proxy that answers CONNECT, ends TLS with certificates of a local CA, and passes the requests to the server.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace GlobalBooker.Server
{
	/// <summary>
	/// The local certificate authority: created once with its key at a fixed folder and reused;
	/// it signs a certificate for every host asked through the proxy.
	/// </summary>
	public sealed class LocalCa
	{
		private readonly X509Certificate2 _ca;
		private readonly ConcurrentDictionary<string, X509Certificate2> _hosts = new ConcurrentDictionary<string, X509Certificate2>(StringComparer.OrdinalIgnoreCase);

		public string CertificatePath { get; }

		public LocalCa(string folder)
		{
			Directory.CreateDirectory(folder);
			CertificatePath = Path.Combine(folder, "ca.pem");
			var keyPath = Path.Combine(folder, "ca.key");
			// A lock file keeps two servers starting together from making two different CAs.
			using (Lock(Path.Combine(folder, "ca.lock")))
			{
				if (!File.Exists(CertificatePath) || !File.Exists(keyPath))
				{
					using var key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
					var request = new CertificateRequest("CN=GlobalBooker local CA, O=GlobalBooker replacement servers", key, HashAlgorithmName.SHA256);
					request.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, true, 0, true));
					request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.CrlSign | X509KeyUsageFlags.DigitalSignature, true));
					request.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(request.PublicKey, false));
					using var cert = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(10));
					File.WriteAllText(keyPath, key.ExportPkcs8PrivateKeyPem());
					File.WriteAllText(CertificatePath, cert.ExportCertificatePem() + "\n");
				}
				_ca = X509Certificate2.CreateFromPemFile(CertificatePath, keyPath);
			}
		}

		/// <summary>A server certificate for the host, signed by the CA, made on first use.</summary>
		public X509Certificate2 For(string host) => _hosts.GetOrAdd(host, h =>
		{
			using var key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
			var request = new CertificateRequest($"CN={h}", key, HashAlgorithmName.SHA256);
			var names = new SubjectAlternativeNameBuilder();
			if (IPAddress.TryParse(h, out var ip))
			{
				names.AddIpAddress(ip);
			}
			else
			{
				names.AddDnsName(h);
			}
			request.CertificateExtensions.Add(names.Build());
			request.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, true));
			request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature, true));
			request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
			request.CertificateExtensions.Add(X509AuthorityKeyIdentifierExtension.CreateFromCertificate(_ca, true, false));
			var serial = new byte[12];
			RandomNumberGenerator.Fill(serial);
			serial[0] &= 0x7f;
			using var signed = request.Create(_ca, DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(2), serial);
			using var withKey = signed.CopyWithPrivateKey(key);
			// Loaded back from PKCS#12 so that TLS can use the key on every platform.
			return X509CertificateLoader.LoadPkcs12(withKey.Export(X509ContentType.Pkcs12), null);
		});

		private static FileStream Lock(string path)
		{
			for (var i = 0; ; i++)
			{
				try
				{
					return new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
				}
				catch (IOException) when (i < 100)
				{
					Thread.Sleep(50);
				}
			}
		}
	}

	/// <summary>
	/// Listens on loopback. A <c>CONNECT host:443</c> is answered 200, TLS is ended with the CA's
	/// certificate for that host, and the decrypted stream is piped to the server (keep-alive, so
	/// several requests go over one tunnel). Any other request (plain HTTP, control calls) is piped as it is.
	/// </summary>
	internal sealed class Proxy
	{
		private readonly TcpListener _listener;
		private readonly int _backendPort;
		private readonly LocalCa _ca;
		private readonly CancellationTokenSource _stop = new CancellationTokenSource();

		public Proxy(int port, int backendPort, LocalCa ca)
		{
			_backendPort = backendPort;
			_ca = ca;
			_listener = new TcpListener(IPAddress.Loopback, port);
			_listener.Start();
			_ = AcceptLoop();
		}

		public void Stop()
		{
			_stop.Cancel();
			_listener.Stop();
		}

		private async Task AcceptLoop()
		{
			while (!_stop.IsCancellationRequested)
			{
				TcpClient client;
				try
				{
					client = await _listener.AcceptTcpClientAsync(_stop.Token);
				}
				catch (Exception) when (_stop.IsCancellationRequested)
				{
					return;
				}
				catch (SocketException)
				{
					continue;
				}
				_ = Serve(client);
			}
		}

		private async Task Serve(TcpClient client)
		{
			using (client)
			{
				try
				{
					client.NoDelay = true;
					var stream = client.GetStream();
					var head = await ReadHead(stream);
					if (head == null)
					{
						return;
					}
					var line = Encoding.ASCII.GetString(head, 0, Math.Max(0, Array.IndexOf(head, (byte)'\r')));
					var parts = line.Split(' ');
					if (parts.Length >= 2 && parts[0].Equals("CONNECT", StringComparison.OrdinalIgnoreCase))
					{
						var host = parts[1].Contains(':') ? parts[1].Substring(0, parts[1].LastIndexOf(':')) : parts[1];
						await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n"));
						using var tls = new SslStream(stream, false);
						await tls.AuthenticateAsServerAsync(new SslServerAuthenticationOptions
						{
							ServerCertificate = _ca.For(host.Trim('[', ']')),
							ApplicationProtocols = new System.Collections.Generic.List<SslApplicationProtocol> { SslApplicationProtocol.Http11 }
						});
						await Pipe(tls, null);
					}
					else
					{
						await Pipe(stream, head);
					}
				}
				catch (Exception e) when (e is IOException or SocketException or AuthenticationException or ObjectDisposedException or OperationCanceledException)
				{
					// The client went away or gave up on TLS: nothing to answer.
				}
			}
		}

		/// <summary>Reads up to the blank line ending the request head, byte by byte so that nothing after it is taken.</summary>
		private static async Task<byte[]> ReadHead(Stream stream)
		{
			var head = new MemoryStream();
			var one = new byte[1];
			while (head.Length < 65536)
			{
				if (await stream.ReadAsync(one) == 0)
				{
					return null;
				}
				head.WriteByte(one[0]);
				var b = head.GetBuffer();
				var n = head.Length;
				if (n >= 4 && b[n - 4] == '\r' && b[n - 3] == '\n' && b[n - 2] == '\r' && b[n - 1] == '\n')
				{
					return head.ToArray();
				}
			}
			return null;
		}

		private async Task Pipe(Stream client, byte[] first)
		{
			using var backend = new TcpClient { NoDelay = true };
			await backend.ConnectAsync(IPAddress.Loopback, _backendPort);
			var server = backend.GetStream();
			if (first != null)
			{
				await server.WriteAsync(first);
			}
			var up = client.CopyToAsync(server);
			var down = server.CopyToAsync(client);
			if (await Task.WhenAny(up, down) == up)
			{
				// The client has finished sending: let the server finish its answer.
				backend.Client.Shutdown(SocketShutdown.Send);
				await Task.WhenAny(down, Task.Delay(TimeSpan.FromSeconds(30)));
			}
		}
	}
}
