/*
 * Id and name pairs for lookups across the system, plus two paged search filters for contractors
 * and equipment and the rows they pair with, which carry TOTAL_ROWS. Most classes have two fields.
 * A few add a link field, such as Project_No on StoreList or Material_Category_Id on MaterialList,
 * that relates a row to another list here.
 */
namespace HighriseEntityFramework
{
    public class ContractorListSearch
    {
        public string SearchText { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }

    /// <summary>
    /// EquipmentListSearch has the same three fields as ContractorListSearch, but as separate types
    /// one cannot be passed for the other.
    /// </summary>
    public class EquipmentListSearch
    {
        public string SearchText { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }

    public class ContractorList
    {
        public int Contractor_Id { get; set; }
        public string Contractor_Name { get; set; }
        public string Contractor_Code { get; set; }
        public int TOTAL_ROWS { get; set; }
    }

    public class EquipmentList
    {
        public int Equip_Id { get; set; }
        public string Equip_Code { get; set; }
        public string Equip_Name { get; set; }
        public int TOTAL_ROWS { get; set; }
    }

    /// <summary>
    /// StateList carries State_Code besides the name, which EquipmentStoreList's State_Id can be
    /// matched against by id.
    /// </summary>
    public class StateList
    {
        public int State_Id { get; set; }
        public string State_Name { get; set; }
        public string State_Code { get; set; }
    }

    public class ProjectList
    {
        public int Project_No { get; set; }
        public string Project_Name { get; set; }
    }

    public class Equipment_Category
    {
        public int Equip_Category_Id { get; set; }
        public string Equip_Category_Name { get; set; }
    }

    public class Owner_List
    {
        public int Owner_Id { get; set; }
        public string Owner_Name { get; set; }
    }

    /// <summary>
    /// StoreList matches EquipmentStoreList in the Master namespace except that it lacks
    /// Project_Name, State_Id and TOTAL_ROWS.
    /// </summary>
    public class StoreList
    {
        public int Store_Id { get; set; }
        public string Store_Name { get; set; }
        public int Store_Type_Id { get; set; }
        public string Store_Type_Name { get; set; }
        public int Project_No { get; set; }
    }

    public class MaterialCategoryList
    {
        public int Material_Category_Id { get; set; }
        public string Material_Category_Name { get; set; }
    }

    /// <summary>
    /// Material_Category_Id links each material to a MaterialCategoryList row by id.
    /// </summary>
    public class MaterialList
    {
        public int Material_No { get; set; }
        public string Material_Name { get; set; }
        public int Material_Category_Id { get; set; }
    }

    public class EquipmentLibraryList
    {
        public int Equip_Lib_Id { get; set; }
        public string Equip_Lib_Name { get; set; }
    }

    /// <summary>
    /// MaintenanceTypeList has the same fields as Maintenance_TypeList in the ServiceRequest
    /// namespace. The two types are not interchangeable without copying.
    /// </summary>
    public class MaintenanceTypeList
    {
        public int Maintenance_Type_Id { get; set; }
        public string Maintenance_Type_Name { get; set; }
    }

    public class VehicleList
    {
        public int Vehicle_Id { get; set; }
        public string Vehicle_No { get; set; }
    }

    /// <summary>
    /// WO_No is a string here, while WO_Id is the int key.
    /// </summary>
    public class WONoList
    {
        public int WO_Id { get; set; }
        public string WO_No { get; set; }
    }

    /// <summary>
    /// UserList and ServiceRequestUsersList share the same two fields.
    /// </summary>
    public class UserList
    {
        public int User_Id { get; set; }
        public string User_Name { get; set; }
    }

    public class ERNTypeList
    {
        public int ERN_Type_Id { get; set; }
        public string ERN_Type_Name { get; set; }
    }

    public class TaxSchemeList
    {
        public int Tax_Scheme_Id { get; set; }
        public string Tax_Scheme_Name { get; set; }
    }

    /// <summary>
    /// HSNSACList carries a Description besides its code, unlike most of the two-field lists.
    /// </summary>
    public class HSNSACList
    {
        public int HSN_SAC_Id { get; set; }
        public string HSN_SAC_Code { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// Tax_Amount is stored, not derived from Tax_Rate, because the class holds no base amount to
    /// apply the rate to.
    /// </summary>
    public class TaxCalculation
    {
        public string Tax_Name { get; set; }
        public decimal Tax_Rate { get; set; }
        public decimal Tax_Amount { get; set; }
    }

    public class ServiceRequestTypeList
    {
        public int SR_Type_Id { get; set; }
        public string SR_Type_Name { get; set; }
    }

    public class ChallanNoList
    {
        public int Challan_Id { get; set; }
        public string Challan_No { get; set; }
    }

    /// <summary>
    /// MBNoList pairs MB_Id with the string MB_No that also appears on MaintenanceBillBrowseData.
    /// </summary>
    public class MBNoList
    {
        public int MB_Id { get; set; }
        public string MB_No { get; set; }
    }
}
