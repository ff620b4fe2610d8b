/*
 * Declares the work-order REST contract: eight operations, each a JSON POST at a fixed UriTemplate
 * path. Every operation takes the request body as one string parameter named objData. The Bare
 * body style means that body is bound directly to objData, with no wrapper object around it. The
 * shared BaseResponse or a subclass of it carries the reply back, serialized as JSON.
 */
using System;
using System.ServiceModel;
using PlantAndMachineryServicesResponse;
using System.ServiceModel.Web;

/// <summary>
/// This interface contains all methods of Work Order web services.
/// </summary>
namespace PlantAndMachineryServices
{
    /// <summary>
    /// Only members marked OperationContract are exposed. The UriTemplate of each one is the path
    /// segment appended to the address the host opens.
    /// </summary>
    [ServiceContract]
    public interface IWorkOrderServices
    {
        /// <summary>
        /// Returns a list together with TotalRecordCount. The count is a separate value and is not
        /// derived from the list length.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetEquipmentRequestData", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        EquipmentRequestResponse GetEquipmentRequestData(string objData);

        /// <summary>
        /// Shares its response type with GetEquipmentServiceRequestDataForWO, so clients of both
        /// operations receive the same JSON shape.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetEquipmentServiceRequestData", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        EquipmentServiceRequestResponse GetEquipmentServiceRequestData(string objData);

        /// <summary>
        /// Save, approve/cancel and allocate reply with the plain BaseResponse, so any outcome
        /// beyond IsSuccess and ClientMessage must travel in the Data string.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveWo", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse SaveWo(string objData);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetWOBrowseData", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        WOBrowseResponse GetWOBrowseData(string objData);

        /// <summary>
        /// Unlike the browse operation, this returns a single WorkOrderHeader in Result rather than
        /// a list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetWODetailsData", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        WODetailsResponse GetWODetailsData(string objData);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetEquipmentServiceRequestDataForWO", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        EquipmentServiceRequestResponse GetEquipmentServiceRequestDataForWO(string objData);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ApproveCancelWO", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse ApproveCancelWO(string objData);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AllocateWO", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse AllocateWO(string objData);
    }
}
