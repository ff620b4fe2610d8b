/*
 * Master-browse replies. Each pairs a Result list with a TotalRecordCount that is assigned
 * independently of the list. With this pair a caller can get the total without counting the rows
 * in Result.
 */
using System.Collections.Generic;
using HighriseEntityFramework.Master;

namespace PlantAndMachineryServicesResponse
{
    public class ManufactureListResponse : BaseResponse
    {
        public List<ManufactureList> Result { get; set; }
        /// <summary>
        /// Defaults to 0 when left unassigned, even if Result has rows.
        /// </summary>
        public int TotalRecordCount { get; set; }
    }

    public class EquipmentCategoryListResponse : BaseResponse
    {
        public List<EquipmentCategoryList> Result { get; set; }
        public int TotalRecordCount { get; set; }
    }

    public class EquipmentStatutoryListResponse : BaseResponse
    {
        public List<EquipmentStatutoryList> Result { get; set; }
        public int TotalRecordCount { get; set; }
    }

    public class EquipmentStoreListResponse : BaseResponse
    {
        public List<EquipmentStoreList> Result { get; set; }
        public int TotalRecordCount { get; set; }
    }

    public class StoreTypeListResponse : BaseResponse
    {
        public List<StoreTypeList> Result { get; set; }
        public int TotalRecordCount { get; set; }
    }
}
