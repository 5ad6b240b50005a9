namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Changes a registered card; IsDefault true makes it the customer's default card.
    /// </summary>
    public class UpdateCreditCardRequestData
    {
        public string Identifier { get; set; }

        public bool IsDefault { get; set; }
    }
}
