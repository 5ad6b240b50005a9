namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// One service provider as the server lists it; the app passes the list on as it is.
    /// </summary>
    public class ServiceProviderDetails
    {
    }
}
