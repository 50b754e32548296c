/*
 * Abstract base for the API clients. Subclasses fix the API version and may rename controllers and
 * actions. Every call goes through DoCall, which maps the names and hands them, with the request
 * object, to the shared transfer provider. The provider also receives this core instance, so it
 * can read ApiVersion and report progress through DoDebugOut, which raises DebugOut. Web failures
 * are logged and rethrown, and GetApiExceptionFromWebException turns their response body into an
 * ApiErrorResult.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using fenlaNex.Core.Api.Base.Events;
using fenlaNex.Core.Api.TransferProvider;
using Newtonsoft.Json;


namespace fenlaNex.Core.Api.Base
{
    public abstract class BaseCore
    {
        protected const string DebugIdentifier = "Core";

        public ICoreTransferProvider TransferProvider { get; private set; }

        public abstract int ApiVersion { get; }

        public event DebugOutEventHandler DebugOut;
        public string AuthenticationToken { get; set; }

        public BaseCore(ICoreTransferProvider transferHandler)
        {
            TransferProvider = transferHandler;
        }

        protected virtual string GetApiUrl(string server, int version, string controller, string action)
        {
            return string.Format("{0}/api/v{1}/{2}/{3}", server, version, controller, action);
        }

        /// <summary>
        /// Hooks for subclasses to map a logical controller or action name to the one the server
        /// expects; the defaults return the name unchanged.
        /// </summary>
        protected virtual string GetApiControllerName(string controller)
        {
            return controller;
        }

        protected virtual string GetApiActionName(string action)
        {
            return action;
        }

        /// <summary>
        /// Maps both names through the overridable hooks before awaiting the provider; the REST
        /// provider deserializes the reply JSON into T.
        /// </summary>
        internal async Task<T> DoCall<T>(string controller, string action, object requestObject) where T : class
        {
            var realController = GetApiControllerName(controller);
            var realAction = GetApiActionName(action);

            try
            {
                return await TransferProvider.DoCall<T>(this, realController, realAction, requestObject);
            }
            catch (WebException e)
            {
                // Only WebException is logged here, and it is rethrown so callers still see the
                // failure and can pass it to GetApiExceptionFromWebException; other exceptions
                // pass through unlogged.
                DoDebugOut("Message " + e.Message);
                throw e;
            }
        }

        public void DoDebugOut(string message)
        {
            // Does nothing when no handler is subscribed.
            DebugOut?.Invoke(this, new DebugOutEventArgs(message));
        }

        /// <summary>
        /// Returns Unknown when the exception has no response, otherwise the deserialized error
        /// body, and null if reading or parsing that body throws.
        /// </summary>
        public ApiErrorResult GetApiExceptionFromWebException(WebException exception)
        {
            if (exception == null)
                throw new ArgumentNullException("exception");

            // Kein Response vorhanden
            if (exception.Response == null)
                return new ApiErrorResult(ApiErrorCode.Unknown);

            try
            {
                var exceptionResponse = exception.Response;
                using (var streamReader = new StreamReader(exceptionResponse.GetResponseStream()))
                {
                    var content = streamReader.ReadToEnd();
                    // Newtonsoft fills ErrorCode and Description by matching the JSON keys to the
                    // constructor parameters.
                    return JsonConvert.DeserializeObject<ApiErrorResult>(content);
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
