using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// The address nearest to the location that was sent.
    /// </summary>
    public class LatLongToAddressResponseData
    {
        public Address Address { get; set; }
    }
}
