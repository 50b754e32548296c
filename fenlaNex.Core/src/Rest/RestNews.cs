using System.Threading.Tasks;
using fenlaNex.Core.Api.V2.Request.News;
using fenlaNex.Core.Api.V2.Response.News;

namespace fenlaNex.Core.Rest
{
  /// <summary>
  /// 	News
  /// </summary>
  public class RestNews : RestBase, Api.INews
  {
    /// <summary>
    /// Remote controller name
    /// </summary>
    private const string RemoteControllerName = "News";
    /// <summary>
    /// <para>
    /// GetAsync
    /// </para>
    /// <para>
    /// 	Returns a list of news that can be accessed from all laboratories where the access group
    ///     of the current contact access group based on the provided criteria and if enabled system
    ///     wide start screen messages.
    /// </para>
    /// </summary>
    /// <param name="laboratoryId">
    /// 	Laboratory identifier
    /// </param>
    /// <returns>
    /// 	Returns GetNewsResponse
    /// </returns>
    public async Task<GetNewsResponse> GetAsync(int? laboratoryId) => await Framework.CallRestFunctionAsync<GetNewsResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "Get", new GetNewsRequest() {Token = Framework.AuthenticationToken, LaboratoryId = laboratoryId, AdditionalInformation = AdditionalNewsInformationMask.LaboratoryName});

    /// <summary>
    /// RestNews
    /// </summary>
    /// <param name="framework">
    /// Remote framework instance
    /// </param>
    internal RestNews(RestCoreFramework framework) : base(framework)
    {
    }

    /// <summary>
    /// 	Returns a list of news that can be accessed from all laboratories where the access group
    ///     of the current contact access group based on the provided criteria and if enabled system
    ///     wide start screen messages.
    /// </summary>
    /// <param name="laboratoryId">
    /// 	Laboratory identifier
    /// </param>
    /// <returns>
    /// 	Returns GetNewsResponse
    /// </returns>
    public GetNewsResponse Get(int? laboratoryId) => Framework.CallRestFunction<GetNewsResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "Get", new GetNewsRequest() {Token = Framework.AuthenticationToken, LaboratoryId = laboratoryId, AdditionalInformation = AdditionalNewsInformationMask.LaboratoryName});
  }
}
