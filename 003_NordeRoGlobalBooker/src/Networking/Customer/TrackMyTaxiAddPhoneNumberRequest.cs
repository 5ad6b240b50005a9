/*
 * Describes a POST to "Customer"/"TrackMyTaxiAddPhoneNumber", storing the supplied
 * TrackMyTaxiAddPhoneNumberRequestData in RequestObject after the base constructor has set up the
 * call.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    public class TrackMyTaxiAddPhoneNumberRequest : WebAPIRequest
    {
        public TrackMyTaxiAddPhoneNumberRequest(RequestType requestType, TrackMyTaxiAddPhoneNumberRequestData requestData) : base(requestType, "Customer", null, HttpMethod.Post, "TrackMyTaxiAddPhoneNumber")
        {
            this.RequestObject = requestData;
        }
    }
}
