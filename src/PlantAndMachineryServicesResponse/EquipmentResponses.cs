/*
 * Equipment reply classes. Each one adds a named list to BaseResponse. Because the JSON serializer
 * uses public property names as keys, every list name, including oddly spelled ones, is part of
 * the wire format. Only the policy-details, meter-details and tracking replies also carry a total
 * count.
 */
using System.Collections.Generic;
using HighriseEntityFramework;

namespace PlantAndMachineryServicesResponse
{
    public class EquipmentDetailsResponse : BaseResponse
    {
        public List<Equipment_Group> lstEquipment_Group { get; set; }
    }

    public class EquipmentAssetDetailsResponse : BaseResponse
    {
        public List<Equipment_AssetDetils> lstEquipment_AssetDetils { get; set; }
    }

    public class ComapnyListResponse : BaseResponse
    {
        public List<ComapnyList> lstComapnyList { get; set; }
    }

    public class Asset_ListResponse : BaseResponse
    {
        public List<Asset_List> lstAsset_List { get; set; }
    }

    public class Equipment_DetailsSummaryResponse : BaseResponse
    {
        public List<Equipment_DetailsSummary> lstEquipment_DetailsSummary { get; set; }
    }

    public class GrnAllocationDataResponse : BaseResponse
    {
        public List<GrnAllocationData> lstGrnAllocationData { get; set; }
    }

    public class SaveErnAllocationResponse : BaseResponse
    {
        /// <summary>
        /// Same element type as ERNDataListResponse, but a different property name, so the two
        /// serialize under different JSON keys.
        /// </summary>
        public List<ERNData> lstErnData { get; set; }
    }

    public class ERNDataListResponse : BaseResponse
    {
        public List<ERNData> lstErnDataList { get; set; }
    }

    public class PolicymasterDataResponse : BaseResponse
    {
        public List<PolicymasterData> lstPolicymasterData { get; set; }
    }

    public class PolicyDetailsDataResponse : BaseResponse
    {
        public List<PolicyDetails> lstPolicyDetailsData { get; set; }
        /// <summary>
        /// Held apart from the list; nothing here ties it to lstPolicyDetailsData.Count, so
        /// whatever fills the response must set it.
        /// </summary>
        public int TotalRecordCount { get; set; }
    }

    public class MetermasterDataResponse : BaseResponse
    {
        /// <summary>
        /// The key is serialized exactly as lsMeterMasterData; renaming it changes what clients
        /// read.
        /// </summary>
        public List<MetermasterData> lsMeterMasterData { get; set; }
    }

    public class MeterDetailsDataResponse : BaseResponse
    {
        public List<MeterAllocation> lstMeterAllocationData { get; set; }
        public int TotalRecordCount { get; set; }
    }

    public class EquipmentTrackingDataResponse : BaseResponse
    {
        public List<EquipmentTrackingData> lstEquipmentTrackingData { get; set; }
        public int TotalRecordCount { get; set; }
    }
}
