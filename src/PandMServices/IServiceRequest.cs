/*
 * Declares the WCF REST contract for service requests and service request masters. It covers
 * lookup lists, and browse, save, approve and delete of requests. Masters get their own browse,
 * save and delete, plus a details read. Lookup and detail reads are GETs with query arguments.
 * Browse, save, approve and delete are POSTs taking one JSON string body, and every write answers
 * with BaseResponse.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using PlantAndMachineryServicesResponse;

/// <summary>
/// This interface contains all methods of Service Request web services.
/// </summary>
namespace PlantAndMachineryServices
{
    [ServiceContract]
    public interface IServiceRequest
    {
        /// <summary>
        /// GetMaintananceTypeList here and GetMaintenanceTypeList in IMasterLibraryServices differ
        /// in spelling and response type, so each must be called as written.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetMaintananceTypeList", ResponseFormat = WebMessageFormat.Json)]
        Maintenance_TypeListResponse GetMaintananceTypeList();

        [OperationContract]
        [WebGet(UriTemplate = "GetFrequencyList", ResponseFormat = WebMessageFormat.Json)]
        FrequencyListResponse GetFrequencyList();

        [OperationContract]
        [WebGet(UriTemplate = "ServiceRequestUsersList", ResponseFormat = WebMessageFormat.Json)]
        ServiceRequestUsersListResponse ServiceRequestUsersList();

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetServiceRequestBrowseData", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        ServiceRequestBrowseResponse GetServiceRequestBrowseData(string objData);

        /// <summary>
        /// This and GetWONoList in IMasterLibraryServices both take a contractor id, but they
        /// differ in arguments and response type. IsApprove is a plain int, so any integer is
        /// accepted and an omitted one binds as 0.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetWOList?ContractorId={ContractorId}&IsApprove={IsApprove}", ResponseFormat = WebMessageFormat.Json)]
        WOListResponse GetWOList(int ContractorId, int IsApprove);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteServiceRequest", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse DeleteServiceRequest(string objData);

        [OperationContract]
        [WebGet(UriTemplate = "GetServiceRequestMasterList?GUID={GUID}&Equip_Id={Equip_Id}", ResponseFormat = WebMessageFormat.Json)]
        ServiceReqMasterListResponse GetServiceRequestMasterList(int GUID, int Equip_Id);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveServiceRequest", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse SaveServiceRequest(string objData);

        /// <summary>
        /// Approval has a route of its own, separate from SaveServiceRequest. webHttp keeps no
        /// session, so the body must identify the request to approve.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ApproveServiceRequest", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse ApproveServiceRequest(string objData);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetServiceRequestMasterBrowseData", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        ServiceRequestBrowseMasterResponse GetServiceRequestMasterBrowseData(string objData);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveServiceRequestMaster", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse SaveServiceRequestMaster(string objData);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteServiceRequestMaster", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse DeleteServiceRequestMaster(string objData);

        /// <summary>
        /// The query carries SRMId and GUID, for example ?SRMId=7&amp;GUID=1. The answer is a
        /// ServiceReqMasterDetailsResponse, not the list shape returned by
        /// GetServiceRequestMasterList.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetSRMDetails?SRMId={SRMId}&GUID={GUID}", ResponseFormat = WebMessageFormat.Json)]
        ServiceReqMasterDetailsResponse GetSRMDetails(int SRMId, int GUID);
    }
}
