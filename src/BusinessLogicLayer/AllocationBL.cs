/*
 * Reads and writes rows of equipment_allocation, each tying a piece of equipment to a project, a
 * store and a work order between an allocation date and a return date. The three readers share the
 * base query Select. Each one adds only its own conditions and ordering, and the browse list also
 * adds paging. The writer inserts when the id is 0, updates otherwise, and returns a '#'-joined
 * result string.
 */
using System.Collections.Generic;
using HighriseEntityFramework;
using HighriseEntityFramework.Allocation;

namespace BusinessLogicLayer
{
    public class AllocationBL
    {
        /// <summary>
        /// Each filter value of 0 switches its own test off, so a filter of all zeros takes every
        /// allocation. Dates come back as text. COUNT(*) OVER () puts the number of rows the WHERE
        /// matched on every row, and PostgreSQL takes that count before any LIMIT or OFFSET.
        /// </summary>
        private const string Select = @"SELECT a.Allocation_Id, a.Equip_Id, e.Equip_Name, a.Project_No, p.Project_Name, a.Store_No, a.WO_No,
            a.Allocation_Date::text AS Allocation_Date, a.Return_Date::text AS Return_Date, a.Remarks, COUNT(*) OVER () AS TOTAL_ROWS
            FROM equipment_allocation a LEFT JOIN equipment e ON e.Equip_Id = a.Equip_Id LEFT JOIN project p ON p.Project_No = a.Project_No
            WHERE (@Equip_Id = 0 OR a.Equip_Id = @Equip_Id) AND (@Project_No = 0 OR a.Project_No = @Project_No) AND (@Store_No = 0 OR a.Store_No = @Store_No)";

        public List<EquipmentAllocationBrowseData> GetEquipAllocationBrowseData(EquipmentAllocationFilter filter)
        {
            return ObjectSerilizer.ConvertToType<EquipmentAllocationBrowseData>(DBConnectionBL.GetDataTable(
                Select + " ORDER BY a.Allocation_Id DESC" + DBConnectionBL.Paging, filter));
        }

        /// <summary>Returns "Allocation_Id#Equip_Id#Project_No".</summary>
        public string SaveEquipmentAllocation(EquipmentAllocation allocation)
        {
            // Both statements turn an empty date string into NULL through NULLIF before casting it
            // to date. An update whose Allocation_Id matches no row returns nothing, and the next
            // line reports that.
            object id = DBConnectionBL.ExecuteScalar(allocation.Allocation_Id == 0
                ? @"INSERT INTO equipment_allocation (Equip_Id, Project_No, Store_No, WO_No, Allocation_Date, Return_Date, Remarks, Created_By)
                    VALUES (@Equip_Id, @Project_No, @Store_No, @WO_No, CAST(NULLIF(@Allocation_Date, '') AS date), CAST(NULLIF(@Return_Date, '') AS date), @Remarks, @GUID)
                    RETURNING Allocation_Id"
                : @"UPDATE equipment_allocation SET Equip_Id = @Equip_Id, Project_No = @Project_No, Store_No = @Store_No, WO_No = @WO_No,
                    Allocation_Date = CAST(NULLIF(@Allocation_Date, '') AS date), Return_Date = CAST(NULLIF(@Return_Date, '') AS date), Remarks = @Remarks
                    WHERE Allocation_Id = @Allocation_Id RETURNING Allocation_Id", allocation);
            // Example: id 15 for equipment 7 on project 3 gives "15#7#3". The failure text keeps
            // the same three '#' parts, with 0 at both ends.
            return id == null ? "0#Allocation does not exist#0" : id + "#" + allocation.Equip_Id + "#" + allocation.Project_No;
        }

        public List<WODetails_ForERN> GetWODetails_ForERNData(ERNDetailsFilter filter)
        {
            // Only allocations tied to a work order (WO_No above 0) are kept. @WO_No = 0 takes all
            // of them. Rows come grouped by work order, with no paging.
            return ObjectSerilizer.ConvertToType<WODetails_ForERN>(DBConnectionBL.GetDataTable(
                Select + " AND a.WO_No > 0 AND (@WO_No = 0 OR a.WO_No = @WO_No) ORDER BY a.WO_No, a.Allocation_Id", filter));
        }

        public List<AllocationDetails_ForERN> GetAllocateStoreDetails_ForERNData(ERNDetails_ReturnfromEquipStoreFilter filter)
        {
            return ObjectSerilizer.ConvertToType<AllocationDetails_ForERN>(DBConnectionBL.GetDataTable(
                Select + " ORDER BY a.Store_No, a.Allocation_Id", filter));
        }
    }
}
