/*
 * Serves the lookup lists and searches used across the application, plus one tax calculation, each
 * as a single SELECT run through Query. The shared constants Contractors, Equipments, Stores and
 * InProjects hold column lists or conditions that several methods reuse. Callers append their own
 * conditions, ordering and sometimes the paging text. Filters arrive as anonymous objects or as
 * the search models, and several int flags switch whole subquery conditions on or off.
 */
using System.Collections.Generic;
using HighriseEntityFramework;
using HighriseEntityFramework.Master;

namespace BusinessLogicLayer
{
    /// <summary>The lookup lists, searches and tax calculation of MasterLibraryServices. A filter of 0 or '' takes every row.</summary>
    public class MasterLibraryBL
    {
        /// <summary>
        /// Like Equipments below, this ends in WHERE, so each caller must append a condition.
        /// TOTAL_ROWS carries the full match count for the paged searches.
        /// </summary>
        private const string Contractors = "SELECT c.Contractor_Id, c.Contractor_Name, c.Contractor_Code, COUNT(*) OVER () AS TOTAL_ROWS FROM contractor c WHERE ";
        private const string Equipments = "SELECT e.Equip_Id, e.Equip_Code, e.Equip_Name, COUNT(*) OVER () AS TOTAL_ROWS FROM equipment e WHERE ";
        /// <summary>
        /// Project_Id is matched against Project_No. GetEquipMentStoreList appends an AND, so this
        /// text has to stay a complete WHERE clause.
        /// </summary>
        private const string Stores = @"SELECT s.Store_Id, s.Store_Name, s.Store_Type_Id, t.Store_Type_Name, s.Project_No FROM equipment_store s
            LEFT JOIN store_type t ON t.Store_Type_Id = s.Store_Type_Id WHERE (@Store_Type_Id = 0 OR s.Store_Type_Id = @Store_Type_Id) AND (@Project_Id = 0 OR s.Project_No = @Project_Id)";
        /// <summary>
        /// Takes a comma-separated list of project numbers: "3,7" becomes the array {3,7} and
        /// matches either project, while null or '' takes all. A non-integer item makes the int[]
        /// cast fail. The leading and trailing spaces let this text sit between WHERE and AND
        /// without running into them.
        /// </summary>
        private const string InProjects = " (COALESCE(@Project_Ids, '') = '' OR Project_No = ANY(string_to_array(@Project_Ids, ',')::int[])) ";

        private static List<T> Query<T>(string sql, object source = null) where T : new()
        {
            // Every method here uses this helper: it runs the SQL with source as the parameter
            // object (null for none) and maps the rows to T.
            return ObjectSerilizer.ConvertToType<T>(DBConnectionBL.GetDataTable(sql, source));
        }

        /// <summary>ShowAll = 0: active ones; For_ERN: with work orders holding equipment; For_Bill: with approved work orders.</summary>
        public List<ContractorList> GetContractorList(int ShowAll, int For_ERN, int For_Bill, int GUID, int ERN_Type_Id)
        {
            // For_ERN keeps contractors whose work order has an allocation not yet returned,
            // joining the allocation's WO_No to the work order's WO_Id. For_Bill keeps contractors
            // with any work order at Status 1. Each flag at 0 drops its own test.
            return Query<ContractorList>(Contractors + @"(@ShowAll <> 0 OR c.Is_Active = 1)
                AND (@For_ERN = 0 OR c.Contractor_Id IN (SELECT w.Contractor_Id FROM work_order w JOIN equipment_allocation a ON a.WO_No = w.WO_Id WHERE a.Return_Date IS NULL))
                AND (@For_Bill = 0 OR c.Contractor_Id IN (SELECT Contractor_Id FROM work_order WHERE Status = 1)) ORDER BY c.Contractor_Name",
                new { ShowAll, For_ERN, For_Bill });
        }

