/*
 * Work-order reply classes used by the work-order contract. Equipment-request and browse replies
 * carry lists with a total count, and details returns one header.
 */
using System.Collections.Generic;
using HighriseEntityFramework.WorkOrder;

namespace PlantAndMachineryServicesResponse
{
    public class EquipmentRequestResponse : BaseResponse
    {
        public List<EquipmentRequestData> Result { get; set; }
        public int TotalRecordCount { get; set; }
    }

    public class EquipmentServiceRequestResponse : BaseResponse
    {
        public List<EquipmentServiceRequestData> Result { get; set; }
    }

    public class WOBrowseResponse : BaseResponse
    {
        public List<WOBrowseData> Result { get; set; }
        public int TotalRecordCount { get; set; }
    }

    public class WODetailsResponse : BaseResponse
    {
        /// <summary>
        /// A single WorkOrderHeader, not a list; it is null unless assigned.
        /// </summary>
        public WorkOrderHeader Result { get; set; }
    }
}
