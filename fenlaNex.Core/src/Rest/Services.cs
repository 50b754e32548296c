using System.Collections.Generic;
using System.Threading.Tasks;
using fenlaNex.Core.Api;

namespace fenlaNex.Core.Rest
{
    using fenlaNex.Core.Service.V1.AdditionalField;

    /// <summary>
    /// Forwards each call to RestAdditionalField. The using directive inside this namespace block
    /// decides which GetByIdResponse and GetListResponse these signatures mean. The other blocks in
    /// this file bind the same short names to their own service namespaces, so a method moved
    /// between blocks silently changes its return type.
    /// </summary>
    public static class RestAdditionalFieldExtensions
    {
        
        /// <summary>
        /// Get single additional field by id
        /// </summary>
        /// <param name="additionalField"></param>
        /// <param name="id">Additional field identifier</param>
        /// <returns>Returns the additional field selected by id</returns>
        public static async Task<GetByIdResponse> GetByIdAsync(this IAdditionalField additionalField, int id)
        {
            // The cast requires the concrete RestAdditionalField, and any other IAdditionalField
            // implementation throws InvalidCastException here. Because the method is async, that
            // exception is stored in the returned task and surfaces on await, not at the call. The
            // same holds for the NullReferenceException a null receiver produces.
            return await ((RestAdditionalField)additionalField).GetByIdAsync(id);
        }

        /// <summary>
        /// Get a list of additional fields available for the user
        /// </summary>
        /// <param name="additionalField"></param>
        /// <returns>Returns a list of additional fields</returns>
        public static async Task<GetListResponse> GetListAsync(this IAdditionalField additionalField)
        {
            return await ((RestAdditionalField)additionalField).GetListAsync();
        }


        /// <summary>
        /// Get a list of additional fields for an order
        /// </summary>
        /// <param name="additionalField"></param>
        /// <param name="orderId">Order id</param>
        /// <returns>Returns a list of additional fields</returns>
        public static async Task<GetListByOrderIdResponse> GetListByOrderIdAsync(this IAdditionalField additionalField, int orderId)
        {
            return await ((RestAdditionalField)additionalField).GetListByOrderIdAsync(orderId);
        }

        /// <summary>
        /// Get a list of additional fields for a request
        /// </summary>
        /// <param name="additionalField"></param>
        /// <param name="requestId">Request id</param>
        /// <returns>Returns a list of additional fields</returns>
        public static async Task<GetListByRequestIdResponse> GetListByRequestIdAsync(this IAdditionalField additionalField, int requestId)
        {
            return await ((RestAdditionalField)additionalField).GetListByRequestIdAsync(requestId);
        }

        /// <summary>
        /// Get a list of additional fields for multiple requests
        /// </summary>
        /// <param name="additionalField"></param>
        /// <param name="requestIds">Request ids</param>
        /// <returns>Returns a list of additional fields</returns>
        public static async Task<GetListByMultipleRequestIdsResponse> GetListByMultipleRequestIdsAsync(this IAdditionalField additionalField, int[] requestIds)
        {
            // The array is handed on as given, so a null, empty or repeated id list is not checked
            // or filtered here.
            return await ((RestAdditionalField)additionalField).GetListByMultipleRequestIdsAsync(requestIds);
        }

        /// <summary>
        /// Both arrays are forwarded unchanged and in this order. This method neither checks them
        /// for null nor pairs them by index.
        /// </summary>
        public static async Task<GetListByMultipleRequestIdsAndFormBlockIdsResponse> GetListByMultipleRequestIdsAndFormBlockIdsAsync(this IAdditionalField additionalField, int[] requestIds, int[] formBlockIds)
        {
            return await ((RestAdditionalField)additionalField).GetListByMultipleRequestIdsAndFormBlockIdsAsync(requestIds, formBlockIds);
        }
    }
}

namespace fenlaNex.Core.Rest
{
    using fenlaNex.Core.Api.V2.Request.Authentication;
    using fenlaNex.Core.Api.V2.Response;
    using fenlaNex.Core.Api.V2.Response.Authentication;

    /// <summary>
    /// Forwards to RestAuthentication. Unlike the other blocks, its request and response types come
    /// from the Api.V2 namespaces rather than from a Service.V1 namespace.
    /// </summary>
    public static class RestAuthenticationExtensions
    {
        /// <summary>
        /// Login to the webservice (Create and authenticate a session), for activating push notifications the device key must not be empty and push notifications must be activated for the user in the admin client
        /// </summary>
        /// <param name="auth"></param>
        /// <param name="username">Username</param>
        /// <param name="password">Password</param>
        /// <param name="deviceKey">(Optional) Apple or Google device token or customer device key used for push notification initialization</param>
        /// <param name="operatingSystem">(Optional) Device operating system</param>
        /// <param name="operatingSystemVersion">(Optional) Device operating system version</param>
        /// <param name="deviceModel">(Optional) Device model</param>
        /// <param name="deviceName">(Optional) Device name</param>
        /// <param name="additionalInformation">(Optional) Additional information for a session reference, for example the software the session was created with, or the userName of the windows user that authenticated</param>
        /// <param name="layoutEngine">(Optional) Layout engine that renders online reports</param>
        /// <returns>LoginResponse</returns>
        /// <exception cref="HttpRequestException">Will be thrown for connection issues</exception>
        /// <exception cref="RestException">ErrorName is always "Exception" and ErrorMessage is the exception message from the response</exception>
        public static async Task<LoginResponse> LoginAsync(this IAuthentication auth, string username, string password, string deviceKey, string operatingSystem, string operatingSystemVersion, string deviceModel, string deviceName, string additionalInformation, Api.V2.Common.LayoutEngine layoutEngine = Api.V2.Common.LayoutEngine.None, string userAgent = null)
        {
            // Arguments are passed by position, and all but layoutEngine are strings. Reordering
            // either signature still compiles and silently swaps values such as username and
            // password, or operatingSystem and deviceModel.
            return await ((RestAuthentication)auth).LoginAsync(username, password, deviceKey, operatingSystem, operatingSystemVersion, deviceModel, deviceName, additionalInformation, layoutEngine, userAgent);
        }

