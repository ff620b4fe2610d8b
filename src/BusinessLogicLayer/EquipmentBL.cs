/*
 * Maintains equipment and its side records: groups, manufacturers, policies and meter allocations.
 * It also serves read-only lists of companies, assets, GRN lines, ERN entries and allocation
 * history. The single-record saves insert when the id is 0 and update otherwise, and ExecuteScalar
 * returns the RETURNING id. When no row comes back, either an EXISTS or NOT EXISTS guard blocked
 * the insert or the update found no match. Id turns that outcome into 0, and the string-returning
 * saves wrap it as "id#id" or "0#reason". Most reads map DBConnectionBL.GetDataTable results to
 * lists through ObjectSerilizer.ConvertToType, and the paged ones carry a TOTAL_ROWS column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using HighriseEntityFramework;
using HighriseEntityFramework.Master;

namespace BusinessLogicLayer
{
    public class EquipmentBL
    {
        /// <summary>
        /// Maps the scalar from a RETURNING statement to an int. Null, meaning no row was returned,
        /// becomes 0, so callers can treat 0 as "not saved".
        /// </summary>
        private static int Id(object id)
        {
            return id == null ? 0 : Convert.ToInt32(id);
        }

        /// <summary>Returns the group's id, 0 when the name is taken or the group does not exist.</summary>
        public int SaveEqiupmentGroup(Equipment_Group group)
        {
            // Both statements share this guard: no other group may hold the same name. On insert
            // Group_Id is 0, so with group ids above 0 any group already using the name blocks it.
            // On update the group's own row is ignored, so saving it with an unchanged name still
            // succeeds.
            const string free = " NOT EXISTS (SELECT 1 FROM equipment_group WHERE Group_Name = @Group_Name AND Group_Id <> @Group_Id)";
            // INSERT ... SELECT ... WHERE inserts nothing when the guard fails. The UPDATE matches
            // nothing when the id is missing or the name is taken. In every failing case no row
            // comes back and Id yields 0, so the caller cannot tell these cases apart.
            return Id(DBConnectionBL.ExecuteScalar(group.Group_Id == 0
                ? "INSERT INTO equipment_group (Group_Name, Created_By) SELECT @Group_Name, @GUID WHERE" + free + " RETURNING Group_Id"
                : "UPDATE equipment_group SET Group_Name = @Group_Name WHERE Group_Id = @Group_Id AND" + free + " RETURNING Group_Id", group));
        }

        public List<Equipment_Group> GetAllEquipmentGroup(EquipmentGroupFilter filter)
        {
            // A null or empty SearchText skips the name test. Otherwise ILIKE matches the text
            // anywhere in the name, ignoring case, so "crane" finds "Tower Crane". The characters
            // % and _ in the text act as ILIKE wildcards.
            return ObjectSerilizer.ConvertToType<Equipment_Group>(DBConnectionBL.GetDataTable(
                @"SELECT g.Group_Id, g.Group_Name, COUNT(*) OVER () AS TOTAL_ROWS FROM equipment_group g
                WHERE (@Group_Id = 0 OR g.Group_Id = @Group_Id) AND (COALESCE(@SearchText, '') = '' OR g.Group_Name ILIKE '%' || @SearchText || '%')
                ORDER BY g.Group_Name" + DBConnectionBL.Paging, filter));
        }

        public List<Equipment_AssetDetils> GetAllEquipmentDeails_Bygroup(EquipmentGroupFilter filter)
        {
            // Unlike the group list, Group_Id has no 0 shortcut here and must match exactly. The
            // asset join is LEFT, so equipment without an asset still appears, with a null
            // Asset_Name.
            return ObjectSerilizer.ConvertToType<Equipment_AssetDetils>(DBConnectionBL.GetDataTable(
                @"SELECT e.Equip_Id, e.Equip_Code, e.Equip_Name, e.Group_Id, e.Asset_No, a.Asset_Name, COUNT(*) OVER () AS TOTAL_ROWS
                FROM equipment e LEFT JOIN asset a ON a.Asset_No = e.Asset_No
                WHERE e.Group_Id = @Group_Id AND (COALESCE(@SearchText, '') = '' OR e.Equip_Name ILIKE '%' || @SearchText || '%')
                ORDER BY e.Equip_Id" + DBConnectionBL.Paging, filter));
        }

        public int DeleteEquipmentGroup(Equipment_Group group)
        {
            return DBConnectionBL.ExecuteNonQuery("DELETE FROM equipment_group WHERE Group_Id = @Group_Id", group);
        }

        public List<ComapnyList> GetComapnyList(int GUID)
        {
            return ObjectSerilizer.ConvertToType<ComapnyList>(DBConnectionBL.GetDataTable(
                "SELECT Company_No, Company_Name FROM company ORDER BY Company_Name"));
        }

        public List<Asset_List> GetAsset_List(int Company_No)
        {
            // The anonymous object supplies the single @Company_No parameter.
            return ObjectSerilizer.ConvertToType<Asset_List>(DBConnectionBL.GetDataTable(
                "SELECT Asset_No, Asset_Name, Company_No FROM asset WHERE Company_No = @Company_No ORDER BY Asset_Name", new { Company_No }));
        }

        public int DeleteEquipmentMaster(Equipment_Master equipment)
        {
            return DBConnectionBL.ExecuteNonQuery("DELETE FROM equipment WHERE Equip_Id = @Equip_Id", equipment);
        }

        /// <summary>Returns "Equip_Id#Equip_Id", or "0#reason" when the code is taken or the equipment does not exist.</summary>
        public string SaveEquipment_Master(Equipment_Master equipment)
        {
            // Equipment codes must be unique: the guard rejects a code that any other equipment
            // row already uses. An update that keeps the row's own code passes, because its own id
            // is excluded.
            const string free = " NOT EXISTS (SELECT 1 FROM equipment WHERE Equip_Code = @Equip_Code AND Equip_Id <> @Equip_Id)";
            // Both branches write the same eight columns, so the model needs all of them filled
            // whichever branch runs.
            int id = Id(DBConnectionBL.ExecuteScalar(equipment.Equip_Id == 0
                ? @"INSERT INTO equipment (Equip_Code, Equip_Name, Group_Id, Equip_Category_Id, Manufacturer_Id, Company_No, Asset_No, Lib_No)
                    SELECT @Equip_Code, @Equip_Name, @Group_Id, @Equip_Category_Id, @Manufacturer_Id, @Company_No, @Asset_No, @Lib_No WHERE" + free + " RETURNING Equip_Id"
                : @"UPDATE equipment SET Equip_Code = @Equip_Code, Equip_Name = @Equip_Name, Group_Id = @Group_Id, Equip_Category_Id = @Equip_Category_Id,
                    Manufacturer_Id = @Manufacturer_Id, Company_No = @Company_No, Asset_No = @Asset_No, Lib_No = @Lib_No
                    WHERE Equip_Id = @Equip_Id AND" + free + " RETURNING Equip_Id", equipment));
            // Both parts of the success string are the id, for example "42#42". A 0 from Id
            // becomes the one failure message, which covers both a taken code and a missing row.
            return id > 0 ? id + "#" + id : "0#Equipment code already exists or equipment does not exist";
        }

        /// <summary>Returns the manufacturer's id, 0 when the name is taken or the manufacturer does not exist.</summary>
        public int SaveManufacturer(Manufacturer_List manufacturer)
        {
            // Manufacturer names are kept unique by the same insert-or-update guard as groups and
            // equipment codes. The result is 0 when the guard blocks or the id is unknown.
            const string free = " NOT EXISTS (SELECT 1 FROM manufacturer WHERE Manufacturer_Name = @Manufacturer_Name AND Manufacturer_Id <> @Manufacturer_Id)";
            return Id(DBConnectionBL.ExecuteScalar(manufacturer.Manufacturer_Id == 0
                ? "INSERT INTO manufacturer (Manufacturer_Name) SELECT @Manufacturer_Name WHERE" + free + " RETURNING Manufacturer_Id"
                : "UPDATE manufacturer SET Manufacturer_Name = @Manufacturer_Name WHERE Manufacturer_Id = @Manufacturer_Id AND" + free + " RETURNING Manufacturer_Id", manufacturer));
        }

        public DataTable GetEquipmentDetails(EquipmentAllocation filter)
        {
            // Every lookup join is LEFT, so equipment missing a group, category, manufacturer,
            // company or asset still comes back, with nulls in those name columns. The query uses
            // only @Equip_Id from the allocation object, and the DataTable is returned unmapped.
            return DBConnectionBL.GetDataTable(
                @"SELECT e.Equip_Id, e.Equip_Code, e.Equip_Name, g.Group_Name, c.Equip_Category_Name, m.Manufacturer_Name, co.Company_Name, a.Asset_Name
                FROM equipment e LEFT JOIN equipment_group g ON g.Group_Id = e.Group_Id
                LEFT JOIN equipment_category c ON c.Equip_Category_Id = e.Equip_Category_Id LEFT JOIN manufacturer m ON m.Manufacturer_Id = e.Manufacturer_Id
                LEFT JOIN company co ON co.Company_No = e.Company_No LEFT JOIN asset a ON a.Asset_No = e.Asset_No
                WHERE e.Equip_Id = @Equip_Id", filter);
        }

        /// <summary>Equipment received on the GRN that is not out on an open allocation.</summary>
        public List<GrnAllocationData> GetGrnAllocationData(GrnAllocationFilter filter)
        {
            // A GRN line is dropped while its equipment has any allocation with no Return_Date,
            // that is, while it is out. Returned or never-allocated equipment stays listed. The
            // inner JOIN also drops lines whose equipment row is missing.
            return ObjectSerilizer.ConvertToType<GrnAllocationData>(DBConnectionBL.GetDataTable(
                @"SELECT g.GRN_Line_Id, g.GRN_No, g.GRN_Date::text AS GRN_Date, g.Project_No, g.Equip_Id, e.Equip_Code, e.Equip_Name
                FROM grn_line g JOIN equipment e ON e.Equip_Id = g.Equip_Id
                WHERE g.GRN_No = @GRN_No AND (@Project_No = 0 OR g.Project_No = @Project_No)
                AND NOT EXISTS (SELECT 1 FROM equipment_allocation a WHERE a.Equip_Id = g.Equip_Id AND a.Return_Date IS NULL)
                ORDER BY g.GRN_Line_Id", filter));
        }

        /// <summary>Saves the rows whose equipment exists and returns them.</summary>
        public List<ERNData> SaveErnAllocation(ERNAllocationList ern)
        {
            // Collects the rows each insert returns. Merge into this empty table takes its columns
            // from the first result.
            DataTable saved = new DataTable();
            // A null list counts as empty and gives an empty result. Each row runs as one
            // statement: the CTE inserts it only when the equipment exists, then the outer SELECT
            // joins the new row back to equipment and project for names. A row with unknown
            // equipment inserts nothing and adds no row, so the result can be shorter than the
            // input. Both the row and the whole list object are passed as parameter sources.
            foreach (ERNData row in ern.lstErnData ?? new List<ERNData>())
                saved.Merge(DBConnectionBL.GetDataTable(
                    @"WITH r AS (INSERT INTO ern (ERN_No, ERN_Date, Equip_Id, Project_No, Store_No, Remarks, Created_By)
                        SELECT @ERN_No, CAST(NULLIF(@ERN_Date, '') AS date), @Equip_Id, @Project_No, @Store_No, @Remarks, @GUID
                        WHERE EXISTS (SELECT 1 FROM equipment WHERE Equip_Id = @Equip_Id) RETURNING *)
                    SELECT r.ERN_Id, r.ERN_No, r.ERN_Date::text AS ERN_Date, r.Equip_Id, e.Equip_Code, e.Equip_Name, r.Project_No, p.Project_Name, r.Store_No, r.Remarks
                    FROM r JOIN equipment e ON e.Equip_Id = r.Equip_Id LEFT JOIN project p ON p.Project_No = r.Project_No", row, ern));
            return ObjectSerilizer.ConvertToType<ERNData>(saved);
        }

        public List<PolicymasterData> GetPolicyMasterData(int GUID)
        {
            return ObjectSerilizer.ConvertToType<PolicymasterData>(DBConnectionBL.GetDataTable(
                "SELECT Policy_Type_Id, Policy_Type_Name FROM policy_type ORDER BY Policy_Type_Name"));
        }

        public List<PolicyDetails> GetEquipmentPolicyDetails(int EqupId, int PageIndex, int PageSize)
        {
            // Policies are listed newest From_Date first, with Policy_Id breaking ties. PageIndex
            // and PageSize travel in the same parameter object as Equip_Id, next to the appended
            // DBConnectionBL.Paging.
            return ObjectSerilizer.ConvertToType<PolicyDetails>(DBConnectionBL.GetDataTable(
                @"SELECT p.Policy_Id, p.Equip_Id, p.Policy_Type_Id, t.Policy_Type_Name, p.Policy_No, p.From_Date::text AS From_Date,
                p.To_Date::text AS To_Date, p.Premium_Amount, COUNT(*) OVER () AS TOTAL_ROWS
                FROM equipment_policy p LEFT JOIN policy_type t ON t.Policy_Type_Id = p.Policy_Type_Id
                WHERE p.Equip_Id = @Equip_Id ORDER BY p.From_Date DESC, p.Policy_Id DESC" + DBConnectionBL.Paging,
                new { Equip_Id = EqupId, PageIndex, PageSize }));
        }

        /// <summary>Returns "Policy_Id#Policy_Id", or "0#reason" when the equipment or the policy does not exist.</summary>
        public string SavePolicyDetails(PolicyDetails policy)
        {
            // A new policy is inserted only when its equipment exists. An update never changes
            // Equip_Id and only needs Policy_Id to match a row. Empty date strings are stored as
            // NULL.
            int id = Id(DBConnectionBL.ExecuteScalar(policy.Policy_Id == 0
                ? @"INSERT INTO equipment_policy (Equip_Id, Policy_Type_Id, Policy_No, From_Date, To_Date, Premium_Amount, Created_By)
                    SELECT @Equip_Id, @Policy_Type_Id, @Policy_No, CAST(NULLIF(@From_Date, '') AS date), CAST(NULLIF(@To_Date, '') AS date), @Premium_Amount, @GUID
                    WHERE EXISTS (SELECT 1 FROM equipment WHERE Equip_Id = @Equip_Id) RETURNING Policy_Id"
                : @"UPDATE equipment_policy SET Policy_Type_Id = @Policy_Type_Id, Policy_No = @Policy_No, From_Date = CAST(NULLIF(@From_Date, '') AS date),
                    To_Date = CAST(NULLIF(@To_Date, '') AS date), Premium_Amount = @Premium_Amount WHERE Policy_Id = @Policy_Id RETURNING Policy_Id", policy));
            // Example: saved policy 9 returns "9#9". Missing equipment on insert, or a missing
            // policy on update, returns the failure string.
            return id > 0 ? id + "#" + id : "0#Equipment or policy does not exist";
        }

        public int DeletePolicyDetails(PolicyDetails policy)
        {
            return DBConnectionBL.ExecuteNonQuery("DELETE FROM equipment_policy WHERE Policy_Id = @Policy_Id", policy);
        }

        public List<MetermasterData> GetMeterMasterData(int GUID)
        {
            return ObjectSerilizer.ConvertToType<MetermasterData>(DBConnectionBL.GetDataTable(
                "SELECT Meter_Id, Meter_Name FROM meter ORDER BY Meter_Name"));
        }

        public List<MeterAllocation> GetEquipmentMeterDetails(int EqupId, int PageIndex, int PageSize)
        {
            return ObjectSerilizer.ConvertToType<MeterAllocation>(DBConnectionBL.GetDataTable(
                @"SELECT a.Meter_Allocation_Id, a.Equip_Id, a.Meter_Id, m.Meter_Name, a.Initial_Reading, COUNT(*) OVER () AS TOTAL_ROWS
                FROM meter_allocation a LEFT JOIN meter m ON m.Meter_Id = a.Meter_Id
                WHERE a.Equip_Id = @Equip_Id ORDER BY a.Meter_Allocation_Id" + DBConnectionBL.Paging,
                new { Equip_Id = EqupId, PageIndex, PageSize }));
        }

        /// <summary>Returns the allocation's id, 0 when the meter is already on the equipment or the allocation does not exist.</summary>
        public int SaveMeterDetails(MeterAllocation meter)
        {
            // Equipment and meter pairs are unique: a meter can sit on a given piece of equipment
            // only once, though it can also be on other equipment. The row being updated is left
            // out of the test.
            const string free = @" NOT EXISTS (SELECT 1 FROM meter_allocation
                WHERE Equip_Id = @Equip_Id AND Meter_Id = @Meter_Id AND Meter_Allocation_Id <> @Meter_Allocation_Id)";
            // Returns 0 when the pair is taken or when, on update, Meter_Allocation_Id matches no
            // row.
            return Id(DBConnectionBL.ExecuteScalar(meter.Meter_Allocation_Id == 0
                ? "INSERT INTO meter_allocation (Equip_Id, Meter_Id, Initial_Reading) SELECT @Equip_Id, @Meter_Id, @Initial_Reading WHERE" + free + " RETURNING Meter_Allocation_Id"
                : @"UPDATE meter_allocation SET Equip_Id = @Equip_Id, Meter_Id = @Meter_Id, Initial_Reading = @Initial_Reading
                    WHERE Meter_Allocation_Id = @Meter_Allocation_Id AND" + free + " RETURNING Meter_Allocation_Id", meter));
        }

        public int DeleteMeterDetails(MeterAllocation meter)
        {
            return DBConnectionBL.ExecuteNonQuery("DELETE FROM meter_allocation WHERE Meter_Allocation_Id = @Meter_Allocation_Id", meter);
        }

        public List<EquipmentTrackingData> GetEquipTrackingData(EquipmentTrackingFilter filter)
        {
            // Gives the allocation history of one piece of equipment, newest allocation date
            // first. Return_Date is null for an allocation that is still open.
            return ObjectSerilizer.ConvertToType<EquipmentTrackingData>(DBConnectionBL.GetDataTable(
                @"SELECT a.Allocation_Id, a.Equip_Id, a.Project_No, p.Project_Name, a.Store_No, a.WO_No, a.Allocation_Date::text AS Allocation_Date,
                a.Return_Date::text AS Return_Date, COUNT(*) OVER () AS TOTAL_ROWS
                FROM equipment_allocation a LEFT JOIN project p ON p.Project_No = a.Project_No
                WHERE a.Equip_Id = @Equip_Id ORDER BY a.Allocation_Date DESC, a.Allocation_Id DESC" + DBConnectionBL.Paging, filter));
        }

        /// <summary>The equipment with the project and store of its open allocations.</summary>
        public List<ERNData> Get_EquipmentDet_ForERN_FromQRCode(int Equip_Id)
        {
            // The open-allocation test sits in the LEFT JOIN's ON clause, not in WHERE. Equipment
            // with no open allocation therefore still returns one row, with null project and
            // store. Equipment with several open allocations returns one row per allocation,
            // highest Allocation_Id first.
            return ObjectSerilizer.ConvertToType<ERNData>(DBConnectionBL.GetDataTable(
                @"SELECT e.Equip_Id, e.Equip_Code, e.Equip_Name, a.Project_No, p.Project_Name, a.Store_No
                FROM equipment e LEFT JOIN equipment_allocation a ON a.Equip_Id = e.Equip_Id AND a.Return_Date IS NULL
                LEFT JOIN project p ON p.Project_No = a.Project_No WHERE e.Equip_Id = @Equip_Id ORDER BY a.Allocation_Id DESC", new { Equip_Id }));
        }
    }
}
