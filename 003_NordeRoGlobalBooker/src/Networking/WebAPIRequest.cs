/*
 * Builds and sends one web API call. The constructor fixes the target from the shared
 * GlobalBookerModel instance. Execute wraps RequestObject in a payload with a fresh RequestHeader
 * and hands it to a client chosen by RequestType and IsImageResponse. The client calls back into
 * OnSuccessAction or OnSuccessImageAction with the body, or into OnErrorAction on failure, which
 * may run Execute again. The Delegate model can veto a send, a text response callback or a retry.
 * The response type is found by name through reflection, so a request class needs a response class
 * whose full name has Response where it has Request.
 */
using System;
using NordeRo.GlobalBooker.Models;
using System.Net.Http;

namespace NordeRo.GlobalBooker.Networking
{
    public class WebAPIRequest
    {
        /// <summary>
        /// Ends with a slash, or stays null when the model URL for RequestType is blank; only the
        /// constructor sets it.
        /// </summary>
        private string _baseURL;
        private string _relativePath;
        private HttpMethod _requestMethod;

        /// <summary>
        /// When set, it is asked before each send, before the success callback of text responses
        /// and before each retry.
        /// </summary>
        public GlobalBookerModel Delegate { get; set; }

        public RequestType RequestType { get; }

        public Action<WebAPIRequest> OnFailed { get; set; }

        public Action<WebAPIRequest, WebAPIResponse> OnSuccess { get; set; }

        /// <summary>
        /// ExecutionCount counts every send that passed the delegate check, retries included, while
        /// RetryCount counts only retries; one timeout followed by a success leaves them at 2 and
        /// 1.
        /// </summary>
        public int ExecutionCount { get; private set; }

        public int RetryCount { get; private set; }

        public bool SendWhenLoggedOut { get; set; }

        public bool CanRetry { get; set; }

        public object RequestObject { get; set; }

        public bool IsImageResponse { get; set; }

        /// <summary>
        /// Holds the UTC time of the first send, because retries call Execute(false) and keep the
        /// earlier value.
        /// </summary>
        public DateTime ExecutionTime { get; set; }

        /// <summary>
        /// Passed unchanged to the client's SendRequest on every attempt.
        /// </summary>
        public TimeSpan? TimeOut { get; set; }

        public Guid RequestID { get; }

        internal WebAPIRequest(RequestType requestType, string controller, string id, HttpMethod requestMethod, string methodName)
        {
            // SystemGroup and the base URLs are read once here, so later changes to the model do
            // not move an existing request.
            var model = GlobalBooker.Models.GlobalBookerModel.Instance;
            // Example: SystemGroup g, controller bookings, id 42 and methodName list give
            // g/api/bookings/42/list; a blank id gives g/api/bookings/list.
            _relativePath = string.IsNullOrWhiteSpace(id) ? $"{model.SystemGroup}/api/{controller}/{methodName}" : $"{model.SystemGroup}/api/{controller}/{id}/{methodName}";
            _requestMethod = requestMethod;

            RequestType = requestType;
            ExecutionCount = 0;
            RetryCount = 0;

            // Defaults to true; when false, a timeout goes straight to OnFailed instead of being
            // retried.
            CanRetry = true;
            TimeOut = null;
            RequestID = Guid.NewGuid();

            switch (requestType)
            {
                case RequestType.Default:
                    if (!string.IsNullOrWhiteSpace(model.DefaultURL))
                    {
                        // A missing trailing slash is added so that base plus relative path has
                        // exactly one separator; each case below does the same with its own URL.
                        _baseURL = model.DefaultURL.EndsWith("/") ? model.DefaultURL : $"{model.DefaultURL}/";
                    }
                    break;
                case RequestType.HostHome:
                    if (!string.IsNullOrWhiteSpace(model.HostHomeURL))
                    {
                        _baseURL = model.HostHomeURL.EndsWith("/") ? model.HostHomeURL : $"{model.HostHomeURL}/";
                    }
                    break;
                case RequestType.HostRoaming:
                    if (!string.IsNullOrWhiteSpace(model.HostRoamingURL))
                    {
                        _baseURL = model.HostRoamingURL.EndsWith("/") ? model.HostRoamingURL : $"{model.HostRoamingURL}/";
                    }
                    break;
                case RequestType.ServiceHome:
                    if (!string.IsNullOrWhiteSpace(model.ServiceHomeURL))
                    {
                        _baseURL = model.ServiceHomeURL.EndsWith("/") ? model.ServiceHomeURL : $"{model.ServiceHomeURL}/";
                    }
                    break;
                case RequestType.ServiceRoaming:
                    if (!string.IsNullOrWhiteSpace(model.ServiceRoamingURL))
                    {
                        _baseURL = model.ServiceRoamingURL.EndsWith("/") ? model.ServiceRoamingURL : $"{model.ServiceRoamingURL}/";
                    }
                    break;
                default:
                    // Also reached by an undefined number cast to RequestType.
                    throw new ArgumentOutOfRangeException(nameof(requestType), requestType, null);
            }
        }