        /// <summary>
        /// Validates a second factor.
        /// </summary>
        /// <param name="auth"></param>
        /// <param name="code">Second factor code</param>
        /// <param name="markDeviceAsTrusted">Defines if the device that logs in is marked as trusted</param>
        public static async Task ValidateSecondFactorAsync(this IAuthentication auth, string code, bool markDeviceAsTrusted)
        {
            // The task carries no value, so the caller learns of a failed validation only through
            // an exception when awaiting.
            await ((RestAuthentication)auth).ValidateSecondFactorAsync(code, markDeviceAsTrusted);
        }

        /// <summary>
        /// Logout from the webservice (end session)
        /// </summary>
        /// <param name="auth"></param>
        /// <returns>LogoutResponse</returns>
        /// <exception cref="HttpRequestException">Will be thrown for connection issues</exception>
        /// <exception cref="RestException">ErrorName is always "Exception" and ErrorMessage is the exception message from the response</exception>
        public static async Task<LogoutResponse> LogoutAsync(this IAuthentication auth)
        {
            return await ((RestAuthentication)auth).LogoutAsync();
        }

        /// <summary>
        /// Checks if there is a valid authentication and optionally also a fulfilled second factor.
        /// </summary>
        /// <param name="auth"></param>
        /// <param name="skipSecondFactor">Skips the check of the second factor</param>
        /// <returns>PingResponse</returns>
        /// <exception cref="HttpRequestException">Will be thrown for connection issues</exception>
        /// <exception cref="RestException">ErrorName is always "Exception" and ErrorMessage is the exception message from the response</exception>
        public static async Task<PingResponse> PingAsync(this IAuthentication auth, bool skipSecondFactor = false)
        {
            // The default is false, so a caller that omits the argument also has the second factor
            // checked.
            return await ((RestAuthentication)auth).PingAsync(skipSecondFactor);
        }
        
        /// <summary>
        /// Change the password for a given username
        /// </summary>
        /// <param name="auth"></param>
        /// <param name="username">Username</param>
        /// <param name="oldPassword">Old password</param>
        /// <param name="newPassword">New password</param>
        /// <returns></returns>
        public static async Task<ChangePasswordResponse> ChangePasswordAsync(this IAuthentication auth, string username, string oldPassword, string newPassword)
        {
            // The order is username, old password, new password. All three are strings, so a swap
            // still compiles.
            return await ((RestAuthentication)auth).ChangePasswordAsync(username,oldPassword,newPassword);
        }
        
        /// <summary>
        /// Reset the password for a given username
        /// </summary>
        /// <param name="auth"></param>
        /// <param name="username">Username</param>
        /// <param name="emailAddress">Email address</param>
        public static async Task<ResetPasswordResponse> ResetPasswordAsync(this IAuthentication auth, string username, string emailAddress)
        {
            // Both parameters are strings and are passed by position, so username and emailAddress
            // must not be swapped.
            return await ((RestAuthentication)auth).ResetPasswordAsync(username, emailAddress);
        }

        /// <summary>
        /// Create a new registration request 
        /// </summary>
        /// <param name="auth"></param>
        /// <param name="firstname">Firstname</param>
        /// <param name="lastname">Lastname</param>
        /// <param name="medicaloffice">Medical office</param>
        /// <param name="phone">Phone</param>
        /// <param name="email">Email</param>
        /// <param name="disclaimer">Disclaimer</param>
        /// <param name="language">registration language</param>
        public static async Task<RegisterResponse> RegisterAsync(this IAuthentication auth, string firstname, string lastname, string medicaloffice, string phone, string email, bool disclaimer, string language)
        {
            // Only disclaimer is not a string. The five strings before it and language after it
            // are positional, so a reordering compiles unnoticed.
            return await ((RestAuthentication)auth).RegisterAsync(firstname, lastname, medicaloffice, phone, email, disclaimer, language);
        }

