using NordeRo.GlobalBooker.Networking;

namespace NordeRo.GlobalBooker.Interfaces
{
    /// <summary>
    /// Callbacks a web API request makes on its delegate before sending, on retry, on a reply and
    /// on login, so the delegate can allow, defer or refuse each step.
    /// </summary>
    public interface IWebAPIRequest
    {
        bool OnCheckCanProcessRequest(WebAPIRequest request);

        bool OnCheckCanRetryRequest(WebAPIRequest request);

        bool OnCanProcessResponse(WebAPIResponse response, WebAPIRequest request);

        bool OnCanProcessLogin(WebAPIRequest request);

        void OnFailWithError(WebAPIRequest request);
    }
}
