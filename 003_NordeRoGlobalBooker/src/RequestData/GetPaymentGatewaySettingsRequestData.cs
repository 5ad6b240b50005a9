namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Identifier of the payment gateway whose settings are wanted.
    /// </summary>
    public class GetPaymentGatewaySettingsRequestData
    {
        public string Identifier { get; set; }
    }
}
