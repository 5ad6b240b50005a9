/*
 * Creates a "Booking" POST request for "TrackMyTaxiLiveBookingPhoneNumbers", passing null as third
 * base argument and keeping TrackMyTaxiLiveBookingPhoneNumberRequestData as RequestObject.
 */
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;
using System.Net.Http;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    public class TrackMyTaxiLiveBookingPhoneNumbersRequest : WebAPIRequest
    {
        public TrackMyTaxiLiveBookingPhoneNumbersRequest(RequestType requestType, TrackMyTaxiLiveBookingPhoneNumberRequestData requestData) : base(requestType, "Booking", null, HttpMethod.Post, "TrackMyTaxiLiveBookingPhoneNumbers")
        {
            RequestObject = requestData;
        }
    }
}
