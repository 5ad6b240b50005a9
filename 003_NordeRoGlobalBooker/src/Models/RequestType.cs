namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Which base URL a request goes to.
    /// </summary>
    public enum RequestType
    {
        Default,
        HostHome,
        HostRoaming,
        ServiceHome,
        ServiceRoaming
    }
}