        /// <summary>
        /// Passthrough login to the webservice (Create and authenticate a session), returns the url for the requested view with the given patient filter
        /// </summary>
        /// <param name="auth"></param>
        /// <param name="username">Username</param>
        /// <param name="password">Password</param>
        /// <param name="deviceKey">(Optional) Customer device key used for push notification initialization</param>
        /// <param name="operatingSystem">(Optional) Device operating system</param>
        /// <param name="operatingSystemVersion">(Optional) Device operating system version</param>
        /// <param name="deviceModel">(Optional) Device model</param>
        /// <param name="deviceName">(Optional) Device name</param>
        /// <param name="additionalInformation">(Optional) Additional information for a session reference, for example the software the session was created with, or the userName of the windows user that authenticated</param>
        /// <param name="requestViewFor">Where to request view for</param>
        /// <param name="patientFilter">Patient information to put in url link to pass into requested page</param>
        /// <param name="layoutEngine">Layout engine that renders online reports</param>
        /// <param name="additionalIdentification">(Optional)</param>
        /// <param name="pushConnectionId">(Optional) Connection id used for a SignalR push connection. Used to determine toast generation.</param>
        /// <param name="documentFormat">Document format used for showing reports</param>
        /// <returns>Returns URL string of request location that was specified</returns>
        public static async Task<RequestUrlForViewResponse> RequestUrlForViewAsync(this IAuthentication auth, string username, string password, string deviceKey, string operatingSystem, string operatingSystemVersion, string deviceModel, string deviceName, string additionalInformation, RequestUrlForViewType requestViewFor, RequestUrlForViewPatientInformation patientFilter, Api.V2.Common.LayoutEngine layoutEngine, string additionalIdentification = null, string pushConnectionId = null, Api.V2.Common.DocumentFormat documentFormat = Api.V2.Common.DocumentFormat.XPS, string userAgent = null)
        {
            // Fifteen positional arguments, most of them strings, go through in the same order as
            // the signature. Unlike LoginAsync, layoutEngine has no default here. documentFormat
            // falls back to XPS, and additionalIdentification, pushConnectionId and userAgent fall
            // back to null.
            return await ((RestAuthentication)auth).RequestUrlForViewAsync(username, password, deviceKey, operatingSystem, operatingSystemVersion, deviceModel, deviceName, additionalInformation, requestViewFor, patientFilter, layoutEngine, additionalIdentification, pushConnectionId, documentFormat, userAgent);
        }

        /// <summary>
        /// Requests the password complexity rules.
        /// </summary>
        /// <param name="auth"></param>
        /// <returns>PasswordComplexityRulesResponse.</returns>
        public static async Task<PasswordComplexityRulesResponse> GetPasswordRulesAsync(this IAuthentication auth)
        {
            return await ((RestAuthentication)auth).GetPasswordRulesAsync();
        }
    }
}

namespace fenlaNex.Core.Rest
{
    using fenlaNex.Core.Service.V1.Container;

    /// <summary>
    /// Forwards to RestContainer. Short names such as GetByIdResponse and UpdateByIdResponse
    /// resolve through the Service.V1.Container using of this block.
    /// </summary>
    public static class RestContainerExtensions
    {
        /// <summary>
        /// Get a single container by id
        /// </summary>
        /// <param name="container"></param>
        /// <param name="id">Container identifier</param>
        /// <returns>Returns a single container array</returns>
        public static async Task<GetByIdResponse> GetByIdAsync(this IContainer container, int id)
        {
            return await ((RestContainer)container).GetByIdAsync(id);
        }

        /// <summary>
        /// Update Container type 
        /// </summary>
        /// <param name="container">Container</param>
        /// <returns></returns>
        public static async Task<UpdateByIdResponse> UpdateByIdAsync(this IContainer _container, GetByIdResponse.ContainerInfo container)
        {
            // The receiver is named _container so that container can name the data sent. The cast
            // must stay on _container, the service object.
            return await ((RestContainer)_container).UpdateByIdAsync(container);
        }

        /// <summary>
        /// Get container list 
        /// </summary>
        /// <param name="laboratoryId">Laboratory id</param>
        /// <returns></returns>
        public static async Task<GetListByLaboratoryIdResponse> GetListByLaboratoryIdAsync(this IContainer container, int laboratoryId)
        {
            return await ((RestContainer)container).GetListByLaboratoryIdAsync(laboratoryId);
        }

        /// <summary>
        /// Add materials 
        /// </summary>
        /// <param name="containerId">Container id</param>
        /// <param name="materialId">materials</param>
        /// <returns></returns>
        public static async Task<AddMaterialsByIdResponse> AddMaterialsByIdAsync(this IContainer container, int containerId, int[] materialId)
        {
            // The material ids are forwarded unchanged. Null, empty or repeated entries are not
            // filtered here.
            return await ((RestContainer)container).AddMaterialsByIdAsync(containerId, materialId);
        }

        /// <summary>
        /// Remove materials 
        /// </summary>
        /// <param name="containerId">Container id</param>
        /// <param name="materialId">materials</param>
        /// <returns></returns>
        public static async Task<RemoveMaterialsByIdResponse> RemoveMaterialsByIdAsync(this IContainer container, int containerId, int[] materialId)
        {
            // Same array handling as AddMaterialsByIdAsync: nothing is checked or removed before
            // forwarding.
            return await ((RestContainer)container).RemoveMaterialsByIdAsync(containerId, materialId);
        }
        
        /// <summary>
        /// Get a list of materials for a container
        /// </summary>
        /// <param name="containerId">Container Id</param>
        public static async Task<GetMaterialsByContainerIdResponse> GetMaterialsByContainerIdAsync(this IContainer container, int containerId)
        {
            return await ((RestContainer)container).GetMaterialsByContainerIdAsync(containerId);
        }

        /// <summary>
        /// Delete Container type
        /// </summary>
        /// <param name="container">Container</param>
        /// <returns></returns>
        public static async Task<DeleteByIdResponse> DeleteByIdAsync(this IContainer _container, GetByIdResponse.ContainerInfo container)
        {
           // Although the name says ById, the whole ContainerInfo is passed on. This method reads
           // none of its fields itself.
           return await ((RestContainer)_container).DeleteByIdAsync(container);
        }
        
        /// <summary>
        /// Get a list of available materials for a container 
        /// </summary>
        /// <param name="containerId">Container Id</param>
        /// <param name="searchTerm">SearchTerm</param>
        public static async Task<GetAvailableMaterialsByContainerIdResponse> GetAvailableMaterialsByContainerIdAsync(this IContainer container, int containerId, string searchTerm = null)
        {
            // When no search term is given, null is forwarded as is rather than an empty string.
            return await ((RestContainer)container).GetAvailableMaterialsByContainerIdAsync(containerId,searchTerm);
        }

