/*
 * Serves the equipment operation screens: material stock and issues, logbook entries with their
 * meter readings and work done, the current project of each piece of equipment, and its meters and
 * tasks. Shared SQL fragments are combined per method, run through DBConnectionBL and mapped by
 * ObjectSerilizer. A header with lines is saved in two steps: the header insert or update returns
 * its id, then SaveLines hands that id to ReplaceLines to rewrite the lines. A missing header
 * therefore stops before any line changes.
 */
using System.Collections.Generic;
using HighriseEntityFramework;

namespace BusinessLogicLayer
{
    public class OperationBL
    {
        /// <summary>Per equipment, its latest allocation without Return_Date, else its latest.</summary>
        private const string CurrentAllocation = @"(SELECT DISTINCT ON (Equip_Id) Equip_Id, Project_No, Store_No, Return_Date FROM equipment_allocation
            ORDER BY Equip_Id, Return_Date IS NULL DESC, Allocation_Date DESC NULLS LAST, Allocation_Id DESC)";

        private const string EquipmentSelect = @"SELECT e.Equip_Id, e.Equip_Code, e.Equip_Name, ec.Equip_Category_Name, m.Manufacturer_Name, c.Project_No, p.Project_Name
            FROM equipment e LEFT JOIN equipment_category ec ON ec.Equip_Category_Id = e.Equip_Category_Id LEFT JOIN manufacturer m ON m.Manufacturer_Id = e.Manufacturer_Id
            LEFT JOIN " + CurrentAllocation + @" c ON c.Equip_Id = e.Equip_Id LEFT JOIN project p ON p.Project_No = c.Project_No
            WHERE (@Project_No = 0 OR c.Project_No = @Project_No) AND (@Equip_Id = 0 OR e.Equip_Id = @Equip_Id)";

        /// <summary>
        /// This is static readonly rather than const because its text includes a call to Dates. Its
        /// ORDER BY already ends the query, so paging can be appended directly. The search looks
        /// only at the equipment name.
        /// </summary>
        private static readonly string LogBookSelect = @"SELECT l.LogBook_Id, l.LogBook_Date::text AS LogBook_Date, l.Equip_Id, e.Equip_Code, e.Equip_Name, l.Project_No, p.Project_Name,
            l.Remarks, COUNT(*) OVER () AS TOTAL_ROWS
            FROM logbook l LEFT JOIN equipment e ON e.Equip_Id = l.Equip_Id LEFT JOIN project p ON p.Project_No = l.Project_No
            WHERE (@LogBook_Id = 0 OR l.LogBook_Id = @LogBook_Id) AND (@Project_No = 0 OR l.Project_No = @Project_No) AND (@Equip_Id = 0 OR l.Equip_Id = @Equip_Id)
            AND (COALESCE(@SearchText, '') = '' OR e.Equip_Name ILIKE '%' || @SearchText || '%')" + Dates("l.LogBook_Date") + " ORDER BY l.LogBook_Date DESC, l.LogBook_Id DESC";

        /// <summary>Keeps the rows whose date column lies within the filter's From_Date and To_Date (either may be empty).</summary>
        private static string Dates(string column)
        {
            // NULLIF turns an empty string into null, so a null or empty bound switches that side
            // off, and both ends are inclusive. With From_Date empty and To_Date set, only the
            // upper bound applies.
            return " AND (NULLIF(@From_Date, '') IS NULL OR " + column + " >= CAST(NULLIF(@From_Date, '') AS date))"
                + " AND (NULLIF(@To_Date, '') IS NULL OR " + column + " <= CAST(NULLIF(@To_Date, '') AS date))";
        }

        /// <summary>
        /// The text ends with WHERE, so each caller appends its own condition.
        /// </summary>
        private const string MeterSelect = @"SELECT ma.Meter_Allocation_Id, ma.Equip_Id, ma.Meter_Id, m.Meter_Name
            FROM meter_allocation ma LEFT JOIN meter m ON m.Meter_Id = ma.Meter_Id WHERE ";

