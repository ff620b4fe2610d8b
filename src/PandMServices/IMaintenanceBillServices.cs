/*
 * Declares the WCF REST contract for maintenance bills, with the operations numbered in the order
 * a client uses them. A client gathers the billable equipment and their work order lines, saves
 * the bill, then browses bills, opens their service requests and item lines, and approves or
 * deletes. Every operation is a POST that takes one JSON string body. The reads answer with their
 * own response types and the three writes answer with BaseResponse.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using PlantAndMachineryServicesResponse;

/// <summary>
/// This interface contains all methods of Maintenance Bill web services.
/// </summary>
namespace PlantAndMachineryServices
{
    /// <summary>
    /// The numbering gives a call order, but nothing in the contract enforces it. webHttp keeps no
    /// session between calls, so each body must itself carry whatever identifies the equipment,
    /// work order or bill. A bill saved through SaveMaintenanceBill is found again only through the
    /// browse operations.
    /// </summary>
    [ServiceContract]
    public interface IMaintenanceBillServices
    {
        // 1. Making a bill: equipment with approved work orders still to bill
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetMaintenanceBillData", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        MaintenanceBillResponse GetMaintenanceBillData(string objData);

        // 2. Making a bill: their work order lines
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetMaintenanceBillDetailsData", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        MaintenanceBillDetailsResponse GetMaintenanceBillDetailsData(string objData);

        // 3. Save Maintenance Bill
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveMaintenanceBill", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse SaveMaintenanceBill(string objData);

        // 4. Bill browse
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetMaintenanceBillDataForBrowse", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        MaintenanceBillBrowseResponse GetMaintenanceBillDataForBrowse(string objData);

        // 5. Bill browse: service requests of a bill
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetMaintenanceBillDetailsDataForBrowse", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        MaintenanceBillDetailsServiceRequestResponse GetMaintenanceBillDetailsDataForBrowse(string objData);

        // 6. Bill browse: item lines of a bill
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetMaintenanceBillItemData", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        MaintenanceBillItemResponse GetMaintenanceBillItemData(string objData);

        // 7. Approve Bill
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ApproveBill", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse ApproveBill(string objData);

        // 8. Delete Bill
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteBill", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse DeleteBill(string objData);
    }
}
