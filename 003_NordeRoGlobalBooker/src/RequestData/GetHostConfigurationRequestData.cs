namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// FleetsDataStamp is the stamp of the fleet list already held, or null for the full list.
    /// </summary>
    public class GetHostConfigurationRequestData
    {
        public string FleetsDataStamp { get; set; }
    }
}
