// Stand-in for the BPoint payment gateway's SOAP web service proxy: tokens are kept in memory, per merchant, for the life of the process.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

namespace NordeRo.GlobalBooker.BPointGateway
{
	public enum ResponseCode
	{
		SUCCESS,
		TOKEN_NOT_FOUND
	}

	public class TokenRequest
	{
		/// <summary>
		/// The customer reference the token is filed under.
		/// </summary>
		public string CRN1 { get; set; }

		public string CardNumber { get; set; }

		/// <summary>
		/// Month then year, e.g. "0727".
		/// </summary>
		public string ExpiryDate { get; set; }
	}

	public class TokenSearch
	{
		public string Token { get; set; }
	}

	public class TokenResponse
	{
		public string Token { get; set; }
	}

	public class GatewayResponse
	{
		public ResponseCode ResponseCode { get; set; }
	}

	public class AddTokenCompletedEventArgs : EventArgs
	{
		public TokenResponse Result { get; internal set; }

		public GatewayResponse response { get; internal set; }
	}

	public class SearchTokensCompletedEventArgs : EventArgs
	{
		public GatewayResponse response { get; internal set; }
	}

	public class DeleteTokenCompletedEventArgs : EventArgs
	{
		public GatewayResponse Result { get; internal set; }
	}

	/// <summary>
	/// Each *Async call returns at once; its *Completed event is raised later on the caller's
	/// synchronization context (or the thread pool when there is none).
	/// </summary>
	public class Service
	{
		private static readonly Dictionary<string, TokenRequest> _tokens = new Dictionary<string, TokenRequest>();

		/// <summary>
		/// The gateway's address; the tokens here never leave the process, so it is not used.
		/// </summary>
		public string Url { get; set; }

		public event EventHandler<AddTokenCompletedEventArgs> AddTokenCompleted;

		public event EventHandler<SearchTokensCompletedEventArgs> SearchTokensCompleted;

		public event EventHandler<DeleteTokenCompletedEventArgs> DeleteTokenCompleted;

		/// <summary>
		/// Files the card under a new 16-digit token.
		/// </summary>
		public void AddTokenAsync(string userName, string password, string merchantNumber, TokenRequest tokenRequest)
		{
			string token;

			lock (_tokens)
			{
				do
				{
					token = RandomNumberGenerator.GetInt32(1, 10).ToString() + RandomNumberGenerator.GetInt32(0, 1_000_000_000).ToString("D9") + RandomNumberGenerator.GetInt32(0, 1_000_000).ToString("D6");
				}
				while (_tokens.ContainsKey(Key(merchantNumber, token)));

				_tokens[Key(merchantNumber, token)] = tokenRequest;
			}

			var args = new AddTokenCompletedEventArgs
			{
				Result = new TokenResponse { Token = token },
				response = new GatewayResponse { ResponseCode = ResponseCode.SUCCESS }
			};
			Complete(() => AddTokenCompleted?.Invoke(this, args));
		}

		public void SearchTokensAsync(string userName, string password, string merchantNumber, TokenSearch tokenSearch)
		{
			bool found;

			lock (_tokens)
			{
				found = _tokens.ContainsKey(Key(merchantNumber, tokenSearch.Token));
			}

			var args = new SearchTokensCompletedEventArgs { response = Response(found) };
			Complete(() => SearchTokensCompleted?.Invoke(this, args));
		}

		public void DeleteTokenAsync(string userName, string password, string merchantNumber, string token)
		{
			bool removed;

			lock (_tokens)
			{
				removed = _tokens.Remove(Key(merchantNumber, token));
			}

			var args = new DeleteTokenCompletedEventArgs { Result = Response(removed) };
			Complete(() => DeleteTokenCompleted?.Invoke(this, args));
		}

		private static string Key(string merchantNumber, string token)
		{
			return $"{merchantNumber}/{token}";
		}

		private static GatewayResponse Response(bool tokenFound)
		{
			return new GatewayResponse { ResponseCode = tokenFound ? ResponseCode.SUCCESS : ResponseCode.TOKEN_NOT_FOUND };
		}

		private static void Complete(Action raise)
		{
			var context = SynchronizationContext.Current;

			if (context != null)
			{
				context.Post(_ => raise(), null);
			}
			else
			{
				Task.Run(raise);
			}
		}
	}
}
