/*
 * Base for responses that WebAPIRequest builds by reflection from the raw text or bytes; the
 * outcome properties all read from Header, which subclasses set.
 */
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;
using NordeRo.GlobalBooker.ResponseData;

namespace NordeRo.GlobalBooker.Networking
{
    public class WebAPIResponse
    {
        public bool Success => Result == WebAPIResultCode.Success;

        /// <summary>
        /// Without a header the result is UnknownError.
        /// </summary>
        public WebAPIResultCode Result => Header != null ? (WebAPIResultCode)Header?.ErrorCode : WebAPIResultCode.UnknownError;
        public string ResultText => string.Empty;

        public string ErrorMessage => Header != null ? Header?.ErrorText : string.Empty;

        public string[] Messages => Header?.Messages;

        public object Response { get; protected set; }
        public ResponseData.ResponseHeader Header { get; protected set; }

        /// <summary>
        /// The body is ignored here; subclasses parse it.
        /// </summary>
        public WebAPIResponse(string responseJson)
        {
        }

        public WebAPIResponse(byte[] responseBytes)
        {
        }
    }
}
