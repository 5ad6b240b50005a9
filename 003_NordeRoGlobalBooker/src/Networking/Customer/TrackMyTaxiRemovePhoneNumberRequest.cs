/*
 * Describes a POST to "Customer"/"TrackMyTaxiRemovePhoneNumber", storing the supplied
 * TrackMyTaxiRemovePhoneNumberRequestData in RequestObject after the base constructor has set up
 * the call.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    public class TrackMyTaxiRemovePhoneNumberRequest : WebAPIRequest
    {
        public TrackMyTaxiRemovePhoneNumberRequest(RequestType requestType, TrackMyTaxiRemovePhoneNumberRequestData requestData) : base(requestType, "Customer", null, HttpMethod.Post, "TrackMyTaxiRemovePhoneNumber")
        {
            this.RequestObject = requestData;
        }
    }
}
