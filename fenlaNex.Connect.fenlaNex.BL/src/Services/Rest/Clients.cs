/*
 * Typed async clients for a REST API, all built on one transport in ServiceClientBase. A client
 * method passes the HTTP method, "Controller/Action", an optional JSON body and query pairs to
 * SendAsync. SendAsync returns an Answer holding the status, headers, body text and any
 * WebException, without judging the status. The method then compares the status with the codes it
 * accepts. It either wraps status, headers and the deserialized body in a service-specific
 * response, or throws the exception the Answer builds. BaseUrl and BearerToken live on each client
 * instance and are read on every call, so they must be set before the first one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

// Hand-written replacements for the lost NSwag clients of fenlaNex #web V3, with only the operations the
// transform plugin calls. Routes: {BaseUrl}/api/v3/{Controller}/{Action}, JSON bodies, "Authorization:
// Bearer <token>", null members left out. A status a call does not expect is thrown as FenlaNexApiException; the selection answers
// (300 Multiple Choices) carry their body in FenlaNexApiException<T>.Result.
namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    public class FenlaNexApiException : Exception
    {
        /// <summary>
        /// The message carries the status and at most the first 512 characters of the body. A
        /// 2,000-character error page adds 512 characters to the message while Response keeps all
        /// 2,000; a null body shows as "(null)".
        /// </summary>
        public FenlaNexApiException(string message, int statusCode, string response, IReadOnlyDictionary<string, IEnumerable<string>> headers, Exception innerException = null)
            : base(message + "\n\nStatus: " + statusCode + "\nResponse: \n" + (response == null ? "(null)" : response.Substring(0, Math.Min(response.Length, 512))), innerException)
        {
            StatusCode = statusCode;
            Response = response;
            Headers = headers;
        }

        public int StatusCode { get; }

        public string Response { get; }

        public IReadOnlyDictionary<string, IEnumerable<string>> Headers { get; }
    }

    /// <summary>
    /// Used for answers whose body matters even though the status counts as a failure; this
    /// constructor passes no inner exception to the base.
    /// </summary>
    public class FenlaNexApiException<TResult> : FenlaNexApiException
    {
        public FenlaNexApiException(string message, int statusCode, string response, IReadOnlyDictionary<string, IEnumerable<string>> headers, TResult result)
            : base(message, statusCode, response, headers)
        {
            Result = result;
        }

        /// <summary>
        /// Deserialized from the body when the exception is built; null when the body was empty.
        /// </summary>
        public TResult Result { get; }
    }

    /// <summary>Status and headers of an answer (NSwag's wrapper shape).</summary>
    public class ServiceResponse
    {
        /// <summary>
        /// Headers from SendAsync arrive with an OrdinalIgnoreCase comparer, and the constructor
        /// keeps the dictionary it is given.
        /// </summary>
        public ServiceResponse(int statusCode, IReadOnlyDictionary<string, IEnumerable<string>> headers)
        {
            StatusCode = statusCode;
            Headers = headers;
        }

        public int StatusCode { get; }

        /// <summary>Header names compare ignoring case.</summary>
        public IReadOnlyDictionary<string, IEnumerable<string>> Headers { get; }
    }

    /// <summary>
    /// Each service has its own pair of response types with the same shape: a plain one for calls
    /// without a result and a generic one carrying the deserialized body.
    /// </summary>
    public class AuthenticationServiceResponse : ServiceResponse
    {
        public AuthenticationServiceResponse(int statusCode, IReadOnlyDictionary<string, IEnumerable<string>> headers) : base(statusCode, headers) { }
    }

    public class AuthenticationServiceResponse<TResult> : AuthenticationServiceResponse
    {
        public AuthenticationServiceResponse(int statusCode, IReadOnlyDictionary<string, IEnumerable<string>> headers, TResult result) : base(statusCode, headers) { Result = result; }
        public TResult Result { get; }
    }

    public class DocumentServiceResponse : ServiceResponse
    {
        public DocumentServiceResponse(int statusCode, IReadOnlyDictionary<string, IEnumerable<string>> headers) : base(statusCode, headers) { }
    }

    public class DocumentServiceResponse<TResult> : DocumentServiceResponse
    {
        public DocumentServiceResponse(int statusCode, IReadOnlyDictionary<string, IEnumerable<string>> headers, TResult result) : base(statusCode, headers) { Result = result; }
        public TResult Result { get; }
    }

    public class OrderServiceResponse : ServiceResponse
    {
        public OrderServiceResponse(int statusCode, IReadOnlyDictionary<string, IEnumerable<string>> headers) : base(statusCode, headers) { }
    }

    public class OrderServiceResponse<TResult> : OrderServiceResponse
    {
        public OrderServiceResponse(int statusCode, IReadOnlyDictionary<string, IEnumerable<string>> headers, TResult result) : base(statusCode, headers) { Result = result; }
        public TResult Result { get; }
    }

    public class ScreeningServiceResponse : ServiceResponse
    {
        public ScreeningServiceResponse(int statusCode, IReadOnlyDictionary<string, IEnumerable<string>> headers) : base(statusCode, headers) { }
    }

    /// <summary>
    /// The transport shared by the clients: HttpWebRequest, so the host's proxy settings apply and a proxy's
    /// 407 reaches the host's proxy support as the WebException inside the FenlaNexApiException.
    /// </summary>
    public abstract class ServiceClientBase
    {
        /// <summary>
        /// Shared by every client and by Answer.Read. Null members are left out when writing and
        /// null JSON values are skipped when reading. The StringEnumConverter writes enums as
        /// member names, so renaming an enum member changes what goes over the wire.
        /// </summary>
        protected static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, Converters = { new StringEnumConverter() } };

        /// <summary>
        /// Trailing slashes are trimmed on each call, so "srv/" and "srv" both give
        /// "srv/api/v3/..."; a null BaseUrl throws when SendAsync builds the URL.
        /// </summary>
        public string BaseUrl { get; set; }

        /// <summary>
        /// Null or empty sends no Authorization header at all.
        /// </summary>
        public string BearerToken { get; set; }

        /// <summary>
        /// Raw outcome of one call. Error is set only when the response came through a
        /// WebException, and it becomes the inner exception of Unexpected().
        /// </summary>
        protected class Answer
        {
            public int Status;
            public string Body;
            public IReadOnlyDictionary<string, IEnumerable<string>> Headers;
            public WebException Error;
            /// <summary>
            /// An empty or null body gives default(T), which is null for the DTO classes; otherwise
            /// invalid JSON throws from Json.NET rather than producing a FenlaNexApiException.
            /// </summary>
            public T Read<T>() => string.IsNullOrEmpty(Body) ? default(T) : JsonConvert.DeserializeObject<T>(Body, JsonSettings);
            public FenlaNexApiException Unexpected() => new FenlaNexApiException("The HTTP status code of the response was not expected (" + Status + ").", Status, Body, Headers, Error);
            /// <summary>
            /// The body is deserialized while the exception is being built, so a 300 answer with
            /// malformed JSON throws a Json.NET exception instead of the selection exception.
            /// </summary>
            public FenlaNexApiException<T> Selection<T>() => new FenlaNexApiException<T>("A selection is required (" + Status + ").", Status, Body, Headers, Read<T>());
        }

        /// <summary>Sends one call; null query values are left out, a null body sends none.</summary>
        protected async Task<Answer> SendAsync(string method, string controllerAndAction, object body, CancellationToken cancellationToken, params (string Name, object Value)[] query)
        {
            // Example: BaseUrl "srv/" and "Document/GetTypes" give "srv/api/v3/Document/GetTypes".
            var url = new StringBuilder(BaseUrl.TrimEnd('/')).Append("/api/v3/").Append(controllerAndAction);
            // The first non-null pair gets '?' and every later one '&'. Pairs with a null value
            // are dropped first, so ("view", View.OpenOrder) followed by
            // ("additionalIdentification", null) yields just "?view=OpenOrder". Values go through
            // ToString, which writes enums by member name and ints as digits, then through
            // EscapeDataString.
            char separator = '?';
            foreach (var (name, value) in query.Where(q => q.Value != null))
            {
                url.Append(separator).Append(Uri.EscapeDataString(name)).Append('=').Append(Uri.EscapeDataString(value.ToString()));
                separator = '&';
            }
            // WebRequest.Create picks the request type from the URL scheme, so this cast needs an
            // http or https URL.
            var request = (HttpWebRequest)WebRequest.Create(url.ToString());
            request.Method = method;
            request.Accept = "application/json";
            // Without this, HttpWebRequest would follow redirect-class answers itself; turning it
            // off lets a 300 selection answer and its body reach the client method.
            request.AllowAutoRedirect = false;
            if (!string.IsNullOrEmpty(BearerToken))
                request.Headers[HttpRequestHeader.Authorization] = "Bearer " + BearerToken;
            // The token is checked here and passed only to the body write; once the response is
            // awaited, the call cannot be cancelled through it.
            cancellationToken.ThrowIfCancellationRequested();
            // POST always gets a JSON content type and a body, an empty one when body is null,
            // while GET without a body sends none.
            if (body != null || method == "POST")
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body == null ? "" : JsonConvert.SerializeObject(body, JsonSettings));
                request.ContentType = "application/json; charset=utf-8";
                using (var stream = await request.GetRequestStreamAsync().ConfigureAwait(false))
                    await stream.WriteAsync(bytes, 0, bytes.Length, cancellationToken).ConfigureAwait(false);
            }
            var answer = new Answer();
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)await request.GetResponseAsync().ConfigureAwait(false);
            }
            catch (WebException exception) when (exception.Response is HttpWebResponse errorResponse)
            {
                // An error status that arrives as a WebException with an HTTP response becomes a
                // normal Answer whose Error keeps the exception. A WebException without an HTTP
                // response, such as a name resolution, connection or timeout failure, is not
                // caught and leaves SendAsync unchanged.
                response = errorResponse;
                answer.Error = exception;
            }
            // Disposing the response releases the connection; the body is always decoded as UTF-8,
            // whatever charset the answer names.
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                answer.Status = (int)response.StatusCode;
                // Each header name maps to all its values, and lookups ignore case, so "location"
                // finds "Location".
                answer.Headers = response.Headers.AllKeys.ToDictionary(key => key, key => (IEnumerable<string>)response.Headers.GetValues(key), StringComparer.OrdinalIgnoreCase);
                answer.Body = await reader.ReadToEndAsync().ConfigureAwait(false);
            }
            // No status is judged here; each client method decides which codes count as success.
            return answer;
        }
    }

    public class AuthenticationServiceClient : ServiceClientBase
    {
        /// <summary>
        /// Only 200 counts as success; the body is read as a LoginResponse, which is null when the
        /// body is empty.
        /// </summary>
        public async Task<AuthenticationServiceResponse<LoginResponse>> AuthorizeAsync(LoginRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            Answer answer = await SendAsync("POST", "Authentication/Authorize", request, cancellationToken).ConfigureAwait(false);
            if (answer.Status != 200) throw answer.Unexpected();
            return new AuthenticationServiceResponse<LoginResponse>(answer.Status, answer.Headers, answer.Read<LoginResponse>());
        }

        /// <summary>Confirms the second factor for the BearerToken of the first login step.</summary>
        public async Task<AuthenticationServiceResponse> Authorize2FAsync(TwoFactorAuthorizationRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Posts the code under the token held in BearerToken; only 200 counts as success, and
            // any body is not read.
            Answer answer = await SendAsync("POST", "Authentication/Authorize2F", request, cancellationToken).ConfigureAwait(false);
            if (answer.Status != 200) throw answer.Unexpected();
            return new AuthenticationServiceResponse(answer.Status, answer.Headers);
        }

        /// <summary>
        /// The page URL comes as 201 Created with a Location header, which is not a documented success and so
        /// arrives as FenlaNexApiException (as the generated client did); 300 asks for a selection.
        /// </summary>
        public async Task<AuthenticationServiceResponse<object>> GetUrlAsync(View view, string additionalIdentification = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // GET without a body; view goes out by member name, and a null
            // additionalIdentification is left out of the query.
            Answer answer = await SendAsync("GET", "Authentication/GetUrl", null, cancellationToken, ("view", view), ("additionalIdentification", additionalIdentification)).ConfigureAwait(false);
            return UrlAnswer(answer);
        }

        public async Task<AuthenticationServiceResponse<object>> GetUrlForPatientAsync(View2 view, RequestUrlForViewPatientInformation patientFilter, string additionalIdentification = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The patient filter is the JSON body, while view and additionalIdentification travel
            // in the query.
            Answer answer = await SendAsync("POST", "Authentication/GetUrlForPatient", patientFilter, cancellationToken, ("view", view), ("additionalIdentification", additionalIdentification)).ConfigureAwait(false);
            return UrlAnswer(answer);
        }

        /// <summary>
        /// A 200 yields the body as a plain object, so Json.NET gives a string for a JSON string
        /// and a JObject for a JSON object. A 300 throws with the offered identifications in
        /// Result. Any other status, 201 included, throws Unexpected, with the Location header in
        /// Headers.
        /// </summary>
        private static AuthenticationServiceResponse<object> UrlAnswer(Answer answer)
        {
            if (answer.Status == 200) return new AuthenticationServiceResponse<object>(answer.Status, answer.Headers, answer.Read<object>());
            if (answer.Status == 300) throw answer.Selection<ICollection<RequestUrlForViewAdditionalIdentification>>();
            throw answer.Unexpected();
        }
    }

    public class DocumentServiceClient : ServiceClientBase
    {
        /// <summary>
        /// Only 200 succeeds; the body is read as a List and exposed as ICollection, which is null
        /// when the body is empty.
        /// </summary>
        public async Task<DocumentServiceResponse<ICollection<DocumentType>>> GetTypesAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            Answer answer = await SendAsync("GET", "Document/GetTypes", null, cancellationToken).ConfigureAwait(false);
            if (answer.Status != 200) throw answer.Unexpected();
            return new DocumentServiceResponse<ICollection<DocumentType>>(answer.Status, answer.Headers, answer.Read<List<DocumentType>>());
        }

        /// <summary>
        /// The id goes into the query through ToString, and a null id leaves the parameter out; 200
        /// and 204 both succeed, and no body is read.
        /// </summary>
        public async Task<DocumentServiceResponse> MarkAsPrintedAsync(object uniqueDocumentId, CancellationToken cancellationToken = default(CancellationToken))
        {
            Answer answer = await SendAsync("POST", "Document/MarkAsPrinted", null, cancellationToken, ("uniqueDocumentId", uniqueDocumentId)).ConfigureAwait(false);
            if (answer.Status != 200 && answer.Status != 204) throw answer.Unexpected();
            return new DocumentServiceResponse(answer.Status, answer.Headers);
        }
    }

    public class OrderServiceClient : ServiceClientBase
    {
        /// <summary>Success is 200 or 201 with the order page in the Location header; 300 asks for sender and doctor.</summary>
        public async Task<OrderServiceResponse<OrderPrepareResponse>> PrepareAsync(OrderPrepareRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            // 300 is tested first and answered with the sender and doctor choices in Result. After
            // that only 200 and 201 succeed, and a 201 with an empty body gives a null Result,
            // leaving Headers as the only data.
            Answer answer = await SendAsync("POST", "Order/Prepare", request, cancellationToken).ConfigureAwait(false);
            if (answer.Status == 300) throw answer.Selection<OrderPrepareSelectionResponse>();
            if (answer.Status != 200 && answer.Status != 201) throw answer.Unexpected();
            return new OrderServiceResponse<OrderPrepareResponse>(answer.Status, answer.Headers, answer.Read<OrderPrepareResponse>());
        }

        public async Task<OrderServiceResponse> SaveExportOrderNotificationDocumentAsync(int labOrderId, SaveExportOrderNotificationDocumentRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            // labOrderId is an int, so it is never null and always appears in the query; 200 and
            // 204 succeed.
            Answer answer = await SendAsync("POST", "Order/SaveExportOrderNotificationDocument", request, cancellationToken, ("labOrderId", labOrderId)).ConfigureAwait(false);
            if (answer.Status != 200 && answer.Status != 204) throw answer.Unexpected();
            return new OrderServiceResponse(answer.Status, answer.Headers);
        }
    }

    public class ScreeningServiceClient : ServiceClientBase
    {
        /// <summary>Success is 200 or 201; the order page is in the Location header.</summary>
        public async Task<ScreeningServiceResponse> CreateScreeningOrderAsync(string customerNo, string screeningKey, ScreeningPrepareItem screeningPrepareItem, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The item is the JSON body, and customerNo and screeningKey go in the query, left out
            // when null; 200 and 201 succeed, and no body is read.
            Answer answer = await SendAsync("POST", "Screening/CreateScreeningOrder", screeningPrepareItem, cancellationToken, ("customerNo", customerNo), ("screeningKey", screeningKey)).ConfigureAwait(false);
            if (answer.Status != 200 && answer.Status != 201) throw answer.Unexpected();
            return new ScreeningServiceResponse(answer.Status, answer.Headers);
        }
    }
}
