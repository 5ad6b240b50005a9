namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Base URLs of the home and roaming hosts, used by HostHome and HostRoaming requests.
    /// </summary>
    public class HostDetails
    {
        public string HomeURL { get; set; }

        public string RoamingURL { get; set; }
    }
}