        /// <summary>
        /// Set Container Image
        /// </summary>
        /// <param name="containerId">Container type Id</param>
        /// <param name="pictureData">Picture</param>
        public static async Task<SetPictureByContainerIdResponse> SetPictureByContainerIdAsync(this IContainer container, int containerId, byte[] pictureData)
        {
            // The picture bytes go through without a null or size check in this method.
            return await ((RestContainer)container).SetPictureByContainerIdAsync(containerId,pictureData);
        }
        
        /// <summary>
        /// Get Container Image
        /// </summary>
        /// <param name="containerId">Container type Id</param>
        public static async Task<GetPictureByContainerIdResponse> GetPictureByContainerIdAsync(this IContainer container, int containerId)
        {
            return await ((RestContainer)container).GetPictureByContainerIdAsync(containerId);
        }

        /// <summary>
        /// Create Container type from template
        /// </summary>
        /// <param name="containerTemplate">Container</param>
        /// <returns></returns>
        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this IContainer _container, GetByIdResponse.ContainerInfo containerTemplate)
        {
            // The template is forwarded unchanged. The returned response is separate from the
            // template object passed in.
            return await ((RestContainer)_container).CreateByTemplateAsync(containerTemplate);
        }
    }
}

namespace fenlaNex.Core.Rest
{
    using fenlaNex.Core.Service.V1.DataBox;

    /// <summary>
    /// Forwards to RestDataBox. Most short type names come from the Service.V1.DataBox using of
    /// this block.
    /// </summary>
    public static class RestDataBoxExtensions
    {
        /// <summary>
        /// Register a databox.
        /// Warning: Databox still needs to be activated in the laboratory module, even after this request.
        /// </summary>
        /// <param name="databox">Databox</param>
        /// <returns>Returns databox id</returns>
        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this IDataBox _databox, GetByIdResponse.DataBoxInformation databox)
        {
            return await ((RestDataBox)_databox).CreateByTemplateAsync(databox);
        }

        /// <summary>
        /// Get databox from id
        /// </summary>
        /// <param name="id">Databox id</param>
        /// <returns>Returns databox</returns>
        public static async Task<GetByIdResponse> GetByIdAsync(this IDataBox _databox, int id)
        {
            return await ((RestDataBox)_databox).GetByIdAsync(id);
        }

        /// <summary>
        /// Update databox
        /// </summary>
        /// <param name="databox">Databox</param>
        /// <returns></returns>
        public static async Task<UpdateResponse> UpdateAsync(this IDataBox _databox, GetByIdResponse.DataBoxInformation databox)
        {
            return await ((RestDataBox)_databox).UpdateAsync(databox);
        }

        /// <summary>
        /// Get databox list for the current user 
        /// </summary>
        /// <returns>Returns databox list</returns>
        public static async Task<GetListResponse> GetListAsync(this IDataBox _databox)
        {
            return await ((RestDataBox)_databox).GetListAsync();
        }

        /// <summary>
        /// Get databox list for the given sender
        /// </summary>
        /// <param name="senderId">Sender id</param>
        /// <returns>Returns databox list</returns>
        public static async Task<GetListBySenderIdResponse> GetListBySenderIdAsync(this IDataBox _databox, int senderId)
        {
            return await ((RestDataBox)_databox).GetListBySenderIdAsync(senderId);
        }

        /// <summary>
        /// Get databox list for the given user
        /// </summary>
        /// <param name="userId">User id</param>
        /// <returns>Returns databox list</returns>
        public static async Task<GetListByUserIdResponse> GetListByUserIdAsync(this IDataBox _databox, int userId)
        {
            return await ((RestDataBox)_databox).GetListByUserIdAsync(userId);
        }

        /// <summary>
        /// Get databox processes for the given databox
        /// </summary>
        /// <param name="dataBoxId">Databox id</param>
        /// <returns>Returns databox processes</returns>
        public static async Task<GetProcessesByDataBoxIdResponse> GetProcessesByDataBoxIdAsync(this IDataBox _databox, int dataBoxId)
        {
            // The returned process information type is the one SetProcessesByDataBoxIdAsync
            // accepts, so a read result can be sent back.
            return await ((RestDataBox)_databox).GetProcessesByDataBoxIdAsync(dataBoxId);
        }

        /// <summary>
        /// Set databox processes for the given databox
        /// </summary>
        /// <param name="dataBoxId">Databox id</param>
        /// <param name="processes">Processes</param>
        /// <returns></returns>
        public static async Task<SetProcessesByDataBoxIdResponse> SetProcessesByDataBoxIdAsync(this IDataBox _databox, int dataBoxId, GetProcessesByDataBoxIdResponse.DataBoxProcessInformation[] processes)
        {
            // The processes array is forwarded as given. This method does not compare it with what
            // the data box currently has.
            return await ((RestDataBox)_databox).SetProcessesByDataBoxIdAsync(dataBoxId, processes);
        }

        /// <summary>
        /// Delete a databox by id
        /// Warning: this functions also deletes all databox messages for the databox!
        /// </summary>
        /// <param name="dataBox">Databox</param>
        /// <returns></returns>
        public static async Task<DeleteByIdResponse> DeleteByIdAsync(this IDataBox _databox, GetByIdResponse.DataBoxInformation dataBox)
        {
            // The whole DataBoxInformation is passed on rather than an id, despite the method
            // name.
            return await ((RestDataBox)_databox).DeleteByIdAsync(dataBox);
        }

