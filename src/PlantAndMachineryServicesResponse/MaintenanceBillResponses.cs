/*
 * Maintenance-bill reply classes. Each one exposes its rows as Result. The summary and browse
 * replies add a TotalRecordCount that is set separately from the list.
 */
using System.Collections.Generic;
using HighriseEntityFramework.Bill;

namespace PlantAndMachineryServicesResponse
{
    public class MaintenanceBillResponse : BaseResponse
    {
        public List<MaintenanceBillData> Result { get; set; }
        /// <summary>
        /// Not computed from Result; it defaults to 0 unless assigned.
        /// </summary>
        public int TotalRecordCount { get; set; }
    }

    public class MaintenanceBillDetailsResponse : BaseResponse
    {
        public List<MaintenanceBillDetailsData> Result { get; set; }
    }

    public class MaintenanceBillBrowseResponse : BaseResponse
    {
        public List<MaintenanceBillBrowseData> Result { get; set; }
        public int TotalRecordCount { get; set; }
    }

    public class MaintenanceBillDetailsServiceRequestResponse : BaseResponse
    {
        public List<MaintenanceBillServiceRequestData> Result { get; set; }
    }

    public class MaintenanceBillItemResponse : BaseResponse
    {
        public List<MBItem> Result { get; set; }
    }
}
