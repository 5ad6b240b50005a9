/*
 * Describes a POST to the "CustomerApp" group's "AddressLookup" action, storing the supplied
 * AddressLookupRequestData in RequestObject without checks.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.CustomerApp
{
    public class AddressLookupRequest : WebAPIRequest
    { 
        public AddressLookupRequest(RequestType requestType, AddressLookupRequestData requestData) : base(requestType, "CustomerApp", null, HttpMethod.Post, "AddressLookup")
        {
            this.RequestObject = requestData;
        }
        
    }
}
