namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The tracker contact to remove; the PIN must match the one set for the contacts.
    /// </summary>
    public class TrackMyTaxiRemovePhoneNumberRequestData
    {
        public string Mobile { get; set; }

        public string ID { get; set; }

        public string PIN { get; set; }
    }
}
