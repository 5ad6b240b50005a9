using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// The address, with its location, of the place ID that was sent.
    /// </summary>
    public class LatLongForAddressResponseData
    {
        public Address Address { get; set; }
    }
}
