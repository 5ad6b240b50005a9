namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The tracker contact whose mobile the PIN is sent to.
    /// </summary>
    public class TrackMyTaxiForgotPinRequestData
    {
        public string ID { get; set; }
    }
}