        /// <summary>
        /// Get databox messages for export based on databox
        /// </summary>
        /// <param name="dataBoxIds">Databox id</param>
        /// <returns>Returns databox messages</returns>
        public static async Task<Api.V2.Response.DataBox.GetMessagesForExportResponse> GetMessagesForExportAsync(this IDataBox _databox, int[] dataBoxIds)
        {
            // The response type is spelled out from Api.V2.Response.DataBox instead of being taken
            // from the Service.V1.DataBox using of this block. The ids are forwarded unchanged.
            return await ((RestDataBox)_databox).GetMessagesForExportAsync(dataBoxIds);
        }

        /// <summary>
        /// Gets the available data boxes for read or write. For SelfTest data boxes for read and write will be returned.
        /// </summary>
        /// <param name="_databox">The _databox.</param>
        /// <returns>Databox relation of DataBoxId and IsWritable.</returns>
        public static async Task<Api.V2.Response.DataBox.GetAvailableDataBoxesResponse> GetAvailableDataBoxesAsync(this IDataBox _databox)
        {
            // This return type is likewise qualified from Api.V2.Response.DataBox.
            return await ((RestDataBox)_databox).GetAvailableDataBoxesAsync();
        }
    }
}

namespace fenlaNex.Core.Rest
{
    using fenlaNex.Core.Service.V1.DataBoxMessage;

    /// <summary>
    /// These methods have no this modifier, so they are ordinary static methods and not extension
    /// methods. They are called as RestDataBoxMessageExtensions.GetListAsync(instance), not on the
    /// instance.
    /// </summary>
    public static class RestDataBoxMessageExtensions
    {
        /// <summary>
        /// Create a databox message.
        /// </summary>
        /// <param name="dataBoxMessage">Databox message</param>
        /// <returns>Returns databox message id</returns>
        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(IDataBoxMessage _dataBoxMessage, GetByIdResponse.DataBoxMessageInformation dataBoxMessage)
        {
            // The service is an explicit first argument, and the cast still requires it to be a
            // RestDataBoxMessage.
            return await ((RestDataBoxMessage)_dataBoxMessage).CreateByTemplateAsync(dataBoxMessage);
        }

        /// <summary>
        /// Get databox message from id
        /// </summary>
        /// <param name="id">Databox message id</param>
        /// <returns>Returns databox message</returns>
        public static async Task<GetByIdResponse> GetByIdAsync(IDataBoxMessage _dataBoxMessage, int id)
        {
            return await ((RestDataBoxMessage)_dataBoxMessage).GetByIdAsync(id);
        }

        /// <summary>
        /// Update databox message
        /// </summary>
        /// <param name="dataBoxMessage">Databox message</param>
        /// <returns></returns>
        public static async Task<UpdateResponse> UpdateAsync(IDataBoxMessage _dataBoxMessage, GetByIdResponse.DataBoxMessageInformation dataBoxMessage)
        {
            return await ((RestDataBoxMessage)_dataBoxMessage).UpdateAsync(dataBoxMessage);
        }

        /// <summary>
        /// Get databox message list for the current user 
        /// </summary>
        /// <returns>Returns databox message list</returns>
        public static async Task<GetListResponse> GetListAsync(IDataBoxMessage _dataBoxMessage)
        {
            return await ((RestDataBoxMessage)_dataBoxMessage).GetListAsync();
        }

        /// <summary>
        /// Get databox message list for the given databox based on databox id
        /// </summary>
        /// <param name="dataBoxId">Databox id</param>
        /// <returns>Returns databox message list</returns>
        public static async Task<GetListByDataBoxIdResponse> GetListByDataBoxIdAsync(IDataBoxMessage _dataBoxMessage, int dataBoxId)
        {
            return await ((RestDataBoxMessage)_dataBoxMessage).GetListByDataBoxIdAsync(dataBoxId);
        }

        /// <summary>
        /// Get databox message list for the given databox based on databox retrieval id
        /// </summary>
        /// <param name="dataBoxRetrievalId">Databox retrieval id</param>
        /// <returns>Returns databox message list</returns>
        public static async Task<GetListByDataBoxRetrievalIdResponse> GetListByDataBoxRetrievalIdAsync(IDataBoxMessage _dataBoxMessage, int dataBoxRetrievalId)
        {
            return await ((RestDataBoxMessage)_dataBoxMessage).GetListByDataBoxRetrievalIdAsync(dataBoxRetrievalId);
        }
    }
}

namespace fenlaNex.Core.Rest
{
    using fenlaNex.Core.Service.V1.DataBoxRetrieval;

    /// <summary>
    /// As with the data box message helpers, there is no this modifier. Callers pass the
    /// IDataBoxRetrieval as the first argument of a static call.
    /// </summary>
    public static class RestDataBoxRetrievalExtensions
    {
        /// <summary>
        /// Create a databox retrieval.
        /// </summary>
        /// <param name="dataBoxRetrieval">Databox retrieval</param>
        /// <returns>Returns databox retrieval id</returns>
        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(IDataBoxRetrieval _dataBoxRetrieval, GetByIdResponse.DataBoxRetrievalInformation dataBoxRetrieval)
        {
            // The first argument must be a RestDataBoxRetrieval, or the awaited task fails with
            // InvalidCastException.
            return await ((RestDataBoxRetrieval)_dataBoxRetrieval).CreateByTemplateAsync(dataBoxRetrieval);
        }

        /// <summary>
        /// Get databox retrieval from id
        /// </summary>
        /// <param name="id">Databox retrieval id</param>
        /// <returns>Returns databox retrieval</returns>
        public static async Task<GetByIdResponse> GetByIdAsync(IDataBoxRetrieval _dataBoxRetrieval, int id)
        {
            return await ((RestDataBoxRetrieval)_dataBoxRetrieval).GetByIdAsync(id);
        }

