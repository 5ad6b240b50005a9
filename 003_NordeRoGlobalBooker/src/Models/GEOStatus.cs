namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The device's position fix when a request is made, sent in the request header. Without a fix
    /// the values stay 0.
    /// </summary>
    public class GEOStatus
    {
        public GEOStatus()
        {
            var model = GlobalBookerModel.Instance;
            if (model.IsLocationAvailable)
            {
                var location = model.LastLocation;
                Latitude = location.Latitude;
                Longitude = location.Longitude;
                Accuracy = location.Accuracy;
            }
        }

        public double Latitude { get; }

        public double Longitude { get; }

        public float Accuracy { get; }
    }
}
