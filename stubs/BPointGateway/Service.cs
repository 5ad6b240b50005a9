// Stand-in for the BPoint payment gateway's SOAP web service proxy (made from the gateway's WSDL in the product): each call is a SOAP request to Url.
using System;
using System.ComponentModel;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace NordeRo.GlobalBooker.BPointGateway
{
	public enum ResponseCode
	{
		SUCCESS,
		INVALID_LOGIN_DETAILS,
		INVALID_CARD,
		INVALID_TOKEN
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

	/// <summary>As a generated proxy's: when the call failed, Error holds why and reading a result throws.</summary>
	public class AddTokenCompletedEventArgs : AsyncCompletedEventArgs
	{
		private readonly TokenResponse _result;
		private readonly GatewayResponse _response;

		internal AddTokenCompletedEventArgs(TokenResponse result, GatewayResponse response, Exception error) : base(error, false, null)
		{
			_result = result;
			_response = response;
		}

		public TokenResponse Result
		{
			get
			{
				RaiseExceptionIfNecessary();
				return _result;
			}
		}

		public GatewayResponse response
		{
			get
			{
				RaiseExceptionIfNecessary();
				return _response;
			}
		}
	}

	public class SearchTokensCompletedEventArgs : AsyncCompletedEventArgs
	{
		private readonly GatewayResponse _response;

		internal SearchTokensCompletedEventArgs(GatewayResponse response, Exception error) : base(error, false, null)
		{
			_response = response;
		}

		public GatewayResponse response
		{
			get
			{
				RaiseExceptionIfNecessary();
				return _response;
			}
		}
	}

	public class DeleteTokenCompletedEventArgs : AsyncCompletedEventArgs
	{
		private readonly GatewayResponse _result;

		internal DeleteTokenCompletedEventArgs(GatewayResponse result, Exception error) : base(error, false, null)
		{
			_result = result;
		}

		public GatewayResponse Result
		{
			get
			{
				RaiseExceptionIfNecessary();
				return _result;
			}
		}
	}

	/// <summary>
	/// Each *Async call returns at once; its *Completed event is raised on the caller's
	/// synchronization context once the gateway answered. When the gateway cannot be reached, the
	/// event's Error says why.
	/// </summary>
	public class Service
	{
		private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
		private static readonly XNamespace Gateway = "urn:bpoint:gateway";
		private static readonly HttpClient Client = new HttpClient();

		/// <summary>
		/// The gateway's web service address.
		/// </summary>
		public string Url { get; set; }

		public event EventHandler<AddTokenCompletedEventArgs> AddTokenCompleted;

		public event EventHandler<SearchTokensCompletedEventArgs> SearchTokensCompleted;

		public event EventHandler<DeleteTokenCompletedEventArgs> DeleteTokenCompleted;

		/// <summary>
		/// Files the card under a new token.
		/// </summary>
		public async void AddTokenAsync(string userName, string password, string merchantNumber, TokenRequest tokenRequest)
		{
			var (reply, error) = await Call("AddToken", userName, password, merchantNumber, new XElement(Gateway + "tokenRequest",
				new XElement(Gateway + "CRN1", tokenRequest.CRN1),
				new XElement(Gateway + "CardNumber", tokenRequest.CardNumber),
				new XElement(Gateway + "ExpiryDate", tokenRequest.ExpiryDate)));
			var result = reply?.Element(Gateway + "AddTokenResult");
			AddTokenCompleted?.Invoke(this, new AddTokenCompletedEventArgs(result == null ? null : new TokenResponse { Token = (string)result.Element(Gateway + "Token") },
				Response(reply?.Element(Gateway + "response")), error));
		}

		public async void SearchTokensAsync(string userName, string password, string merchantNumber, TokenSearch tokenSearch)
		{
			var (reply, error) = await Call("SearchTokens", userName, password, merchantNumber, new XElement(Gateway + "tokenSearch", new XElement(Gateway + "Token", tokenSearch.Token)));
			SearchTokensCompleted?.Invoke(this, new SearchTokensCompletedEventArgs(Response(reply?.Element(Gateway + "response")), error));
		}

		public async void DeleteTokenAsync(string userName, string password, string merchantNumber, string token)
		{
			var (reply, error) = await Call("DeleteToken", userName, password, merchantNumber, new XElement(Gateway + "token", token));
			DeleteTokenCompleted?.Invoke(this, new DeleteTokenCompletedEventArgs(Response(reply?.Element(Gateway + "DeleteTokenResult")), error));
		}

		/// <summary>
		/// Posts the operation with the merchant's credentials and the argument; the reply's
		/// operation element, or the error when the gateway could not be reached.
		/// </summary>
		private async Task<(XElement Reply, Exception Error)> Call(string operation, string userName, string password, string merchantNumber, XElement argument)
		{
			var envelope = new XElement(Soap + "Envelope", new XElement(Soap + "Body", new XElement(Gateway + operation,
				new XElement(Gateway + "userName", userName),
				new XElement(Gateway + "password", password),
				new XElement(Gateway + "merchantNumber", merchantNumber),
				argument)));
			try
			{
				using (var content = new StringContent(envelope.ToString(SaveOptions.DisableFormatting), Encoding.UTF8, "text/xml"))
				using (var reply = await Client.PostAsync(Url, content))
				{
					reply.EnsureSuccessStatusCode();
					return (XDocument.Parse(await reply.Content.ReadAsStringAsync()).Root?.Element(Soap + "Body")?.Element(Gateway + (operation + "Response")), null);
				}
			}
			catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
			{
				return (null, e);
			}
		}

		private static GatewayResponse Response(XElement element)
		{
			return element == null ? null : new GatewayResponse { ResponseCode = Enum.Parse<ResponseCode>((string)element.Element(Gateway + "ResponseCode")) };
		}
	}
}
