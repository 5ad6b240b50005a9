/*
 * Describes a POST to "Customer"/"TrackMyTaxiForgotPin", storing the supplied
 * TrackMyTaxiForgotPinRequestData in RequestObject after the base constructor has set up the call.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    public class TrackMyTaxiForgotPinRequest : WebAPIRequest
    {
        public TrackMyTaxiForgotPinRequest(RequestType requestType, TrackMyTaxiForgotPinRequestData requestData) : base(requestType, "Customer", null, HttpMethod.Post, "TrackMyTaxiForgotPin")
        {
            this.RequestObject = requestData;
        }
    }
}