        /// <summary>
        /// Get databox retrieval list for the given databox
        /// </summary>
        /// <param name="dataBoxId">DataBox id</param>
        /// <returns>Returns databox retrieval list</returns>
        public static async Task<GetListByDataboxIdResponse> GetListByDataboxIdAsync(IDataBoxRetrieval _dataBoxRetrieval, int dataBoxId)
        {
            return await ((RestDataBoxRetrieval)_dataBoxRetrieval).GetListByDataboxIdAsync(dataBoxId);
        }
        
        /// <summary>
        /// Get retrievals for the given message
        /// </summary>
        /// <param name="messageId">Message id</param>
        /// <returns>Returns retrievals</returns>
        public static async Task<GetRetrievalsByMessageIdResponse> GetRetrievalsByMessageIdAsync(IDataBoxRetrieval _dataBoxRetrieval, int messageId)
        {
            return await ((RestDataBoxRetrieval)_dataBoxRetrieval).GetRetrievalsByMessageIdAsync(messageId);
        }
    }
}

namespace fenlaNex.Core.Rest
{
    using fenlaNex.Core.Service.V1.Device;

    /// <summary>
    /// Forwards to RestDevice, with short names resolved through the Service.V1.Device using.
    /// </summary>
    public static class RestDeviceExtensions
    {
        /// <summary>
        /// Get a single device by id
        /// </summary>
        /// <param name="deviceId">Device id</param>
        /// <returns>Returns a single device</returns>
        public static async Task<GetByIdResponse> GetByIdAsync(this IDevice device, int deviceId)
        {
            return await ((RestDevice)device).GetByIdAsync(deviceId);
        }

        /// <summary>
        /// Get a list of devices
        /// </summary>
        /// <returns>Returns a list of devices</returns>
        public static async Task<GetListResponse> GetListAsync(this IDevice device)
        {
            return await ((RestDevice)device).GetListAsync();
        }

        /// <summary>
        /// Get a list of devices by ids
        /// </summary>
        /// <param name="deviceIds">Device ids</param>
        /// <returns>Returns a list of devices</returns>
        public static async Task<GetListByIdResponse> GetListByIdAsync(this IDevice device, int[] deviceIds)
        {
            // The id array is forwarded unchanged. Null, empty or duplicate ids are not checked
            // here.
            return await ((RestDevice)device).GetListByIdAsync(deviceIds);
        }
    }
}

namespace fenlaNex.Core.Rest
{
    using fenlaNex.Core.Service.V1.Doctor;

    /// <summary>
    /// Forwards to RestDoctor, with short names resolved through the Service.V1.Doctor using.
    /// </summary>
    public static class RestDoctorExtensions
    {
        /// <summary>
        /// Create a doctor from a template
        /// </summary>
        /// <param name="doctor">Doctor</param>
        /// <returns>Returns details for the created doctor</returns>
        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this IDoctor _doctor, GetByIdResponse.DoctorInfo doctor)
        {
            // The receiver is _doctor and the payload is doctor. The cast must stay on the
            // receiver.
            return await ((RestDoctor)_doctor).CreateByTemplateAsync(doctor);
        }

        /// <summary>
        /// Get a single doctor by Id
        /// </summary>
        /// <param name="id">Doctor id</param>
        /// <returns>Returns a single doctor</returns>
        public static async Task<GetByIdResponse> GetByIdAsync(this IDoctor doctor, int id)
        {
            return await ((RestDoctor)doctor).GetByIdAsync(id);
        }

        /// <summary>
        /// Both ids are int and go through in the order doctorId, senderId. Swapping them at a call
        /// site still compiles.
        /// </summary>
        public static async Task<GetDoctorStampByDoctorIdAndSenderIdResponse> GetDoctorStampByDoctorIdAndSenderIdAsync(this IDoctor doctor, int doctorId, int senderId)
        {
            return await ((RestDoctor)doctor).GetDoctorStampByDoctorIdAndSenderIdAsync(doctorId, senderId);
        }

        /// <summary>
        /// Get a list of doctors
        /// </summary>
        /// <returns>Returns a list of doctors</returns>
        public static async Task<GetListResponse> GetListAsync(this IDoctor doctor)
        {
            return await ((RestDoctor)doctor).GetListAsync();
        }

        /// <summary>
        /// Get a list of doctors by LANR
        /// </summary>
        /// <param name="lanr">Doctor LANR</param>
        /// <returns>Returns a list of doctors</returns>
        public static async Task<GetListByLanrResponse> GetListByLanrAsync(this IDoctor doctor, string lanr)
        {
            // The LANR is a string and is forwarded without trimming or format checks.
            return await ((RestDoctor)doctor).GetListByLanrAsync(lanr);
        }

        /// <summary>
        /// Get a list of doctors by senderId
        /// </summary>
        /// <param name="senderId">Sender Id</param>
        /// <returns>Returns a list of doctors</returns>
        public static async Task<GetListBySenderIdResponse> GetListBySenderIdAsync(this IDoctor doctor, int senderId)
        {
            return await ((RestDoctor)doctor).GetListBySenderIdAsync(senderId);
        }

        /// <summary>
        /// Get a list of doctors by clientId
        /// </summary>
        /// <param name="clientId">Client Id</param>
        /// <returns>Returns a list of doctors</returns>
        public static async Task<GetListByClientIdResponse> GetListByClientIdAsync(this IDoctor doctor, int clientId)
        {
            return await ((RestDoctor)doctor).GetListByClientIdAsync(clientId);
        }

