/*
 * Describes a POST to "Customer"/"ConfirmMobileVerificationCode". The
 * ConfirmMobileVerficationCodeRequest object passed in is stored as RequestObject exactly as
 * given, with no validation.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    public class ConfirmMobileVerificationCodeRequest : WebAPIRequest
    {
        public ConfirmMobileVerificationCodeRequest(RequestType requestType, ConfirmMobileVerficationCodeRequest requestData) : base(requestType, "Customer", null, HttpMethod.Post, "ConfirmMobileVerificationCode")
        {
            this.RequestObject = requestData;
        }
    }
}
