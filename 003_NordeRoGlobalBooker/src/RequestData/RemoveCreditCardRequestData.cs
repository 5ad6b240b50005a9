namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Identifier of the registered card to remove.
    /// </summary>
    public class RemoveCreditCardRequestData
    {
        public string Identifier { get; set; }
    }
}
