using System;
using System.ServiceModel;
using PlantAndMachineryServicesResponse;
using System.ServiceModel.Web;
using HighriseEntityFramework.Allocation;

/// <summary>
/// This interface contains all methods of Equipment Allocation web services.
/// </summary>
namespace PlantAndMachineryServices
{
    [ServiceContract]
    public interface IAllocationService
    {
        // 1. Equipment Allocation Browse
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetEquipAllocationBrowseData", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        EquipmentAllocationBrowseResponse GetEquipAllocationBrowseData(string objData);

        // 2. Save Equipment Allocation
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveEquipmentAllocation", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse SaveEquipmentAllocation(string objData);

        // 3.  For ERN- Get WO Allocated by Store details
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetWODetails_ForERNData", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        WODetails_ForERNResponse GetWODetails_ForERNData(string objData);

        // 4.  For ERN- Get WO Allocated by Departments details
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetAllocateStoreDetails_ForERNData", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        AllocationDetails_ForERNResponse GetAllocateStoreDetails_ForERNData(string objData);
    }
}