        /// <summary>
        /// Update a doctor
        /// </summary>
        /// <param name="doctor">Doctor</param>
        /// <returns></returns>
        public static async Task<UpdateResponse> UpdateAsync(this IDoctor _doctor, GetByIdResponse.DoctorInfo doctor)
        {
            // Same receiver and payload naming as CreateByTemplateAsync.
            return await ((RestDoctor)_doctor).UpdateAsync(doctor);
        }
    }
}

namespace fenlaNex.Core.Rest
{
    using fenlaNex.Core.Service.V1.Document;

    /// <summary>
    /// Forwards to RestDocument, with short names resolved through the Service.V1.Document using.
    /// </summary>
    public static class RestDocumentExtensions
    {
        /// <summary>
        /// Retrieve a document by it's id.
        /// Warning: Last validation date is also set with this function! Please only use it for real document access.
        /// </summary>
        /// <param name="id">Document id</param>
        /// <returns>Returns the requested document</returns>
        public static async Task<GetByIdResponse> GetByIdAsync(this IDocument document, int id)
        {
            return await ((RestDocument)document).GetByIdAsync(id);
        }

        /// <summary>
        /// Retrieve a document list by laboratory id. Documents in result list will not contain binary data. If binary data are required, they must be requested by document id individually!
        /// </summary>
        /// <param name="laboratoryId">Laboratory id</param>
        /// <returns>Returns a list of documents</returns>
        public static async Task<GetListByLaboratoryIdResponse> GetListByLaboratoryIdAsync(this IDocument document, int laboratoryId)
        {
            return await ((RestDocument)document).GetListByLaboratoryIdAsync(laboratoryId);
        }
    }
}

namespace fenlaNex.Core.Rest
{
    using fenlaNex.Core.Service.V1.Drug;

    /// <summary>
    /// Forwards to RestDrug. Its single method takes no filter.
    /// </summary>
    public static class RestDrugExtensions
    {
        /// <summary>
        /// Get a list of all drugs
        /// </summary>
        /// <returns>Returns a list of drugs</returns>
        public static async Task<GetListResponse> GetListAsync(this IDrug drug)
        {
            return await ((RestDrug)drug).GetListAsync();
        }
    }
}

namespace fenlaNex.Core.Rest
{
    using fenlaNex.Core.Service.V1.ExclusionNumber;

    /// <summary>
    /// Forwards to RestExclusionNumber, with short names resolved through the
    /// Service.V1.ExclusionNumber using.
    /// </summary>
    public static class RestExclusionNumberExtensions
    {
        /// <summary>
        /// Get a single exclusion number by id
        /// </summary>
        /// <param name="id">Exclusion number id</param>
        /// <returns>Returns the exclusion number</returns>
        public static async Task<GetByIdResponse> GetByIdAsync(this IExclusionNumber exclusionNumber, int id)
        {
            return await ((RestExclusionNumber)exclusionNumber).GetByIdAsync(id);
        }

        /// <summary>
        /// Get a single exclusion number by number
        /// </summary>
        /// <param name="number">Exclusion number</param>
        /// <returns>Returns the exclusion number</returns>
        public static async Task<GetByNumberResponse> GetByNumberAsync(this IExclusionNumber exclusionNumber, string number)
        {
            // The number is a string and is forwarded unchanged, unlike the int id taken by
            // GetByIdAsync.
            return await ((RestExclusionNumber)exclusionNumber).GetByNumberAsync(number);
        }

        /// <summary>
        /// Get a list of exclusion numbers
        /// </summary>
        /// <returns>Returns a list of exclusion numbers</returns>
        public static async Task<GetListResponse> GetListAsync(this IExclusionNumber exclusionNumber)
        {
            return await ((RestExclusionNumber)exclusionNumber).GetListAsync();
        }
    }
}

namespace fenlaNex.Core.Rest
{
    using fenlaNex.Core.Api.V2.Response;

    /// <summary>
    /// Forwards to RestFaq. GetFaqsResponse comes from Api.V2.Response.
    /// </summary>
    public static class RestFaqExtensions
    {
        /// <summary>
        /// Unlike the other helpers, this returns a list of response objects rather than one
        /// response wrapping a list.
        /// </summary>
        public static async Task<IList<GetFaqsResponse>> GetFaqsAsync(this IFaq faq)
        {
            return await ((RestFaq)faq).GetFaqsAsync();
        }
    }
}

namespace fenlaNex.Core.Rest
{
    using fenlaNex.Core.Service.V1.Form;

    /// <summary>
    /// Forwards to RestForm, with short names resolved through the Service.V1.Form using.
    /// </summary>
    public static class RestFormExtensions
    {
        /// <summary>
        /// Create a new form item from a template
        /// </summary>
        /// <param name="formTemplate">New form</param>
        /// <returns>Returns the created form id</returns>
        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this IForm form, GetByIdResponse.FormInfo formTemplate)
        {
            return await ((RestForm)form).CreateByTemplateAsync(formTemplate);
        }

        /// <summary>
        /// Get a single form item by form id
        /// </summary>
        /// <param name="id">Form id</param>
        /// <returns>Returns a form item</returns>
        public static async Task<GetByIdResponse> GetByIdAsync(this IForm form, int id)
        {
            return await ((RestForm)form).GetByIdAsync(id);
        }

        /// <summary>
        /// The list queries below take either a single id or an int array. Arrays are forwarded
        /// unchanged, with null or empty input not checked here.
        /// </summary>
        public static async Task<GetListByLaboratoryIdResponse> GetListByLaboratoryIdAsync(this IForm form, int laboratoryId)
        {
            return await ((RestForm)form).GetListByLaboratoryIdAsync(laboratoryId);
        }

