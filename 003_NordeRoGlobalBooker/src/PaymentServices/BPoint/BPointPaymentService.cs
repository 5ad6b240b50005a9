/*
 * Adapts the gateway Service proxy to IPaymentGateway so cards can be stored as tokens, checked
 * and removed. Each public method stores the caller's callback in a field, then starts an async
 * gateway call with the saved credentials. The matching completion handler reports the outcome
 * through that field. Each operation keeps one callback, so a repeat call made before the first
 * completes sends both results to the newer callback.
 */
using System;
using NordeRo.GlobalBooker.BPointGateway;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.Interfaces;

namespace NordeRo.GlobalBooker.PaymentServices.BPoint
{
	public class BPointPaymentService : IPaymentGateway
	{
		#region Fields

		private readonly Service _gatewayService;
		private readonly string _userName;
		private readonly string _password;
		private readonly string _merchantNumber;

		private Action<string> _addCardCallbackAction;
		private Action<bool, bool> _checkCardCallbackAction;
		private Action<bool> _deleteCardCallbackAction;

		#endregion

		#region Constructor

		public BPointPaymentService(string url, string userName, string password, string merchantNumber)
		{
			_userName = userName?.Clone() as string;
			_password = password?.Clone() as string;
			_merchantNumber = merchantNumber?.Clone() as string;

			_gatewayService = new Service
			{
				Url = url?.Clone() as string
			};

			GatewayCardEnabled = false;
			GatewayCardName = null;
			GatewayCardMaxLength = 0;

			// Handlers are subscribed once here; results reach callers only through the callback
			// fields set by the public methods.
			_gatewayService.AddTokenCompleted += OnAddTokenCompleted;
			_gatewayService.SearchTokensCompleted += OnSearchTokensCompleted;
			_gatewayService.DeleteTokenCompleted += OnDeleteTokenCompleted;
		}

		public bool GatewayCardEnabled { get; set; }

		public string GatewayCardName { get; set; }

		public int GatewayCardMaxLength { get; set; }

		#endregion

		#region Interface Methods

		public void AddCard(dynamic cardDetails, dynamic addressDetails, Action<string> callbackAction, bool isGatewayCard)
		{
			_addCardCallbackAction = callbackAction;

			// Month and year are joined with no padding: month 5 and year 27 give "527", while
			// "05" and "27" give "0527".
			var tokenRequest = new TokenRequest
			{
				CardNumber = (string)cardDetails.CardNumber,
				CRN1 = GlobalBookerModel.Instance.Customer.CreditCardCustomerID?.Clone() as string,
				ExpiryDate = string.Format("{0}{1}", cardDetails.ExpriryMonth, cardDetails.ExpiryYear)
			};

			_gatewayService.AddTokenAsync(_userName, _password, _merchantNumber, tokenRequest);
		}

		public void CheckCard(string token, PaymentGatewaySettings gatewaySettings, Action<bool, bool> callbackAction)
		{
			_checkCardCallbackAction = callbackAction;

			_gatewayService.SearchTokensAsync(_userName, _password, _merchantNumber, new TokenSearch { Token = token?.Clone() as string });
		}

		public void RemoveCard(string token, Action<bool> callbackAction)
		{
			_deleteCardCallbackAction = callbackAction;

			_gatewayService.DeleteTokenAsync(_userName, _password, _merchantNumber, token);
		}

		#endregion

		#region Private Methods

		private void OnAddTokenCompleted(object sender, AddTokenCompletedEventArgs args)
		{
			// A failed call, a failed response or a blank token all report null to the caller.
			if (args?.Error == null && args?.response?.ResponseCode == ResponseCode.SUCCESS)
			{
				// Even after a successful response, only a non-blank token is passed on.
				if (!string.IsNullOrWhiteSpace(args?.Result?.Token))
				{
					_addCardCallbackAction?.Invoke(args.Result.Token);
					return;
				}
			}

			_addCardCallbackAction?.Invoke(null);
		}

		private void OnSearchTokensCompleted(object sender, SearchTokensCompletedEventArgs args)
		{
			// The first value is true only when there is no error and the search response code is
			// SUCCESS; the second is always true, whatever the outcome.
			_checkCardCallbackAction?.Invoke(args?.Error == null && args?.response?.ResponseCode == ResponseCode.SUCCESS, true);
		}

		/// <summary>
		/// Unlike the other handlers, this one also checks Cancelled and reads the code from Result
		/// rather than response.
		/// </summary>
		private void OnDeleteTokenCompleted(object sender, DeleteTokenCompletedEventArgs args)
		{
			// A failed or cancelled call reports false to the caller.
			_deleteCardCallbackAction?.Invoke(args != null && args.Error == null && !args.Cancelled && args.Result.ResponseCode == ResponseCode.SUCCESS);
		}

		#endregion
	}
}