        private const string TaskSelect = @"SELECT Task_Id, Equip_Id, Project_No, Task_Name, Task_Status, COUNT(*) OVER () AS TOTAL_ROWS FROM equipment_task
            WHERE (@Equip_Id = 0 OR Equip_Id = @Equip_Id) ";

        /// <summary>The stock of a material in a store, less what has been issued from it.</summary>
        public List<MaterialStockdetails> GetMaterialStockdetails(int StoreNo, int MaterialNo)
        {
            // Stock is the store's stocked quantity (0 with no stock row) minus the sum of every
            // issue line of that material from that store (0 with none). For example, 100 stocked
            // with issues of 30 and 25 gives 45. The list is empty when the material number does
            // not exist.
            return ObjectSerilizer.ConvertToType<MaterialStockdetails>(DBConnectionBL.GetDataTable(
                @"SELECT @Store_No AS Store_No, m.Material_No, m.Material_Name, COALESCE(s.Quantity, 0) - COALESCE((SELECT SUM(d.Quantity)
                FROM material_issue_detail d JOIN material_issue i ON i.Issue_Id = d.Issue_Id WHERE i.Store_No = @Store_No AND d.Material_No = m.Material_No), 0) AS Stock_Qty
                FROM material m LEFT JOIN material_stock s ON s.Material_No = m.Material_No AND s.Store_No = @Store_No WHERE m.Material_No = @Material_No",
                new { Store_No = StoreNo, Material_No = MaterialNo }));
        }

        public List<MaterialCategoryFromMaterial> GetMaterialCateDetails(int LibNo, int MaterialNo)
        {
            // A zero LibNo skips the library test; the category name is null when the material has
            // no category.
            return ObjectSerilizer.ConvertToType<MaterialCategoryFromMaterial>(DBConnectionBL.GetDataTable(
                @"SELECT m.Material_No, m.Material_Name, m.Lib_No, m.Material_Category_Id, c.Material_Category_Name
                FROM material m LEFT JOIN material_category c ON c.Material_Category_Id = m.Material_Category_Id
                WHERE m.Material_No = @Material_No AND (@Lib_No = 0 OR m.Lib_No = @Lib_No)", new { Lib_No = LibNo, Material_No = MaterialNo }));
        }

        /// <summary>Returns "Issue_Id#Issue_Id", or "0#reason".</summary>
        public string InsertUpdateIssueMaterial(EquipmentMaterialIssueLst issue)
        {
            // Issue_Id 0 inserts and binds @GUID as Created_By; any other id updates without
            // touching Created_By. An empty Issue_Date is stored as a null date.
            object id = DBConnectionBL.ExecuteScalar(issue.Issue_Id == 0
                ? @"INSERT INTO material_issue (Issue_Date, Equip_Id, Project_No, Store_No, Created_By)
                    VALUES (CAST(NULLIF(@Issue_Date, '') AS date), @Equip_Id, @Project_No, @Store_No, @GUID) RETURNING Issue_Id"
                : @"UPDATE material_issue SET Issue_Date = CAST(NULLIF(@Issue_Date, '') AS date), Equip_Id = @Equip_Id, Project_No = @Project_No, Store_No = @Store_No
                    WHERE Issue_Id = @Issue_Id RETURNING Issue_Id", issue);
            // When the update matched no header the scalar is null, and SaveLines refuses before
            // the existing lines are deleted.
            return SaveLines(id, "Material issue does not exist", "DELETE FROM material_issue_detail WHERE Issue_Id = @Id",
                "INSERT INTO material_issue_detail (Issue_Id, Material_No, Quantity) VALUES (@Id, @Material_No, @Quantity)", issue.lstIssueMaterial);
        }

        public List<EquipmentMaterialIssue> GetMaterialIssueBrowse(FilterData filter)
        {
            // Returns one row per issue line with its header repeated, and an issue without lines
            // appears once with null material columns. TOTAL_ROWS and paging therefore count
            // lines, not issues. The second sort key keeps each issue's lines together.
            return ObjectSerilizer.ConvertToType<EquipmentMaterialIssue>(DBConnectionBL.GetDataTable(
                @"SELECT i.Issue_Id, i.Issue_Date::text AS Issue_Date, i.Equip_Id, e.Equip_Name, i.Project_No, p.Project_Name, i.Store_No, d.Material_No, m.Material_Name,
                d.Quantity, COUNT(*) OVER () AS TOTAL_ROWS
                FROM material_issue i LEFT JOIN material_issue_detail d ON d.Issue_Id = i.Issue_Id LEFT JOIN material m ON m.Material_No = d.Material_No
                LEFT JOIN equipment e ON e.Equip_Id = i.Equip_Id LEFT JOIN project p ON p.Project_No = i.Project_No
                WHERE (@Project_No = 0 OR i.Project_No = @Project_No) AND (@Equip_Id = 0 OR i.Equip_Id = @Equip_Id)
                AND (COALESCE(@SearchText, '') = '' OR m.Material_Name ILIKE '%' || @SearchText || '%' OR e.Equip_Name ILIKE '%' || @SearchText || '%')"
                + Dates("i.Issue_Date") + " ORDER BY i.Issue_Id DESC, d.Issue_Detail_Id" + DBConnectionBL.Paging, filter));
        }

        public string DeleteIssueMaterial(EquipmentMaterialIssue issue)
        {
            // The data-modifying CTE deletes the detail lines in the same statement as the header;
            // the header's RETURNING shows whether the issue existed.
            object id = DBConnectionBL.ExecuteScalar(@"WITH d AS (DELETE FROM material_issue_detail WHERE Issue_Id = @Issue_Id)
                DELETE FROM material_issue WHERE Issue_Id = @Issue_Id RETURNING Issue_Id", issue);
            return id == null ? "0#Material issue does not exist" : id.ToString();
        }

        /// <summary>The equipment allocated now to the filter's project.</summary>
        public List<LogbookEquipment> GetLogbookEquipmentList(FilterData filter)
        {
            // Only the chosen current allocation counts, so equipment whose latest allocation has
            // a Return_Date is left out. A zero @Project_No lists equipment currently allocated to
            // any project.
            return ObjectSerilizer.ConvertToType<LogbookEquipment>(DBConnectionBL.GetDataTable(EquipmentSelect
                + " AND c.Project_No IS NOT NULL AND c.Return_Date IS NULL AND (COALESCE(@SearchText, '') = '' OR e.Equip_Name ILIKE '%' || @SearchText || '%') ORDER BY e.Equip_Name", filter));
        }

        public List<LogbookEquipment> GetEquipmentDetails(FilterData filter)
        {
            // Runs the shared select without search, sort or paging, so two zero filters return
            // every equipment.
            return ObjectSerilizer.ConvertToType<LogbookEquipment>(DBConnectionBL.GetDataTable(EquipmentSelect, filter));
        }

        /// <summary>The logbook entries matching the filter, unpaged (one when it names a LogBook_Id).</summary>
        public List<LogBookList> GetLogbookEquipmentDetails(FilterData filter)
        {
            return ObjectSerilizer.ConvertToType<LogBookList>(DBConnectionBL.GetDataTable(LogBookSelect, filter));
        }

        public List<LogBookList> GetLogBookBrowseDetails(FilterData filter)
        {
            // TOTAL_ROWS holds the full count of matching entries before the page is cut.
            return ObjectSerilizer.ConvertToType<LogBookList>(DBConnectionBL.GetDataTable(LogBookSelect + DBConnectionBL.Paging, filter));
        }

        /// <summary>Returns "LogBook_Id#LogBook_Id", or "0#reason".</summary>
        public string InsertUpdateLogbook(LogBookList logBook)
        {
            // A zero LogBook_Id inserts with @GUID as Created_By; otherwise the update returns
            // null when the entry does not exist.
            object id = DBConnectionBL.ExecuteScalar(logBook.LogBook_Id == 0
                ? @"INSERT INTO logbook (LogBook_Date, Equip_Id, Project_No, Remarks, Created_By)
                    VALUES (CAST(NULLIF(@LogBook_Date, '') AS date), @Equip_Id, @Project_No, @Remarks, @GUID) RETURNING LogBook_Id"
                : @"UPDATE logbook SET LogBook_Date = CAST(NULLIF(@LogBook_Date, '') AS date), Equip_Id = @Equip_Id, Project_No = @Project_No, Remarks = @Remarks
                    WHERE LogBook_Id = @LogBook_Id RETURNING LogBook_Id", logBook);
            // The id is repeated on both sides of '#', as SaveLines does for the line saves: 31
            // gives "31#31".
            return id == null ? "0#Logbook entry does not exist" : id + "#" + id;
        }

        public string DeleteLogbook(LogBookList logBook)
        {
            // Two data-modifying CTEs clear the entry's meter readings and work done in the same
            // statement that deletes the entry.
            object id = DBConnectionBL.ExecuteScalar(@"WITH r AS (DELETE FROM logbook_meter_reading WHERE LogBook_Id = @LogBook_Id),
                w AS (DELETE FROM logbook_work_done WHERE LogBook_Id = @LogBook_Id)
                DELETE FROM logbook WHERE LogBook_Id = @LogBook_Id RETURNING LogBook_Id", logBook);
            return id == null ? "0#Logbook entry does not exist" : id.ToString();
        }

        /// <summary>Replaces the meter readings of a logbook entry; returns "LogBook_Id#LogBook_Id", or "0#reason".</summary>
        public string InsertUpdateLogbookMeterReading(LogBookMeterReadingLst readings)
        {
            // LogBookId confirms the entry exists before its readings are replaced; for a missing
            // entry it yields null and nothing is deleted.
            return SaveLines(LogBookId(readings.LogBook_Id), "Logbook entry does not exist", "DELETE FROM logbook_meter_reading WHERE LogBook_Id = @Id",
                @"INSERT INTO logbook_meter_reading (LogBook_Id, Meter_Allocation_Id, Opening_Reading, Closing_Reading)
                VALUES (@Id, @Meter_Allocation_Id, @Opening_Reading, @Closing_Reading)", readings.lstMeterReading);
        }

        public string InsertUpdateLogbookWorkDone(LogBookWorkDoneLst workDone)
        {
            // This uses the same checked replace as the meter readings, applied to the entry's
            // task hours.
            return SaveLines(LogBookId(workDone.LogBook_Id), "Logbook entry does not exist", "DELETE FROM logbook_work_done WHERE LogBook_Id = @Id",
                "INSERT INTO logbook_work_done (LogBook_Id, Task_Id, Work_Hours, Remarks) VALUES (@Id, @Task_Id, @Work_Hours, @Remarks)", workDone.lstWorkDone);
        }

        public List<LogBookMeterReading> GetLogbookEquipmentMeterDetails(FilterData filter)
        {
            // The LEFT JOINs keep a reading whose meter allocation or meter is gone, with null
            // meter columns; readings come back in Reading_Id order.
            return ObjectSerilizer.ConvertToType<LogBookMeterReading>(DBConnectionBL.GetDataTable(
                @"SELECT r.LogBook_Id, r.Meter_Allocation_Id, ma.Meter_Id, m.Meter_Name, r.Opening_Reading, r.Closing_Reading
                FROM logbook_meter_reading r LEFT JOIN meter_allocation ma ON ma.Meter_Allocation_Id = r.Meter_Allocation_Id LEFT JOIN meter m ON m.Meter_Id = ma.Meter_Id
                WHERE r.LogBook_Id = @LogBook_Id ORDER BY r.Reading_Id", filter));
        }

        public List<LogBookWorkDone> GetLogbookEquipmentTaskDetails(FilterData filter)
        {
            return ObjectSerilizer.ConvertToType<LogBookWorkDone>(DBConnectionBL.GetDataTable(
                @"SELECT w.LogBook_Id, w.Task_Id, t.Task_Name, w.Work_Hours, w.Remarks FROM logbook_work_done w LEFT JOIN equipment_task t ON t.Task_Id = w.Task_Id
                WHERE w.LogBook_Id = @LogBook_Id ORDER BY w.Work_Done_Id", filter));
        }

        public List<Equipment_Location> GetCurrentProjectByEquipmentId(int Equip_Id)
        {
            // CurrentAllocation is used here with no Return_Date test. If all of an equipment's
            // allocations are returned, the latest returned one is still reported. The list is
            // empty for equipment never allocated.
            return ObjectSerilizer.ConvertToType<Equipment_Location>(DBConnectionBL.GetDataTable(
                "SELECT c.Equip_Id, c.Project_No, p.Project_Name, c.Store_No FROM " + CurrentAllocation
                + " c LEFT JOIN project p ON p.Project_No = c.Project_No WHERE c.Equip_Id = @Equip_Id", new { Equip_Id }));
        }

        public List<AllocatedMeterDetails> GetEquipAllocatedMeterList(int Project_No, int Equip_Id, int GUID)
        {
            // Lists the meters allocated to the equipment, sorted by meter name.
            return ObjectSerilizer.ConvertToType<AllocatedMeterDetails>(DBConnectionBL.GetDataTable(
                MeterSelect + "ma.Equip_Id = @Equip_Id ORDER BY m.Meter_Name", new { Equip_Id }));
        }

        public List<AllocatedMeterDetails> GetMeterDetails(int Meter_Allocation_Id, int GUID)
        {
            return ObjectSerilizer.ConvertToType<AllocatedMeterDetails>(DBConnectionBL.GetDataTable(
                MeterSelect + "ma.Meter_Allocation_Id = @Meter_Allocation_Id", new { Meter_Allocation_Id }));
        }

        public List<TaskDetails> GetLogBookTaskList(int Project_No, int Equip_Id, int GUID, int Task_Status, string Task_Name, int PageIndex, int PageSize)
        {
            // A zero Project_No or Task_Status, or an empty Task_Name, each switch off their
            // filter. PageIndex and PageSize travel in the same parameter object as the filters.
            return ObjectSerilizer.ConvertToType<TaskDetails>(DBConnectionBL.GetDataTable(TaskSelect
                + @"AND (@Project_No = 0 OR Project_No = @Project_No) AND (@Task_Status = 0 OR Task_Status = @Task_Status)
                AND (COALESCE(@Task_Name, '') = '' OR Task_Name ILIKE '%' || @Task_Name || '%') ORDER BY Task_Id" + DBConnectionBL.Paging,
                new { Project_No, Equip_Id, Task_Status, Task_Name, PageIndex, PageSize }));
        }

        public List<TaskDetails> GetTaskDetails(int Equip_Id, int Task_Id)
        {
            return ObjectSerilizer.ConvertToType<TaskDetails>(DBConnectionBL.GetDataTable(TaskSelect + "AND Task_Id = @Task_Id", new { Equip_Id, Task_Id }));
        }

        private static object LogBookId(int logBookId)
        {
            // Returns the id when the entry exists, else null, which SaveLines reads as a refusal.
            return DBConnectionBL.ExecuteScalar("SELECT LogBook_Id FROM logbook WHERE LogBook_Id = @LogBook_Id", new { LogBook_Id = logBookId });
        }

        /// <summary>Replaces the lines of the saved header id (null: refused with the reason); the SQL binds @Id and the line's fields.</summary>
        private static string SaveLines<T>(object id, string reason, string delete, string insert, List<T> lines)
        {
            if (id == null)
                return "0#" + reason;
            // The header key is bound as @Id for both the delete and each insert, alongside the
            // line's own fields.
            DBConnectionBL.ReplaceLines(delete, insert, new { Id = id }, lines);
            return id + "#" + id;
        }
    }
}
