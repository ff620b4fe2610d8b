/*
 * Declares the WCF REST contract for running equipment: issuing material from stores, and the
 * logbook with its meter readings, work done and tasks. POST operations take one JSON string body,
 * named strdata or strIssueMaterial. GET operations bind integer and string arguments from the
 * query string. The logbook has separate read and save operations for the entry itself, its meter
 * readings and its work done, and each save answers with BaseResponse.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using PlantAndMachineryServicesResponse;

/// <summary>
/// This interface contains all methods of the material issue and logbook web services.
/// </summary>
namespace PlantAndMachineryServices
{
    [ServiceContract]
    public interface IOperationServices
    {
        /// <summary>
        /// GetMaterialDetails and GetMaterialCateDetails both take MaterialNo. The first pairs it
        /// with StoreNo and the second with LibNo, and they return different response types.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetMaterialDetails?StoreNo={StoreNo}&MaterialNo={MaterialNo}", ResponseFormat = WebMessageFormat.Json)]
        MaterialStockdetailsResponse GetMaterialDetails(int StoreNo, int MaterialNo);

        [OperationContract]
        [WebGet(UriTemplate = "GetMaterialCateDetails?LibNo={LibNo}&MaterialNo={MaterialNo}", ResponseFormat = WebMessageFormat.Json)]
        MaterialCategoryFromMaterialResponse GetMaterialCateDetails(int LibNo, int MaterialNo);

        /// <summary>
        /// With a Bare body the parameter name is not part of the wire format. So naming it
        /// strIssueMaterial changes nothing for the client, which still posts one JSON string.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertUpdateIssueMaterial", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse InsertUpdateIssueMaterial(string strIssueMaterial);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetMaterialIssueBrowse", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        EquipmentMaterialIssueBrowseResponse GetMaterialIssueBrowse(string strdata);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteIssueMaterial", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse DeleteIssueMaterial(string strdata);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetLogbookEquipmentList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LogbookEquipmentListResponse GetLogbookEquipmentList(string strdata);

        /// <summary>
        /// The same UriTemplate, GetEquipmentDetails, appears on IEquipmentServices with
        /// Equipment_DetailsSummaryResponse. The two routes only stay apart while the contracts are
        /// hosted at different endpoint addresses.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetEquipmentDetails", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LogBookEquipmentDetailsResponse GetEquipmentDetails(string strdata);

        /// <summary>
        /// GetLogBookDetails, GetLogBookBrowseDetails and GetLogBookExportData all return
        /// LogBookDetailsResponse, so one parser serves all three. They differ only in route and in
        /// the body sent.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetLogBookDetails", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LogBookDetailsResponse GetLogBookDetails(string strdata);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertUpdateLogbook", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse InsertUpdateLogbook(string strdata);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteLogbook", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse DeleteLogbook(string strdata);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetLogbookEquipmentMeterDetails", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LogBookMeterReadingResponse GetLogbookEquipmentMeterDetails(string strdata);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetLogbookEquipmentTaskDetails", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LogBookWorkDoneResponse GetLogbookEquipmentTaskDetails(string strdata);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertUpdateLogbookMeterReading", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse InsertUpdateLogbookMeterReading(string strdata);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertUpdateLogbookWorkDone", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse InsertUpdateLogbookWorkDone(string strdata);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetLogBookBrowseDetails", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LogBookDetailsResponse GetLogBookBrowseDetails(string strdata);

        /// <summary>
        /// Equip_Id comes from the query string as an integer. An omitted value binds as 0, and a
        /// value that is not numeric rejects the request.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetCurrentProjectByEquipmentId?Equip_Id={Equip_Id}", ResponseFormat = WebMessageFormat.Json)]
        Equipment_LocationResponse GetCurrentProjectByEquipmentId(int Equip_Id);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetLogBookExportData", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LogBookDetailsResponse GetLogBookExportData(string strdata);

        [OperationContract]
        [WebGet(UriTemplate = "GetEquipAllocatedMeterList?Project_No={Project_No}&Equip_Id={Equip_Id}&GUID={GUID}", ResponseFormat = WebMessageFormat.Json)]
        MeterDetailsListResponse GetEquipAllocatedMeterList(int Project_No, int Equip_Id, int GUID);

        /// <summary>
        /// GetMeterDetails is keyed by Meter_Allocation_Id, not by an equipment id. Its response
        /// type also differs from the MeterDetailsListResponse of GetEquipAllocatedMeterList.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetMeterDetails?Meter_Allocation_Id={Meter_Allocation_Id}&GUID={GUID}", ResponseFormat = WebMessageFormat.Json)]
        MeterDetailsResponse GetMeterDetails(int Meter_Allocation_Id, int GUID);

        /// <summary>
        /// This takes seven query arguments, for example
        /// ?Project_No=4&amp;Equip_Id=12&amp;GUID=1&amp;Task_Status=0&amp;Task_Name=pump&amp;PageIndex=1&amp;PageSize=20.
        /// Task_Name is the only string and must be URL-encoded if it holds spaces or &amp;.
        /// Omitted integers bind as 0.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetLogBookTaskList?Project_No={Project_No}&Equip_Id={Equip_Id}&GUID={GUID}&Task_Status={Task_Status}&Task_Name={Task_Name}&PageIndex={PageIndex}&PageSize={PageSize}", ResponseFormat = WebMessageFormat.Json)]
        TaskDetailsResponse GetLogBookTaskList(int Project_No, int Equip_Id, int GUID, int Task_Status, string Task_Name, int PageIndex, int PageSize);

        /// <summary>
        /// This returns the same TaskDetailsResponse as GetLogBookTaskList, so a single task comes
        /// back in the same shape as the list.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetTaskDetails?Equip_Id={Equip_Id}&Task_Id={Task_Id}", ResponseFormat = WebMessageFormat.Json)]
        TaskDetailsResponse GetTaskDetails(int Equip_Id, int Task_Id);
    }
}
