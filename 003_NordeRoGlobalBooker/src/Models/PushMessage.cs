namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// A received push: the booking details it carries and the text to show, if any.
    /// </summary>
    public class PushMessage
    {
        public PushMessageDetails Details { get; set; }

        public string Message { get; set; }
    }
}
