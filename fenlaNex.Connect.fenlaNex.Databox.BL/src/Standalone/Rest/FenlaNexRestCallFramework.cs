/*
 * Sends JSON requests over HTTP POST to a remote server and turns the JSON replies into typed
 * objects. The Authentication and DataBox members are created on first use and kept, and both call
 * back into CallRestFunctionAsync on this same instance, so the token stored by a login is what
 * later data box requests carry. Each call builds its address from the server URI, prepares the
 * request, writes the serialized request body, then reads and deserializes the response. Calls
 * made before a successful login send a null token.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using fenlaNex.Connect.fenlaNex.Databox.BL.Processing.Merge.Json;

using log4net;

using Newtonsoft.Json;

namespace fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Rest
{
	public class FenlaNexRestCallFramework : IFenlaNexRestCallFramework
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof(FenlaNexRestCallFramework));

		#region Constructors and Properties

		public FenlaNexRestCallFramework(Uri server)
		{
			// A null server fails here rather than on the first call.
			Server = server ?? throw new ArgumentNullException(nameof(server));
		}

		private Uri Server { get; set; }
		public JsonSerializer JsonSerializer { get; } = new JsonSerializer();

		#endregion

		#region IAuthentication implementation

		private RestAuthentication authentication;
		public IAuthentication Authentication => authentication ?? (authentication = new RestAuthentication(this));
		/// <summary>
		/// Set by a login to the returned token, or to null when that token is blank, and cleared
		/// by logout; the data box, second-factor and logout calls send it.
		/// </summary>
		internal string AuthenticationToken { get; set; }

		#endregion

		#region IDataBox implementation

		private RestDataBox dataBox;
		public IDataBox DataBox => dataBox ?? (dataBox = new RestDataBox(this));
		#endregion

		#region lower helper functions and proerties

		protected virtual HttpWebRequest PrepareWebRequestForRestFunctionCall(RemoteImplementationType implementationType, int implementationVersion, string controller, string action)
		{
			Uri serviceFunctionUrl = BuildUriForServiceFunction(Server, implementationType, implementationVersion.ToString(), controller, action);

			HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(serviceFunctionUrl);
			webRequest.Method = "POST";
			webRequest.ContentType = "application/json; charset=UTF-8";
			webRequest.Accept = "application/json";
			// The server receives the current thread's UI culture name, for example de-DE, as the
			// preferred language.
			webRequest.Headers[HttpRequestHeader.AcceptLanguage] = Thread.CurrentThread.CurrentUICulture.Name;

			webRequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;

			return webRequest;
		}

		/// <summary>
		/// Resolves a relative path against the server URI, so a base path ending in a slash keeps
		/// its last segment. For example, base path /app/ with the Api type, version 2, controller
		/// DataBox and action GetById gives /app/api/v2/DataBox/GetById, while base path /app gives
		/// /api/v2/DataBox/GetById. Any type other than Api or Service throws
		/// InvalidOperationException.
		/// </summary>
		private static Uri BuildUriForServiceFunction(Uri server, RemoteImplementationType remoteImplementation, string implementationVersion, string controller, string action)
		{
			if (server == null)
				throw new ArgumentNullException(nameof(server));
			if (implementationVersion == null)
				throw new ArgumentNullException(nameof(implementationVersion));
			if (controller == null)
				throw new ArgumentNullException(nameof(controller));
			if (action == null)
				throw new ArgumentNullException(nameof(action));

			switch (remoteImplementation)
			{
				case RemoteImplementationType.Api:
					return new Uri(server, "api/v" + implementationVersion + "/" + controller + "/" + action);
				case RemoteImplementationType.Service:
					return new Uri(server, "service/v" + implementationVersion + "/" + controller + "/" + action);
				default:
					throw new InvalidOperationException();
			}
		}
		#endregion

		#region Service Request

		/// <summary>
		/// The cancellation token is observed only by the two ThrowIfCancellationRequested checks;
		/// the awaited stream and response calls are not cancelled by it. OnEndNetworkActivity runs
		/// in finally, so it follows OnBeginNetworkActivity whether the call succeeds or throws.
		/// </summary>
		internal async Task<T> CallRestFunctionAsync<T>(RemoteImplementationType implementationType, int implementationVersion, string controller, string action, object requestObject, CancellationToken cancellationToken = default(CancellationToken))
			where T : class
		{
			HttpWebRequest webRequest = PrepareWebRequestForRestFunctionCall(implementationType, implementationVersion, controller, action);
			Log.DebugFormat("Calling '{0}'", webRequest.RequestUri);

			OnBeginNetworkActivity();
			try
			{
				Log.Debug("Sending request");
				cancellationToken.ThrowIfCancellationRequested();
				// The nested writers are disposed before the response is requested, which flushes
				// the JSON and closes the request stream so the body is complete when sent.
				using (Stream requestStream = await webRequest.GetRequestStreamAsync())
				{
					using (StreamWriter requestStreamWriter = new StreamWriter(requestStream, Encoding.UTF8))
					{
						using (JsonTextWriter jsonWriter = new JsonTextWriter(requestStreamWriter))
						{
							jsonWriter.ArrayPool = new JsonArrayPool();
							
							System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
							JsonSerializer.Serialize(jsonWriter, requestObject, typeof(T));
							System.Diagnostics.Trace.WriteLine($"Serialize and write request: {sw.Elapsed}");
						}
					}
				}

				Log.Debug("Receiving response");
				cancellationToken.ThrowIfCancellationRequested();
				
				System.Diagnostics.Stopwatch resSw = System.Diagnostics.Stopwatch.StartNew();
				using (WebResponse response = await webRequest.GetResponseAsync())
				{
					using (Stream responseStream = response.GetResponseStream())
					{
						// Reads UTF-8 unless a byte order mark says otherwise, through a 16 MiB
						// buffer.
						using (StreamReader responseStreamReader = new StreamReader(responseStream, Encoding.UTF8, true, 16777216))
						{
							using (JsonTextReader jsonReader = new JsonTextReader(responseStreamReader))
							{
								jsonReader.ArrayPool = new JsonArrayPool();
								
								System.Diagnostics.Trace.WriteLine($"Waiting for Response: {resSw.Elapsed}");
								
								System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
								T item = JsonSerializer.Deserialize<T>(jsonReader);
								System.Diagnostics.Trace.WriteLine($"Read and deserialize response: {sw.Elapsed} (deserialize duration: {sw.Elapsed - resSw.Elapsed})");
								return item;
							}
						}
					}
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

		#endregion
		
		#region NetworkActivity Events

		/// <summary>
		/// Fired when network communication (with the remote server) is about to begin.
		/// </summary>
		private event EventHandler BeginNetworkActivity;
		/// <summary>
		/// Fired when network communication (with the remote server) has ended.
		/// </summary>
		private event EventHandler EndNetworkActivitiy;

		/// <summary>
		/// Nothing is raised when no handler is attached; each begin is paired with one end by the
		/// finally block in CallRestFunctionAsync.
		/// </summary>
		private void OnBeginNetworkActivity()
		{
			BeginNetworkActivity?.Invoke(this, EventArgs.Empty);
		}
		private void OnEndNetworkActivity()
		{
			EndNetworkActivitiy?.Invoke(this, EventArgs.Empty);
		}
		#endregion

	}
}
