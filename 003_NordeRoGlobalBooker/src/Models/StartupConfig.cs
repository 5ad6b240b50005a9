namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The branded app's startup values as the model reads them, with the city centre turned into
    /// a location.
    /// </summary>
    public class StartupConfig
    {
        public StartupConfig(AppStartupConfig config)
        {
            DefaultUrl = config.DefaultUrl;
            SystemGroup = config.SystemGroup;
            HomeSystemID = config.HomeSystemID;
            HomeGeocodeServiceClass = config.HomeGeocodeServiceClass;
            HomeCityCentre = new GEOLocation { Latitude = config.CityCentreLatitude, Longitude = config.CityCentreLongitude };
        }

        public string DefaultUrl { get; }

        public string SystemGroup { get; }

        public string HomeSystemID { get; }

        public string HomeGeocodeServiceClass { get; }

        public GEOLocation HomeCityCentre { get; }

        /// <summary>
        /// The position reported while there is no fix: the unset point -180, -180, which no real
        /// position has, so the server can tell it from a real one.
        /// </summary>
        public GEOLocation BadGPSLocation { get; } = new GEOLocation();
    }
}
