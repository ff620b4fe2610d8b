/*
 * Master-library lookup replies. Element types resolve from either of the two imported entity
 * namespaces. Most classes name their list Result, but the category, owner and manufacturer
 * replies use lst-prefixed names, so their JSON keys differ. None of these carries a record count.
 */
using System.Collections.Generic;
using HighriseEntityFramework;
using HighriseEntityFramework.Master;

namespace PlantAndMachineryServicesResponse
{
    public class ContractorListResponse : BaseResponse
    {
        public List<ContractorList> Result { get; set; }
    }

    public class StateListResponse : BaseResponse
    {
        public List<StateList> Result { get; set; }
    }

    public class ProjectListResponse : BaseResponse
    {
        public List<ProjectList> Result { get; set; }
    }

    /// <summary>
    /// Uses Equipment_Category, not the EquipmentCategoryList type used by
    /// EquipmentCategoryListResponse, so the two replies carry different element types.
    /// </summary>
    public class Equipment_CategoryResponse : BaseResponse
    {
        public List<Equipment_Category> lstEquipment_Category { get; set; }
    }

    public class Owner_ListResponse : BaseResponse
    {
        public List<Owner_List> lstOwner_List { get; set; }
    }

    public class Manufacturer_ListResponse : BaseResponse
    {
        /// <summary>
        /// Holds the same ManufactureList elements as ManufactureListResponse, but under a
        /// different key and without TotalRecordCount.
        /// </summary>
        public List<ManufactureList> lstManufacturer_List { get; set; }
    }

    public class StoreListResponse : BaseResponse
    {
        public List<StoreList> Result { get; set; }
    }

    public class MaterialCategoryListResponse : BaseResponse
    {
        public List<MaterialCategoryList> Result { get; set; }
    }

    public class MaterialListResponse : BaseResponse
    {
        public List<MaterialList> Result { get; set; }
    }

    public class EquipmentListResponse : BaseResponse
    {
        public List<EquipmentList> Result { get; set; }
    }

    public class EquipmentLibraryListResponse : BaseResponse
    {
        public List<EquipmentLibraryList> Result { get; set; }
    }

    public class MaintenanceTypeListResponse : BaseResponse
    {
        public List<MaintenanceTypeList> Result { get; set; }
    }

    public class VehicleListResponse : BaseResponse
    {
        public List<VehicleList> Result { get; set; }
    }

    public class WONoListResponse : BaseResponse
    {
        public List<WONoList> Result { get; set; }
    }

    public class UserListResponse : BaseResponse
    {
        public List<UserList> Result { get; set; }
    }

    public class ERNTypeListResponse : BaseResponse
    {
        public List<ERNTypeList> Result { get; set; }
    }

    public class TaxSchemeListResponse : BaseResponse
    {
        public List<TaxSchemeList> Result { get; set; }
    }

    public class HSNSACListResponse : BaseResponse
    {
        public List<HSNSACList> Result { get; set; }
    }

    /// <summary>
    /// Holds computed tax rows in the same list form as the other lookups, even though it is not a
    /// plain picklist.
    /// </summary>
    public class TaxCalculationResponse : BaseResponse
    {
        public List<TaxCalculation> Result { get; set; }
    }

    public class ServiceRequestTypeListResponse : BaseResponse
    {
        public List<ServiceRequestTypeList> Result { get; set; }
    }

    public class ChallanNoListResponse : BaseResponse
    {
        public List<ChallanNoList> Result { get; set; }
    }

    public class MBNoListResponse : BaseResponse
    {
        public List<MBNoList> Result { get; set; }
    }
}
