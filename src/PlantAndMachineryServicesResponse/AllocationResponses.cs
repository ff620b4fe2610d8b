/*
 * Allocation reply types, each adding its own list to BaseResponse. Only the browse reply also
 * carries a total count.
 */
using System.Collections.Generic;
using HighriseEntityFramework.Allocation;

namespace PlantAndMachineryServicesResponse
{
    public class EquipmentAllocationBrowseResponse : BaseResponse
    {
        public List<EquipmentAllocationBrowseData> lstEquipmentAllocationBrowseData { get; set; }
        /// <summary>
        /// Set independently of lstEquipmentAllocationBrowseData, so it may differ from that list's
        /// length.
        /// </summary>
        public int TotalRecordCount { get; set; }
    }

    public class WODetails_ForERNResponse : BaseResponse
    {
        public List<WODetails_ForERN> lstWoERNDetails { get; set; }
    }

    public class AllocationDetails_ForERNResponse : BaseResponse
    {
        public List<AllocationDetails_ForERN> lstAllocationERNDetails { get; set; }
    }
}