        public void Execute(bool setExecutionTime = true)
        {
            // With no base URL nothing is sent; since _baseURL never changes, a retry could not
            // succeed, so the request fails through OnFailed.
            if (!string.IsNullOrWhiteSpace(_baseURL))
            {
                var sendRequest = true;
                if (Delegate != null)
                {
                    sendRequest = Delegate.OnCheckCanProcessRequest(this);
                }

                // A veto returns without counting the attempt and without calling OnSuccess or
                // OnFailed, so the caller hears nothing back.
                if (!sendRequest)
                {
                    return;
                }

                ExecutionCount++;

                // The payload always has Header but has Data only when RequestObject is set, so a
                // request with no object sends no Data member at all.
                dynamic dataObj = new System.Dynamic.ExpandoObject();

                dataObj.Header = new RequestHeader();

                if (RequestObject != null)
                {
                    dataObj.Data = RequestObject;
                }

                Networking.GlobalBookerWebAPI.GlobalBookerWebAPIClient client = null;

                if (IsImageResponse)
                {
                    // Image requests use separate client instances per endpoint, except Default,
                    // which shares DefaultInstance with text requests; their bodies arrive as
                    // bytes at OnSuccessImageAction.
                    switch (RequestType)
                    {
                        case RequestType.Default:
                            client = GlobalBookerWebAPI.GlobalBookerWebAPIClient.DefaultInstance;
                            break;
                        case RequestType.HostHome:
                            client = GlobalBookerWebAPI.GlobalBookerWebAPIClient.HostHomeInstanceWithImage;
                            break;
                        case RequestType.HostRoaming:
                            client = GlobalBookerWebAPI.GlobalBookerWebAPIClient.HostRoamingInstanceWithImage;
                            break;
                        case RequestType.ServiceHome:
                            client = GlobalBookerWebAPI.GlobalBookerWebAPIClient.ServiceHomeInstanceWithImage;
                            break;
                        case RequestType.ServiceRoaming:
                            client = GlobalBookerWebAPI.GlobalBookerWebAPIClient.ServiceRoamingInstanceWithImage;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    if (setExecutionTime)
                    {
                        // Taken just before the client is handed the call, so it excludes the time
                        // spent building the payload.
                        ExecutionTime = DateTime.UtcNow;
                    }

                    if (client != null)
                    {
                        // The cast to object makes this a normal, statically bound call instead of
                        // one bound at run time through dynamic.
                        client.SendRequest(_relativePath, _requestMethod, (object)dataObj, OnSuccessImageAction, OnErrorAction, TimeOut);
                    }
                }
                else
                {
                    switch (RequestType)
                    {
                        case RequestType.Default:
                            client = GlobalBookerWebAPI.GlobalBookerWebAPIClient.DefaultInstance;
                            break;
                        case RequestType.HostHome:
                            client = GlobalBookerWebAPI.GlobalBookerWebAPIClient.HostHomeInstanceWithoutImage;
                            break;
                        case RequestType.HostRoaming:
                            client = GlobalBookerWebAPI.GlobalBookerWebAPIClient.HostRoamingInstanceWithoutImage;
                            break;
                        case RequestType.ServiceHome:
                            client = GlobalBookerWebAPI.GlobalBookerWebAPIClient.ServiceHomeInstanceWithoutImage;
                            break;
                        case RequestType.ServiceRoaming:
                            client = GlobalBookerWebAPI.GlobalBookerWebAPIClient.ServiceRoamingInstanceWithoutImage;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    if (setExecutionTime)
                    {
                        ExecutionTime = DateTime.UtcNow;
                    }

                    if (client != null)
                    {
                        client.SendRequest(_relativePath, _requestMethod, (object)dataObj, OnSuccessAction, OnErrorAction, TimeOut);
                    }
                }
            }
            else
            {
                // The base URL cannot change between attempts, so no retry is made here and the
                // request fails at once.
                OnFailed?.Invoke(this);
            }
        }

        /// <summary>
        /// Executes with the given success and failure callbacks.
        /// </summary>
        public void Send(Action<WebAPIRequest, WebAPIResponse> onSuccess, Action<WebAPIRequest> onFailed = null)
        {
            // Handlers are added, not replaced, so calling Send again on the same request keeps
            // the earlier handlers too.
            OnSuccess += onSuccess;
            OnFailed += onFailed;
            Execute(true);
        }

        public void Cancel()
        {
            // Only invokes OnFailed and does nothing to the client, so a response already on its
            // way can still reach OnSuccess afterwards.
            OnFailed?.Invoke(this);
        }

        private void OnSuccessAction(string response)
        {
            var responseClassName = ResponseClassName();

            // Type.GetType with a name lacking an assembly looks only in the calling assembly and
            // mscorlib; if no type or no string constructor is found, the response is dropped
            // without any callback.
            var responseType = Type.GetType(responseClassName);

            if (responseType != null)
            {
                var responseConstructor = responseType.GetConstructor(new Type[] {typeof(string)});

                if (responseConstructor != null)
                {
                    var responseObject = responseConstructor?.Invoke(new object[] {response});

                    if (responseObject != null)
                    {
                        var performCallback = true;
                        var responseObj = (WebAPIResponse)responseObject;

                        if (Delegate != null)
                        {
                            // Only text responses go through this check; the image path calls
                            // OnSuccess directly.
                            performCallback = Delegate.OnCanProcessResponse(responseObj, this);
                        }

                        if (performCallback)
                        {
                            OnSuccess?.Invoke(this, responseObj);
                        }
                    }
                    else
                    {
                        var retry = CanRetry;

                        if (retry && Delegate != null)
                        {
                            retry = Delegate.OnCheckCanRetryRequest(this);
                        }

                        if (retry)
                        {
                            RetryCount++;
                            Execute(false);
                        }
                        else
                        {
                            OnFailed?.Invoke(this);
                        }
                    }

                }
            }
        }

        private void OnSuccessImageAction(byte[] response)
        {
            var responseClassName = ResponseClassName();

            var responseType = Type.GetType(responseClassName);

            if (responseType != null)
            {
                var responseConstructor = responseType.GetConstructor(new Type[] { typeof(byte[]) });

                if (responseConstructor != null)
                {
                    var responseObject = responseConstructor?.Invoke(new object[] { response });

                    if (responseObject != null)
                    {
                        var responseObj = (WebAPIResponse)responseObject;

                        OnSuccess?.Invoke(this, responseObj);
                    }
                    else
                    {
                        var retry = CanRetry;

                        if (retry && Delegate != null)
                        {
                            retry = Delegate.OnCheckCanRetryRequest(this);
                        }

                        if (retry)
                        {
                            RetryCount++;
                            Execute(false);
                        }
                        else
                        {
                            OnFailed?.Invoke(this);
                        }
                    }

                }
            }
        }

        private void OnErrorAction(bool timeOut)
        {
            // Only a timeout can lead to a retry; any other error goes straight to OnFailed, and
            // even after a timeout CanRetry and then the delegate may refuse.
            var retry = timeOut && CanRetry;

            if (retry && Delegate != null)
            {
                retry = Delegate.OnCheckCanRetryRequest(this);
            }

            if (retry)
            {
                RetryCount++;
                // Passing false keeps ExecutionTime at the first attempt; retries continue until
                // an attempt succeeds or CanRetry or the delegate refuses.
                Execute(false);
            }
            else
            {
                OnFailed?.Invoke(this);
            }
        }

        private string ResponseClassName()
        {
            var name = GetType().FullName;

            // Replace changes every occurrence, namespace included:
            // NordeRo.GlobalBooker.Networking.WebAPIRequest becomes
            // NordeRo.GlobalBooker.Networking.WebAPIResponse, and a subclass BookingRequest maps
            // to BookingResponse.
            var responseName = name?.Replace("Request", "Response");

            return responseName;
        }
    }
}
