namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading.Tasks;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IDeviceServiceClient
    {
        /// <summary>
        /// Gets the device list.
        /// </summary>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<DeviceServiceResponse<DeviceGetListResponse>> GetListAsync(int? currentPage = null, int? itemsPerPage = null, SortColumn2? sortColumn = null, SortDirection2? sortDirection = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Gets the device.
        /// </summary>
        /// <param name="id">The id of the device.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<DeviceServiceResponse<GetDeviceInfo>> GetAsync(int id, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Gets the current device.
        /// </summary>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<DeviceServiceResponse<GetDeviceInfo>> GetCurrentAsync(System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Updates the push settings for the current logged in user.
        /// </summary>
        /// <param name="pushNormal">Normale Meldungen.</param>
        /// <param name="pushUrgent">Dringende Meldungen.</param>
        /// <param name="pushConfirmable">Bestätigungsbedürftige Meldungen.</param>
        /// <param name="pushPathological">Einfach pathologische Ergebnisse.</param>
        /// <param name="pushHighPathological">Hoch pathologische Ergebnisse.</param>
        /// <param name="pushNews">Neues.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<DeviceServiceResponse<GetDeviceInfo>> PatchPushSettingsAsync(bool? pushNormal = null, bool? pushUrgent = null, bool? pushConfirmable = null, bool? pushPathological = null, bool? pushHighPathological = null, bool? pushNews = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Updates the push settings for a given device.
        /// </summary>
        /// <param name="id">The id of the device.</param>
        /// <param name="pushNormal">Normale Meldungen.</param>
        /// <param name="pushUrgent">Dringende Meldungen.</param>
        /// <param name="pushConfirmable">Bestätigungsbedürftige Meldungen.</param>
        /// <param name="pushPathological">Einfach pathologische Ergebnisse.</param>
        /// <param name="pushHighPathological">Hoch pathologische Ergebnisse.</param>
        /// <param name="pushNews">Neues.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<DeviceServiceResponse<GetDeviceInfo>> PatchPushSettingsForDeviceAsync(int id, bool? pushNormal = null, bool? pushUrgent = null, bool? pushConfirmable = null, bool? pushPathological = null, bool? pushHighPathological = null, bool? pushNews = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Marks the given device as not trusted.
        /// </summary>
        /// <param name="id">The id of the device.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<DeviceServiceResponse> MarkAsNotTrustedAsync(int id, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Marks all devices as not trusted.
        /// </summary>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<DeviceServiceResponse> MarkAllAsNotTrustedAsync(System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Deletes the given device.
        /// </summary>
        /// <param name="id">The id of the device.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<DeviceServiceResponse> DeleteDeviceAsync(int id, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    }

}
