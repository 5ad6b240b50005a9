using System;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Interfaces
{
    /// <summary>
    /// A card payment gateway: registers a card as a token, checks a token and removes it.
    /// </summary>
    public interface IPaymentGateway
    {
        bool GatewayCardEnabled { get; set; }

        string GatewayCardName { get; set; }

        int GatewayCardMaxLength { get; set; }

        void AddCard(dynamic cardDetails, dynamic addressDetails, Action<string> callbackAction, bool isGatewayCard);

        void CheckCard(string token, PaymentGatewaySettings gatewaySettings, Action<bool, bool> callbackAction);

        void RemoveCard(string token, Action<bool> callbackAction);
    }
}
