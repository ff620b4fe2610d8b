/*
 * Declares the WCF REST contract for equipment: groups, the equipment master, GRN/ERN allocation,
 * insurance policies, meters and tracking. Each POST operation takes its whole request as one JSON
 * string body. With Bare body style and a single string parameter, WCF deserialises the body as a
 * JSON string and passes the raw text to the method, so the contract says nothing about its inner
 * structure. Each GET operation binds its arguments by name from the query string of its
 * UriTemplate. Every operation answers in JSON, and most writes answer with BaseResponse.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using PlantAndMachineryServicesResponse;

/// <summary>
/// This interface contains all methods of the Equipment web services.
/// </summary>
namespace PlantAndMachineryServices
{
    /// <summary>
    /// Client routes come from each UriTemplate, not from the method name. Renaming a method such
    /// as SaveEqiupmentGroup keeps its URL, but changing the template string breaks every caller of
    /// that route.
    /// </summary>
    [ServiceContract]
    public interface IEquipmentServices
    {
        // Equipment groups
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveEqiupmentGroup", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse SaveEqiupmentGroup(string objData);

        /// <summary>
        /// The posted body must be a JSON string literal, that is, a quoted and escaped text such
        /// as "{\"GUID\":1}". A bare JSON object instead fails deserialisation before the method
        /// runs.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetAllEquipmentGroup", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        EquipmentDetailsResponse GetAllEquipmentGroup(string objData);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetAllEquipmentDeails_Bygroup", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        EquipmentAssetDetailsResponse GetAllEquipmentDeails_Bygroup(string objData);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteEquipmentGroup", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse DeleteEquipmentGroup(string objData);

        // Equipment master
        [OperationContract]
        [WebGet(UriTemplate = "GetComapnyList?GUID={GUID}", ResponseFormat = WebMessageFormat.Json)]
        ComapnyListResponse GetComapnyList(int GUID);

        /// <summary>
        /// Company_No comes from the query string. A value that is not an integer fails conversion
        /// and the request is rejected before the method runs, while an omitted parameter binds as
        /// 0.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetAsset_List?Company_No={Company_No}", ResponseFormat = WebMessageFormat.Json)]
        Asset_ListResponse GetAsset_List(int Company_No);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteEquipmentMaster", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse DeleteEquipmentMaster(string objData);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveEquipment_Master", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse SaveEquipment_Master(string objData);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveManufacturer", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse SaveManufacturer(string objData);

        /// <summary>
        /// The same UriTemplate, GetEquipmentDetails, is declared on IOperationServices with a
        /// different response type. The two routes stay apart only while the contracts are hosted
        /// at different endpoint addresses.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetEquipmentDetails", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        Equipment_DetailsSummaryResponse GetEquipmentDetails(string objData);

        // GRN/ERN allocation
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetGrnAllocationData", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        GrnAllocationDataResponse GetGrnAllocationData(string objData);

        /// <summary>
        /// Unlike the other writes in this contract, this one answers with its own
        /// SaveErnAllocationResponse instead of BaseResponse, so a client must read that shape.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveErnAllocation", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        SaveErnAllocationResponse SaveErnAllocation(string objData);

        // Insurance policies
        [OperationContract]
        [WebGet(UriTemplate = "GetPolicyMasterData?GUID={GUID}", ResponseFormat = WebMessageFormat.Json)]
        PolicymasterDataResponse GetPolicyMasterData(int GUID);

        /// <summary>
        /// Paging arrives in the query string, for example
        /// ?EqupId=12&amp;PageIndex=1&amp;PageSize=20. The name must be EqupId as spelled in the
        /// template. A client that sends Equip_Id instead leaves EqupId bound as 0.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetEquipmentPolicyDetails?EqupId={EqupId}&PageIndex={PageIndex}&PageSize={PageSize}", ResponseFormat = WebMessageFormat.Json)]
        PolicyDetailsDataResponse GetEquipmentPolicyDetails(int EqupId, int PageIndex, int PageSize);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SavePolicyDetails", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse SavePolicyDetails(string objData);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeletePolicyDetails", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse DeletePolicyDetails(string objData);

        // Meters
        [OperationContract]
        [WebGet(UriTemplate = "GetMeterMasterData?GUID={GUID}", ResponseFormat = WebMessageFormat.Json)]
        MetermasterDataResponse GetMeterMasterData(int GUID);

        /// <summary>
        /// This has the same query shape as the policy list, with EqupId, PageIndex and PageSize,
        /// but it returns MeterDetailsDataResponse.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetEquipmentMeterDetails?EqupId={EqupId}&PageIndex={PageIndex}&PageSize={PageSize}", ResponseFormat = WebMessageFormat.Json)]
        MeterDetailsDataResponse GetEquipmentMeterDetails(int EqupId, int PageIndex, int PageSize);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveMeterDetails", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse SaveMeterDetails(string objData);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteMeterDetails", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse DeleteMeterDetails(string objData);

        // Tracking
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetEquipTrackingData", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        EquipmentTrackingDataResponse GetEquipTrackingData(string objData);

        /// <summary>
        /// The single query argument is Equip_Id, written with that spelling, and it must be an
        /// integer.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Get_EquipmentDet_ForERN_FromQRCode?Equip_Id={Equip_Id}", ResponseFormat = WebMessageFormat.Json)]
        ERNDataListResponse Get_EquipmentDet_ForERN_FromQRCode(int Equip_Id);
    }
}
