/*
 * Sends JSON requests over HTTP to a versioned REST endpoint under Server and exposes each domain
 * area as an object that is created lazily and receives this instance. A call builds a POST
 * request whose path is api/ or service/ plus the version, controller and action. It serializes
 * the request object to UTF-8 JSON, writes it, reads the whole response and deserializes it into
 * T. The async and blocking call methods follow the same steps. Both raise BeginNetworkActivity
 * before sending and EndNetworkActivitiy once the call ends, whether it succeeds or fails.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;


using Newtonsoft.Json;

namespace fenlaNex.Core.Rest
{
    public class RestCoreFramework : Api.ICoreFramework
    {
        /// <summary>
        /// Backing fields for the area properties below; each stays null until its property is
        /// first read.
        /// </summary>
        private RestAuthentication authentication;
        private RestContainer container;
        private RestDataBox dataBox;
        private RestDataBoxMessage dataBoxMessage;
        private RestDataBoxRetrieval dataBoxRetrieval;
        private RestDoctor doctor;
        private RestDocument document;
        private RestExclusionNumber exclusionNumber;
        private RestFaq faq;
        private RestForm form;
        private RestFormBlock formBlock;
        private RestFormBlockItem formBlockItem;
        private RestInsuranceCoreData insuranceCoreData;
        private RestInvestigationType investigationType;
        private RestLaboratory laboratory;
        private RestLaboratoryContact laboratoryContact;
        private RestLaboratoryMessage laboratoryMessage;
        private RestLocalization localization;
        private RestMaterial material;
        private RestMethod method;
        private RestMicrobiology microbiology;
        private RestNews news;
        private RestNormalRange normalRange;
        private RestOrder order;
        private RestOrderAttachment orderAttachment;
        private RestOrderRequest orderRequest;
        private RestPatient patient;
        private RestPrintedDocument printedDocument;
        private RestPushNotification pushNotification;
        private RestPushSetting pushSetting;
        private RestRequest request;
        private RestRequestDirectory requestDirectory;
        private RestRequestMaterial requestMaterial;
        private RestRequestProfile requestProfile;
        private RestRequestProfileItem requestProfileItem;
        private RestResult result;
        private RestResultData resultData;
        private RestResultDataFeeNumber resultDataFeeNumber;
        private RestResultDocument resultDocument;
        private RestResultMaterial resultMaterial;
        private RestSender sender;
        private RestAdditionalCommunication additionalCommunication;
        private RestAdditionalField additionalField;
        private RestProfile profile;
        private RestLaboratoryTest laboratoryTest;
        private RestLaboratorySection laboratorySection;
        private RestLaboratoryOrder laboratoryOrder;
        private RestOrderItem orderItem;
        private RestRequestDocument requestDocument;
        private RestUser user;
        private RestDevice device;
        private RestOrderMicrobiologyItem orderMicrobiologyItem;

        /// <summary>
        /// Base address that every request URI is resolved against; set only in the constructor, so
        /// all area objects share one server for the life of this instance.
        /// </summary>
        public Uri Server { get; private set; }
        /// <summary>
        /// Raised just before a call opens its request stream; listeners can pair it with
        /// EndNetworkActivitiy, which the call methods raise in a finally block after a begin that
        /// returned normally.
        /// </summary>
        public event EventHandler BeginNetworkActivity;
        public event EventHandler EndNetworkActivitiy;
        /// <summary>
        /// Internal, so only code in this assembly can read or set it; the methods of this class
        /// neither read nor send it.
        /// </summary>
        internal string AuthenticationToken { get; set; }

        /// <summary>
        /// Rejects a null server here, so BuildUriForServiceFunction's null check on server can
        /// only fire for direct callers of that static method.
        /// </summary>
        public RestCoreFramework(Uri server)
        {
            Server = server ?? throw new ArgumentNullException(nameof(server));
        }

        /// <summary>
        /// Each area property builds its Rest object on first access, passing this instance, and
        /// returns that same object on later reads.
        /// </summary>
        public Api.IAuthentication Authentication => authentication ?? (authentication = new RestAuthentication(this));
        public Api.IContainer Container => container ?? (container = new RestContainer(this));
        public Api.IDataBox DataBox => dataBox ?? (dataBox = new RestDataBox(this));
        public Api.IDataBoxMessage DataBoxMessage => dataBoxMessage ?? (dataBoxMessage = new RestDataBoxMessage(this));
        public Api.IDataBoxRetrieval DataBoxRetrieval => dataBoxRetrieval ?? (dataBoxRetrieval = new RestDataBoxRetrieval(this));
        public Api.IDoctor Doctor => doctor ?? (doctor = new RestDoctor(this));
        public Api.IDocument Document => document ?? (document = new RestDocument(this));
        public Api.IExclusionNumber ExclusionNumber => exclusionNumber ?? (exclusionNumber = new RestExclusionNumber(this));
        public Api.IFaq Faq => faq ?? (faq = new RestFaq(this));
        public Api.IForm Form => form ?? (form = new RestForm(this));
        public Api.IFormBlock FormBlock => formBlock ?? (formBlock = new RestFormBlock(this));
        public Api.IFormBlockItem FormBlockItem => formBlockItem ?? (formBlockItem = new RestFormBlockItem(this));
        public Api.IInsuranceCoreData InsuranceCoreData => insuranceCoreData ?? (insuranceCoreData = new RestInsuranceCoreData(this));
        public Api.IInvestigationType InvestigationType => investigationType ?? (investigationType = new RestInvestigationType(this));
        public Api.ILaboratory Laboratory => laboratory ?? (laboratory = new RestLaboratory(this));
        public Api.ILaboratoryContact LaboratoryContact=> laboratoryContact ?? (laboratoryContact = new RestLaboratoryContact(this));
        public Api.ILaboratoryMessage LaboratoryMessage => laboratoryMessage ?? (laboratoryMessage = new RestLaboratoryMessage(this));
        public Api.ILocalization Localization => localization ?? (localization = new RestLocalization(this));
        public Api.IMaterial Material => material ?? (material = new RestMaterial(this));
        public Api.IMethod Method => method ?? (method = new RestMethod(this));
        public Api.IMicrobiology Microbiology => microbiology ?? (microbiology = new RestMicrobiology(this));
        public Api.INews News => news ?? (news = new RestNews(this));
        public Api.INormalRange NormalRange => normalRange ?? (normalRange = new RestNormalRange(this));
        public Api.IOrder Order => order ?? (order = new RestOrder(this));
        public Api.IOrderAttachment OrderAttachment => orderAttachment ?? (orderAttachment = new RestOrderAttachment(this));
        public Api.IOrderRequest OrderRequest => orderRequest ?? (orderRequest = new RestOrderRequest(this));
        public Api.IPatient Patient => patient ?? (patient = new RestPatient(this));
        public Api.IPrintedDocument PrintedDocument => printedDocument ?? (printedDocument = new RestPrintedDocument(this));
        public Api.IPushNotification PushNotification => pushNotification ?? (pushNotification = new RestPushNotification(this));
        public Api.IPushSetting PushSetting => pushSetting ?? (pushSetting = new RestPushSetting(this));
        public Api.IRequest Request => request ?? (request = new RestRequest(this));
        public Api.IRequestDirectory RequestDirectory => requestDirectory ?? (requestDirectory = new RestRequestDirectory(this));
        public Api.IRequestMaterial RequestMaterial => requestMaterial ?? (requestMaterial = new RestRequestMaterial(this));
        public Api.IRequestProfile RequestProfile => requestProfile ?? (requestProfile = new RestRequestProfile(this));
        public Api.IRequestProfileItem RequestProfileItem => requestProfileItem ?? (requestProfileItem = new RestRequestProfileItem(this));
        public Api.IResult Result => result ?? (result = new RestResult(this));
        public Api.IResultData ResultData => resultData ?? (resultData = new RestResultData(this));
        public Api.IResultDataFeeNumber ResultDataFeeNumber => resultDataFeeNumber ?? (resultDataFeeNumber = new RestResultDataFeeNumber(this));
        public Api.IResultDocument ResultDocument => resultDocument ?? (resultDocument = new RestResultDocument(this));
        public Api.IResultMaterial ResultMaterial => resultMaterial ?? (resultMaterial = new RestResultMaterial(this));
        public Api.ISender Sender => sender ?? (sender = new RestSender(this));
        public Api.IAdditionalCommunication AdditionalCommunication => additionalCommunication ?? (additionalCommunication = new RestAdditionalCommunication(this));
        public Api.IAdditionalField AdditionalField => additionalField ?? (additionalField = new RestAdditionalField(this));
        public Api.IProfile Profile => profile ?? (profile = new RestProfile(this));
        public Api.ILaboratoryTest LaboratoryTest=> laboratoryTest ?? (laboratoryTest = new RestLaboratoryTest(this));
        public Api.ILaboratorySection LaboratorySection => laboratorySection ?? (laboratorySection = new RestLaboratorySection(this));
        public Api.ILaboratoryOrder LaboratoryOrder => laboratoryOrder ?? (laboratoryOrder = new RestLaboratoryOrder(this));
        public Api.IOrderItem OrderItem => orderItem ?? (orderItem = new RestOrderItem(this));
        public Api.IRequestDocument RequestDocument => requestDocument ?? (requestDocument = new RestRequestDocument(this));
        public Api.IUser User => user ?? (user = new RestUser(this));
        public Api.IDevice Device => device ?? (device = new RestDevice(this));
        public Api.IOrderMicrobiologyItem OrderMicrobiologyItem=> orderMicrobiologyItem ?? (orderMicrobiologyItem = new RestOrderMicrobiologyItem(this));

        /// <summary>
        /// Combines server with a relative path by standard URI resolution: a base path "/lab/"
        /// with Api, version "2", controller "Patient" and action "Get" gives
        /// "/lab/api/v2/Patient/Get", while a base path "/lab" without a trailing slash drops "lab"
        /// and gives "/api/v2/Patient/Get".
        /// </summary>
        static Uri BuildUriForServiceFunction(Uri server, RemoteImplementationType remoteImplementation, string implementationVersion, string controller, string action)
        {
            if (server == null)
                throw new ArgumentNullException(nameof(server));

            if (implementationVersion == null)
                throw new ArgumentNullException(nameof(implementationVersion));

            if (controller == null)
                throw new ArgumentNullException(nameof(controller));

            if (action == null)
                throw new ArgumentNullException(nameof(action));

            // Only the two named implementation types map to a path prefix; any other value, such
            // as an integer cast to the enum, ends in InvalidOperationException.
            switch (remoteImplementation)
            {
                case RemoteImplementationType.Api:
                    return new Uri(server, $"api/v{implementationVersion}/{controller}/{action}");

                case RemoteImplementationType.Service:
                    return new Uri(server, $"service/v{implementationVersion}/{controller}/{action}");

                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Virtual so a subclass can change or extend the request, for example by adding headers,
        /// before the body is written; the version number is turned into text with ToString.
        /// </summary>
        protected virtual HttpWebRequest PrepareWebRequestForRestFunctionCall(RemoteImplementationType implementationType, int implementationVersion, string controller, string action)
        {
            Uri requestUri = BuildUriForServiceFunction(Server, implementationType, implementationVersion.ToString(), controller, action);
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(requestUri);
            webRequest.Method = "POST";
            webRequest.ContentType = "application/json; charset=UTF-8";
            webRequest.Accept = "application/json";
            // Sends the current UI culture name, such as "de-DE", so the server can localize its
            // reply; under the invariant culture the name is empty.
            webRequest.Headers[HttpRequestHeader.AcceptLanguage] = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
            return webRequest;
        }

        /// <summary>
        /// Serializes requestObject, opens the request stream through the Begin/End pair wrapped by
        /// FromAsync, writes the UTF-8 body, then awaits the response and deserializes its full
        /// text into T.
        /// </summary>
        internal async Task<T> CallRestFunctionAsync<T>(RemoteImplementationType implementationType, int implementationVersion, string controller, string action, object requestObject, CancellationToken cancellationToken = default(CancellationToken)) where T : class
        {
            HttpWebRequest webRequest = PrepareWebRequestForRestFunctionCall(implementationType, implementationVersion, controller, action);
            // A null requestObject serializes to the JSON literal null, which is sent as the body.
            string requestObjectAsJson = JsonConvert.SerializeObject(requestObject);
            Trace.WriteLine($"Calling '{webRequest.RequestUri}'");
            // Turns the JSON string into UTF-16 bytes and converts them to UTF-8, so the body
            // matches the charset named in ContentType.
            byte[] requestBytes = System.Text.Encoding.Convert(System.Text.Encoding.Unicode, System.Text.Encoding.UTF8, System.Text.Encoding.Unicode.GetBytes(requestObjectAsJson));

            // Raised before the try block, so an exception thrown by a listener here means neither
            // the request nor the end event happens.
            OnBeginNetworkActivity();
            try
            {
                Trace.WriteLine("Sending request");
                // The token is checked only at these two points and is not passed to the Begin/End
                // calls, so cancelling stops the call only before the stream is opened or before
                // the response is awaited.
                cancellationToken.ThrowIfCancellationRequested();
                using (var requestStream = await Task.Factory.FromAsync(webRequest.BeginGetRequestStream, asyncResult => webRequest.EndGetRequestStream(asyncResult), TaskCreationOptions.None))
                    requestStream.Write(requestBytes, 0, requestBytes.Length);

                Trace.WriteLine("Receiving response");
                cancellationToken.ThrowIfCancellationRequested();
                // HttpWebRequest reports an HTTP error status by throwing WebException from
                // EndGetResponse, so only successful responses reach the reader below.
                using (var response = await Task.Factory.FromAsync(webRequest.BeginGetResponse, asyncResult => webRequest.EndGetResponse(asyncResult), TaskCreationOptions.None))
                using (var responseStream = response.GetResponseStream())
                using (var responseStreamReader = new StreamReader(responseStream))
                {
                    // StreamReader defaults to UTF-8 and honors a byte order mark, matching the
                    // charset the request asks for.
                    string responseJson = responseStreamReader.ReadToEnd();
                    Trace.WriteLine("Got response");
                    // A body of JSON null yields null, which the class constraint on T allows to
                    // be returned.
                    return JsonConvert.DeserializeObject<T>(responseJson);
                }
            }
            catch (WebException exc)
            {
                throw exc;
            }
            finally
            {
                // Runs after the return value is computed or an exception, including cancellation,
                // leaves the try block, so each begin event raised above is matched by one end
                // event.
                OnEndNetworkActivity();
            }
        }
        /// <summary>
        /// Blocking twin of CallRestFunctionAsync with the same request building, encoding, events
        /// and deserialization, but without a cancellation token.
        /// </summary>
        internal T CallRestFunction<T>(RemoteImplementationType implementationType, int implementationVersion, string controller, string action, object requestObject) where T : class
        {
            HttpWebRequest webRequest = PrepareWebRequestForRestFunctionCall(implementationType, implementationVersion, controller, action);
            string requestObjectAsJson = JsonConvert.SerializeObject(requestObject);
            Trace.WriteLine($"Calling '{webRequest.RequestUri}'");
            byte[] requestBytes = System.Text.Encoding.Convert(System.Text.Encoding.Unicode, System.Text.Encoding.UTF8, System.Text.Encoding.Unicode.GetBytes(requestObjectAsJson));

            OnBeginNetworkActivity();
            try
            {
                Trace.WriteLine("Sending request");
                // GetAwaiter().GetResult() blocks the calling thread until the stream is available
                // and rethrows the task's own exception instead of wrapping it in
                // AggregateException.
                using (var requestStream = Task.Factory.FromAsync(webRequest.BeginGetRequestStream, asyncResult => webRequest.EndGetRequestStream(asyncResult), null).GetAwaiter().GetResult())
                    requestStream.Write(requestBytes, 0, requestBytes.Length);

                Trace.WriteLine("Receiving response");
                // Blocks again until the server replies; as in the async version, an HTTP error
                // status surfaces as WebException and still passes through the finally block.
                using (var response = Task.Factory.FromAsync(webRequest.BeginGetResponse, asyncResult => webRequest.EndGetResponse(asyncResult), null).GetAwaiter().GetResult())
                using (var responseStream = response.GetResponseStream())
                using (var responseStreamReader = new StreamReader(responseStream))
                {
                    string responseJson = responseStreamReader.ReadToEnd();
                    Trace.WriteLine("Got response");
                    return JsonConvert.DeserializeObject<T>(responseJson);
                }
            }
            catch (WebException exc)
            {
                throw exc;
            }
            finally
            {
                OnEndNetworkActivity();
            }
        }

        /// <summary>
        /// Protected so subclasses can raise the begin event around their own network work; the
        /// null-conditional call skips raising when no listener is attached.
        /// </summary>
        protected void OnBeginNetworkActivity()
        {
            this.BeginNetworkActivity?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises the end event under the name as declared, EndNetworkActivitiy, which is the name
        /// subscribers must use.
        /// </summary>
        protected void OnEndNetworkActivity()
        {
            this.EndNetworkActivitiy?.Invoke(this, EventArgs.Empty);
        }
    }
}