        public List<ContractorList> GetContractorListSearch(ContractorListSearch search)
        {
            // Matches the text in either the name or the code, ignoring case.
            return Query<ContractorList>(Contractors + @"(COALESCE(@SearchText, '') = '' OR c.Contractor_Name ILIKE '%' || @SearchText || '%'
                OR c.Contractor_Code ILIKE '%' || @SearchText || '%') ORDER BY c.Contractor_Name" + DBConnectionBL.Paging, search);
        }

        /// <summary>WH: a store (warehouse); its state only.</summary>
        public List<StateList> GetStateList(int WH)
        {
            // WH is matched to an equipment_store Store_Id, and 0 lists every state.
            return Query<StateList>(@"SELECT State_Id, State_Name, State_Code FROM states
                WHERE (@WH = 0 OR State_Id IN (SELECT State_Id FROM equipment_store WHERE Store_Id = @WH)) ORDER BY State_Name", new { WH });
        }

        public List<ProjectList> GetAllProjectList(string UserId, int GUID)
        {
            return Query<ProjectList>("SELECT Project_No, Project_Name FROM project ORDER BY Project_Name");
        }

        /// <summary>The projects of the user UserId (of GUID when UserId is empty).</summary>
        public List<ProjectList> GetProjectList(string UserId, int GUID)
        {
            // UserId is text. An empty UserId becomes NULL through NULLIF, so COALESCE falls back
            // to GUID, while "12" selects user 12. Non-numeric text fails the int cast.
            return Query<ProjectList>(@"SELECT Project_No, Project_Name FROM project WHERE Project_No IN
                (SELECT Project_No FROM project_users WHERE User_Id = COALESCE(CAST(NULLIF(@UserId, '') AS int), @GUID)) ORDER BY Project_Name", new { UserId, GUID });
        }

        public List<Equipment_Category> GetEquipment_Category(int GUID, int Cat_type)
        {
            return Query<Equipment_Category>(@"SELECT Equip_Category_Id, Equip_Category_Name FROM equipment_category
                WHERE (@Cat_type = 0 OR Cat_Type = @Cat_type) ORDER BY Equip_Category_Name", new { Cat_type });
        }

        /// <summary>ExcludeBLnSusp = 1 leaves out blacklisted and suspended owners.</summary>
        public List<Owner_List> GetOwner_List(int GUID, int ExcludeBLnSusp)
        {
            // Any ExcludeBLnSusp other than 0 keeps only owners with Status 0.
            return Query<Owner_List>("SELECT Owner_Id, Owner_Name FROM owners WHERE (@ExcludeBLnSusp = 0 OR Status = 0) ORDER BY Owner_Name", new { ExcludeBLnSusp });
        }

        public List<ManufactureList> GetManufacturer_List(int GUID)
        {
            return Query<ManufactureList>("SELECT Manufacturer_Id, Manufacturer_Name FROM manufacturer ORDER BY Manufacturer_Name");
        }

        public List<StoreList> GetStoreList(int Store_Type_Id, int Project_Id)
        {
            return Query<StoreList>(Stores + " ORDER BY s.Store_Name", new { Store_Type_Id, Project_Id });
        }

        /// <summary>For_Allocation = 1: the stores equipment Equi_Id can go to (not the one holding it now).</summary>
        public List<StoreList> GetEquipMentStoreList(int Store_Type_Id, int Project_Id, int For_Allocation, int Equi_Id)
        {
            // With For_Allocation set, a store drops out while the equipment has an open
            // allocation there (no Return_Date), so the store the equipment sits in now is not
            // offered again.
            return Query<StoreList>(Stores + @" AND (@For_Allocation = 0 OR s.Store_Id NOT IN (SELECT Store_No FROM equipment_allocation
                WHERE Equip_Id = @Equi_Id AND Return_Date IS NULL)) ORDER BY s.Store_Name", new { Store_Type_Id, Project_Id, For_Allocation, Equi_Id });
        }

        public List<MaterialCategoryList> GetMaterialCategoryList(int GUID)
        {
            return Query<MaterialCategoryList>("SELECT Material_Category_Id, Material_Category_Name FROM material_category ORDER BY Material_Category_Name");
        }

        public List<MaterialList> GetMaterialList(int LibNo, int McatId)
        {
            return Query<MaterialList>(@"SELECT Material_No, Material_Name, Material_Category_Id FROM material
                WHERE (@LibNo = 0 OR Lib_No = @LibNo) AND (@McatId = 0 OR Material_Category_Id = @McatId) ORDER BY Material_Name", new { LibNo, McatId });
        }

        /// <summary>Project_Id: allocated to the project; For_ERN = 1: only those not yet returned.</summary>
        public List<EquipmentList> GetEquipmentList(int EquipLibNo, int Project_Id, int For_ERN, int ERN_Type_Id)
        {
            // AND binds before OR, so the test reads (Project_Id = 0 AND For_ERN = 0) OR the
            // subquery, and both at 0 lists all equipment of the library. Example: Project_Id 5
            // with For_ERN 0 gives equipment ever allocated to project 5, returned or not. Adding
            // For_ERN 1 keeps only the equipment still out on that project.
            return Query<EquipmentList>(Equipments + @"(@EquipLibNo = 0 OR e.Lib_No = @EquipLibNo) AND (@Project_Id = 0 AND @For_ERN = 0 OR e.Equip_Id IN
                (SELECT Equip_Id FROM equipment_allocation WHERE (@Project_Id = 0 OR Project_No = @Project_Id) AND (@For_ERN = 0 OR Return_Date IS NULL)))
                ORDER BY e.Equip_Name", new { EquipLibNo, Project_Id, For_ERN });
        }

        public List<EquipmentList> GetEquipmentListSearch(EquipmentListSearch search)
        {
            // A paged search on name or code, where TOTAL_ROWS gives the full match count.
            return Query<EquipmentList>(Equipments + @"(COALESCE(@SearchText, '') = '' OR e.Equip_Name ILIKE '%' || @SearchText || '%'
                OR e.Equip_Code ILIKE '%' || @SearchText || '%') ORDER BY e.Equip_Name" + DBConnectionBL.Paging, search);
        }

        public List<EquipmentLibraryList> GetEquipmentLibraryList(int Lib_No, int EquipType)
        {
            return Query<EquipmentLibraryList>(@"SELECT Equip_Lib_Id, Equip_Lib_Name FROM equipment_library
                WHERE (@Lib_No = 0 OR Lib_No = @Lib_No) AND (@EquipType = 0 OR Equip_Type = @EquipType) ORDER BY Equip_Lib_Name", new { Lib_No, EquipType });
        }

        public List<MaintenanceTypeList> GetMaintenanceTypeList()
        {
            return Query<MaintenanceTypeList>("SELECT Maintenance_Type_Id, Maintenance_Type_Name FROM maintenance_type ORDER BY Maintenance_Type_Name");
        }

        public List<VehicleList> GetVehicleList(int MaterialCatId)
        {
            return Query<VehicleList>("SELECT Vehicle_Id, Vehicle_No FROM vehicles WHERE (@MaterialCatId = 0 OR Material_Category_Id = @MaterialCatId) ORDER BY Vehicle_No",
                new { MaterialCatId });
        }

        /// <summary>Is_Approved or For_Bill = 1: approved ones; For_ERN = 1: those holding equipment not yet returned.</summary>
        public List<WONoList> GetWONoList(string Project_Ids, int Contractor_Id, int Is_Approved, int For_ERN, int For_Bill)
        {
            // Uses the same precedence as GetEquipmentList: with Is_Approved and For_Bill both 0
            // any status passes, otherwise only Status 1. For_ERN keeps work orders whose id
            // appears as WO_No on an allocation that is still open.
            return Query<WONoList>("SELECT WO_Id, WO_No FROM work_order WHERE" + InProjects + @"AND (@Contractor_Id = 0 OR Contractor_Id = @Contractor_Id)
                AND (@Is_Approved = 0 AND @For_Bill = 0 OR Status = 1) AND (@For_ERN = 0 OR WO_Id IN (SELECT WO_No FROM equipment_allocation WHERE Return_Date IS NULL))
                ORDER BY WO_Id", new { Project_Ids, Contractor_Id, Is_Approved, For_ERN, For_Bill });
        }

        public List<UserList> GetUserList()
        {
            return Query<UserList>("SELECT User_Id, User_Name FROM users ORDER BY User_Name");
        }

        public List<ERNTypeList> GetERNTypeList(int Mode_type)
        {
            // Mode_type 0 lists every ERN type, ordered by id rather than by name.
            return Query<ERNTypeList>("SELECT ERN_Type_Id, ERN_Type_Name FROM ern_type WHERE (@Mode_type = 0 OR Mode_Type = @Mode_type) ORDER BY ERN_Type_Id",
                new { Mode_type });
        }

        public List<TaxSchemeList> GetTaxSchemeList(int GUID)
        {
            return Query<TaxSchemeList>("SELECT Tax_Scheme_Id, Tax_Scheme_Name FROM tax_scheme ORDER BY Tax_Scheme_Name");
        }

        public List<HSNSACList> GetHSNSACList()
        {
            return Query<HSNSACList>("SELECT HSN_SAC_Id, HSN_SAC_Code, Description FROM hsn_sac ORDER BY HSN_SAC_Code");
        }

        /// <summary>Each tax line of the scheme with its rate and its tax on Amount, rounded to 2 decimals.</summary>
        public List<TaxCalculation> GetTaxCalculationsDetails(int Tax_Scheme_Id, decimal Amount)
        {
            // Each line is rounded on its own, so the line taxes can add up to a little more or
            // less than the rounded tax on the total. Example: Amount 1234.56 at rate 18 gives
            // 222.2208, returned as 222.22. A scheme with no lines gives an empty list.
            return Query<TaxCalculation>(@"SELECT Tax_Name, Tax_Rate, ROUND(@Amount * Tax_Rate / 100, 2) AS Tax_Amount FROM tax_scheme_line
                WHERE Tax_Scheme_Id = @Tax_Scheme_Id ORDER BY Tax_Line_Id", new { Tax_Scheme_Id, Amount });
        }

        public List<ServiceRequestTypeList> GetServiceRequestTypeList()
        {
            return Query<ServiceRequestTypeList>("SELECT SR_Type_Id, SR_Type_Name FROM service_request_type ORDER BY SR_Type_Name");
        }

        public List<ChallanNoList> GetChallanNoList(int Project_Id, int Contractor_Id, int Equip_ID, int WH_ID, int Allocation_Type_Id)
        {
            // WH_ID is matched to Store_Id and Equip_ID to Equip_Id. The five filters combine with
            // AND, so each nonzero value narrows the list further.
            return Query<ChallanNoList>(@"SELECT Challan_Id, Challan_No FROM challan WHERE (@Project_Id = 0 OR Project_No = @Project_Id)
                AND (@Contractor_Id = 0 OR Contractor_Id = @Contractor_Id) AND (@Equip_ID = 0 OR Equip_Id = @Equip_ID) AND (@WH_ID = 0 OR Store_Id = @WH_ID)
                AND (@Allocation_Type_Id = 0 OR Allocation_Type_Id = @Allocation_Type_Id) ORDER BY Challan_Id",
                new { Project_Id, Contractor_Id, Equip_ID, WH_ID, Allocation_Type_Id });
        }

        public List<MBNoList> GetMBNoList(string Project_Ids, int Contractor_Id, int WH_ID)
        {
            // Project_Ids uses the comma-list form of InProjects, and WH_ID filters on Store_Id.
            return Query<MBNoList>("SELECT MB_Id, MB_No FROM maintenance_bill WHERE" + InProjects + @"AND (@Contractor_Id = 0 OR Contractor_Id = @Contractor_Id)
                AND (@WH_ID = 0 OR Store_Id = @WH_ID) ORDER BY MB_Id", new { Project_Ids, Contractor_Id, WH_ID });
        }

        public List<OperatorList> GetOperatorList(int GUID, int For_ERN)
        {
            return Query<OperatorList>("SELECT Operator_Id, Operator_Name FROM operator ORDER BY Operator_Name");
        }
    }
}
