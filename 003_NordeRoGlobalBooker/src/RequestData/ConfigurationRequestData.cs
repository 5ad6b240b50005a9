namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Stamps of the data-stamped parts of the app configuration already held; a null stamp asks
    /// for that part in full.
    /// </summary>
    public class ConfigurationRequestData
    {
        public string DisclaimerDataStamp { get; set; }

        public string TermsAndConditionsDataStamp { get; set; }

        public string BookingFeaturesDataStamp { get; set; }

        public string DriverRatingFeedbackOptionsDataStamp { get; set; }

        public string RidePayDisplayTextDataStamp { get; set; }
    }
}
