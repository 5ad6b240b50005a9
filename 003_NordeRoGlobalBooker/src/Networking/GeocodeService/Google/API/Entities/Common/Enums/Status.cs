namespace NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Common.Enums
{
    /// <summary>
    /// The "status" of a Google web service reply, e.g. "OK" or "ZERO_RESULTS".
    /// </summary>
    public enum Status
    {
        Ok,
        Zero_Results,
        Not_Found,
        Over_Daily_Limit,
        Over_Query_Limit,
        Request_Denied,
        Invalid_Request,
        Unknown_Error
    }
}
