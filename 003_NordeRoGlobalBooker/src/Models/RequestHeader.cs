/*
 * Captures per-request metadata once, at construction. It takes device ID, session token and
 * location availability from the GlobalBookerModel singleton and stamps the current UTC time. The
 * properties are get-only, so a header reflects the moment it was created.
 */
using System;

namespace NordeRo.GlobalBooker.Models
{
    public class RequestHeader
    {
        public string DeviceID { get; }

        public DateTime DeviceTimeUTC { get; }

        public string LoginSessionToken { get; }

        public bool IsGPSValid { get; }

        public GEOStatus GEOStatus { get; }


        public RequestHeader()
        {
            var globalBookerModel = GlobalBookerModel.Instance;
            DeviceID = globalBookerModel.DeviceID;
            LoginSessionToken = globalBookerModel.LoginSessionToken;
            DeviceTimeUTC = DateTime.UtcNow;
            IsGPSValid = globalBookerModel.IsLocationAvailable;
            GEOStatus = new GEOStatus();
        }
    }
}
