namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The customer's rating of the app and any comments.
    /// </summary>
    public class CreateAppRatingRequestData
    {
        public int Rating { get; set; }

        public string Comments { get; set; }
    }
}
