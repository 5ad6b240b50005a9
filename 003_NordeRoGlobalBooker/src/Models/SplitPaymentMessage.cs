namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Sent with the event that a split-fare booking is complete: the text to show.
    /// </summary>
    public class SplitPaymentMessage
    {
        public string Message { get; set; }
    }
}