        public static async Task<GetListByMultipleIdsResponse> GetListByMultipleIdsAsync(this IForm form, int[] formIds)
        {
            return await ((RestForm)form).GetListByMultipleIdsAsync(formIds);
        }

        public static async Task<GetListByMultipleOrderIdsResponse> GetListByMultipleOrderIdsAsync(this IForm form, int[] orderIds)
        {
            return await ((RestForm)form).GetListByMultipleOrderIdsAsync(orderIds);
        }

        public static async Task<GetListBySenderIdResponse> GetListBySenderIdAsync(this IForm form, int senderId)
        {
            return await ((RestForm)form).GetListBySenderIdAsync(senderId);
        }

        public static async Task<GetListByMultipleSenderIdsResponse> GetListByMultipleSenderIdsAsync(this IForm form, int[] senderIds)
        {
            return await ((RestForm)form).GetListByMultipleSenderIdsAsync(senderIds);
        }

        public static async Task<GetListByMultipleClientIdsResponse> GetListByMultipleClientIdsAsync(this IForm form, int[] clientIds)
        {
            return await ((RestForm)form).GetListByMultipleClientIdsAsync(clientIds);
        }

        public static async Task<GetListByClientIdResponse> GetListByClientIdAsync(this IForm form, int clientId)
        {
            return await ((RestForm)form).GetListByClientIdAsync(clientId);
        }

        /// <summary>
        /// Updates a form by it's id
        /// </summary>
        /// <param name="form">New form</param>
        /// <returns></returns>
        public static async Task<UpdateByIdResponse> UpdateByIdAsync(this IForm _form, GetByIdResponse.FormInfo form)
        {
            // The receiver is _form and the payload is form. The cast must stay on _form.
            return await ((RestForm)_form).UpdateByIdAsync(form);
        }
    }
}

namespace fenlaNex.Core.Rest
{
    using fenlaNex.Core.Service.V1.FormBlock;

    /// <summary>
    /// Forwards to RestFormBlock, with short names resolved through the Service.V1.FormBlock using.
    /// </summary>
    public static class RestFormBlockExtensions
    {
        /// <summary>
        /// Create a new form block from a template
        /// </summary>
        /// <param name="formBlock">New form block</param>
        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this IFormBlock _formBlock, GetByIdResponse.FormBlockInfo formBlock)
        {
            return await ((RestFormBlock)_formBlock).CreateByTemplateAsync(formBlock);
        }

        /// <summary>
        /// Get a single form block by id
        /// </summary>
        /// <param name="id">Form block id</param>
        /// <returns>Returns a form block</returns>
        public static async Task<GetByIdResponse> GetByIdAsync(this IFormBlock formBlock, int id)
        {
            return await ((RestFormBlock)formBlock).GetByIdAsync(id);
        }

        public static async Task<GetListByFormIdResponse> GetListByFormIdAsync(this IFormBlock formBlock, int formId)
        {
            return await ((RestFormBlock)formBlock).GetListByFormIdAsync(formId);
        }
    
        /// <summary>
        /// The form id array is handed on unchanged.
        /// </summary>
        public static async Task<GetListByMultipleFormIdsResponse> GetListByMultipleFormIdsAsync(this IFormBlock formBlock, int[] formIds)
        {
            return await ((RestFormBlock)formBlock).GetListByMultipleFormIdsAsync(formIds);
        }

        public static async Task<GetListByRequestIdResponse> GetListByRequestIdAsync(this IFormBlock formBlock, int requestId)
        {
            return await ((RestFormBlock)formBlock).GetListByRequestIdAsync(requestId);
        }
    }
}

namespace fenlaNex.Core.Rest
{
    using fenlaNex.Core.Service.V1.FormBlockItem;

    /// <summary>
    /// Forwards to RestFormBlockItem, with short names resolved through the
    /// Service.V1.FormBlockItem using.
    /// </summary>
    public static class RestFormBlockItemExtensions
    {
        /// <summary>
        /// Create a new form block item from a template
        /// </summary>
        /// <param name="formBlockItemTemplate">New form block item</param>
        /// <returns>Returns the created form block item id</returns>
        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this IFormBlockItem formBlockItem, GetByIdResponse.FormBlockItemInfo formBlockItemTemplate)
        {
            return await ((RestFormBlockItem)formBlockItem).CreateByTemplateAsync(formBlockItemTemplate);
        }

        /// <summary>
        /// Get a single form block item by id
        /// </summary>
        /// <param name="id">Form block item id</param>
        /// <returns>Returns a form block item</returns>
        public static async Task<GetByIdResponse> GetByIdAsync(this IFormBlockItem formBlockItem, int id)
        {
            return await ((RestFormBlockItem)formBlockItem).GetByIdAsync(id);
        }

        public static async Task<GetListByFormBlockIdResponse> GetListByFormBlockIdAsync(this IFormBlockItem formBlockItem, int formBlockId)
        {
            return await ((RestFormBlockItem)formBlockItem).GetListByFormBlockIdAsync(formBlockId);
        }
        /// <summary>
        /// The form block id array is handed on unchanged. Null or empty input is not checked here.
        /// </summary>
        public static async Task<GetListByMultipleFormBlockIdsResponse> GetListByMultipleFormBlockIdsAsync(this IFormBlockItem formBlockItem, int[] formBlockIds)
        {
            return await ((RestFormBlockItem)formBlockItem).GetListByMultipleFormBlockIdsAsync(formBlockIds);
        }
    }
}
