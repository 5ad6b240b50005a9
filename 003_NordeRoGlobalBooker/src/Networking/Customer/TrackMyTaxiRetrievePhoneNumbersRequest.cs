/*
 * Describes a POST to "Customer"/"TrackMyTaxiRetrievePhoneNumbers". Its data type is the singular
 * TrackMyTaxiRetrievePhoneNumberRequestData, which is stored unchanged in RequestObject after the
 * base constructor runs.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    public class TrackMyTaxiRetrievePhoneNumbersRequest : WebAPIRequest
    {
        public TrackMyTaxiRetrievePhoneNumbersRequest(RequestType requestType, TrackMyTaxiRetrievePhoneNumberRequestData requestData) : base(requestType, "Customer", null, HttpMethod.Post, "TrackMyTaxiRetrievePhoneNumbers")
        {
            this.RequestObject = requestData;
        }
    }
}
