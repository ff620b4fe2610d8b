/*
 * Operational replies for material stock and issue, logbook, location, meter and task data. Each
 * one exposes its rows as Result. Only the material-issue browse and logbook-details replies add a
 * TotalRecordCount.
 */
using System.Collections.Generic;
using HighriseEntityFramework;

namespace PlantAndMachineryServicesResponse
{
    public class MaterialStockdetailsResponse : BaseResponse
    {
        public List<MaterialStockdetails> Result { get; set; }
    }

    public class MaterialCategoryFromMaterialResponse : BaseResponse
    {
        public List<MaterialCategoryFromMaterial> Result { get; set; }
    }

    public class EquipmentMaterialIssueBrowseResponse : BaseResponse
    {
        public List<EquipmentMaterialIssue> Result { get; set; }
        public int TotalRecordCount { get; set; }
    }

    public class LogbookEquipmentListResponse : BaseResponse
    {
        /// <summary>
        /// Shares the LogbookEquipment element type with LogBookEquipmentDetailsResponse, so the
        /// list reply and the details reply serialize identically.
        /// </summary>
        public List<LogbookEquipment> Result { get; set; }
    }

    public class LogBookEquipmentDetailsResponse : BaseResponse
    {
        public List<LogbookEquipment> Result { get; set; }
    }

    public class LogBookDetailsResponse : BaseResponse
    {
        public List<LogBookList> Result { get; set; }
        /// <summary>
        /// Independent of Result.Count and 0 unless assigned.
        /// </summary>
        public int TotalRecordCount { get; set; }
    }

    public class LogBookMeterReadingResponse : BaseResponse
    {
        public List<LogBookMeterReading> Result { get; set; }
    }

    public class LogBookWorkDoneResponse : BaseResponse
    {
        public List<LogBookWorkDone> Result { get; set; }
    }

    public class Equipment_LocationResponse : BaseResponse
    {
        public List<Equipment_Location> Result { get; set; }
    }

    public class MeterDetailsListResponse : BaseResponse
    {
        /// <summary>
        /// Same shape as MeterDetailsResponse; both wrap AllocatedMeterDetails rows.
        /// </summary>
        public List<AllocatedMeterDetails> Result { get; set; }
    }

    public class MeterDetailsResponse : BaseResponse
    {
        public List<AllocatedMeterDetails> Result { get; set; }
    }

    public class TaskDetailsResponse : BaseResponse
    {
        public List<TaskDetails> Result { get; set; }
    }
}
