/*
 * Produces maintenance bills from approved work-order lines. The two readers share ToBill to list
 * the lines not yet on any bill, either summed per equipment or line by line. SaveMaintenanceBill
 * then writes the bill header and replaces its detail and item lines. A bill can be edited,
 * approved or deleted only while its Status is 0, and approval sets it to 1. The browse methods
 * read saved bills, their lines and their items back.
 */
using System;
using System.Collections.Generic;
using HighriseEntityFramework;
using HighriseEntityFramework.Bill;

namespace BusinessLogicLayer
{
    public class MaintenanceBillBL
    {
        // Work order lines of approved work orders not yet on a bill.
        private const string ToBill = @" FROM work_order w JOIN work_order_detail d ON d.WO_Id = w.WO_Id LEFT JOIN equipment e ON e.Equip_Id = d.Equip_Id
            LEFT JOIN service_request s ON s.SR_Id = d.SR_Id WHERE w.Status = 1 AND (@Contractor_Id = 0 OR w.Contractor_Id = @Contractor_Id) AND (@Project_No = 0 OR w.Project_No = @Project_No)
            AND (@Equip_Id = 0 OR d.Equip_Id = @Equip_Id) AND NOT EXISTS (SELECT 1 FROM maintenance_bill_detail m WHERE m.WO_Detail_Id = d.WO_Detail_Id)";

        public List<MaintenanceBillData> GetMaintenanceBillData(EquipmentRequestFilter filter)
        {
            // Groups the unbilled lines by equipment: WO_Lines counts the lines and Amount sums
            // them. COUNT(*) OVER () runs after GROUP BY, so it counts equipment groups, not
            // lines. Example: five lines over two machines give rows of 3 and 2 lines, each with
            // TOTAL_ROWS 2. ToBill's NOT EXISTS leaves out any line already on a bill, pending or
            // approved.
            return ObjectSerilizer.ConvertToType<MaintenanceBillData>(DBConnectionBL.GetDataTable(
                "SELECT d.Equip_Id, e.Equip_Code, e.Equip_Name, COUNT(*) AS WO_Lines, SUM(d.Amount) AS Amount, COUNT(*) OVER () AS TOTAL_ROWS"
                + ToBill + " GROUP BY d.Equip_Id, e.Equip_Code, e.Equip_Name ORDER BY d.Equip_Id" + DBConnectionBL.Paging, filter));
        }

        public List<MaintenanceBillDetailsData> GetMaintenanceBillDetailsData(EquipmentRequestFilter filter)
        {
            // Returns the same unbilled lines ungrouped, one row per work-order line, ordered by
            // work order, with no paging.
            return ObjectSerilizer.ConvertToType<MaintenanceBillDetailsData>(DBConnectionBL.GetDataTable(
                @"SELECT d.WO_Detail_Id, w.WO_Id, w.WO_No, w.WO_Date::text AS WO_Date, d.SR_Id, s.SR_No, d.Equip_Id, e.Equip_Name, d.Amount"
                + ToBill + " ORDER BY w.WO_Id, d.WO_Detail_Id", filter));
        }

        /// <summary>Saves the header, then replaces its lines; returns "MB_Id#MB_No".</summary>
        public string SaveMaintenanceBill(MBHeader header)
        {
            // A new bill takes its id from the table's serial sequence first, so MB_No can be
            // built from it in the same statement. Id 42 gives MB_No "MB-42" and returns
            // "42#MB-42". An update touches only a bill still at Status 0 and never changes MB_No.
            // COALESCE stops a null MB_No from turning the whole returned text into NULL.
            object result = DBConnectionBL.ExecuteScalar(header.MB_Id == 0
                ? @"WITH n AS (SELECT nextval(pg_get_serial_sequence('maintenance_bill', 'mb_id')) AS Id)
                    INSERT INTO maintenance_bill (MB_Id, MB_No, Contractor_Id, Project_No, MB_Date, Gross_Amount, Tax_Percent, Tax_Amount, Net_Amount, Store_Id)
                    SELECT Id, 'MB-' || Id, @Contractor_Id, @Project_No, CAST(NULLIF(@MB_Date, '') AS date), @Gross_Amount, @Tax_Percent, @Tax_Amount, @Net_Amount, @Store_Id
                    FROM n RETURNING MB_Id || '#' || MB_No"
                : @"UPDATE maintenance_bill SET Contractor_Id = @Contractor_Id, Project_No = @Project_No, MB_Date = CAST(NULLIF(@MB_Date, '') AS date),
                    Gross_Amount = @Gross_Amount, Tax_Percent = @Tax_Percent, Tax_Amount = @Tax_Amount, Net_Amount = @Net_Amount, Store_Id = @Store_Id
                    WHERE MB_Id = @MB_Id AND Status = 0 RETURNING MB_Id || '#' || COALESCE(MB_No, '')", header);
            // No result means the update found no pending bill with that id. The lines are then
            // left as they were.
            if (result == null)
                return "0#Bill does not exist or is approved";
            // The id is the text before the first '#', which works for new and updated bills
            // alike.
            var id = new { MB_Id = Convert.ToInt32(result.ToString().Split('#')[0]) };
            // ReplaceLines gets the statement that clears this bill's detail rows, the insert for
            // one line, the id object and the new lines. For a new bill the delete matches
            // nothing.
            DBConnectionBL.ReplaceLines("DELETE FROM maintenance_bill_detail WHERE MB_Id = @MB_Id",
                "INSERT INTO maintenance_bill_detail (MB_Id, WO_Detail_Id, Amount) VALUES (@MB_Id, @WO_Detail_Id, @Amount)", id, header.lstDetails);
            // Items go through the same replacement, after the details.
            DBConnectionBL.ReplaceLines("DELETE FROM maintenance_bill_item WHERE MB_Id = @MB_Id",
                "INSERT INTO maintenance_bill_item (MB_Id, Item_Name, Qty, Rate, Amount) VALUES (@MB_Id, @Item_Name, @Qty, @Rate, @Amount)", id, header.lstItems);
            return result.ToString();
        }

        public List<MaintenanceBillBrowseData> GetMaintenanceBillDataForBrowse(MBBrowseFilter filter)
        {
            return ObjectSerilizer.ConvertToType<MaintenanceBillBrowseData>(DBConnectionBL.GetDataTable(
                @"SELECT b.MB_Id, b.MB_No, b.Contractor_Id, c.Contractor_Name, b.Project_No, p.Project_Name, b.MB_Date::text AS MB_Date, b.Gross_Amount,
                b.Tax_Percent, b.Tax_Amount, b.Net_Amount, b.Status, COUNT(*) OVER () AS TOTAL_ROWS
                FROM maintenance_bill b LEFT JOIN contractor c ON c.Contractor_Id = b.Contractor_Id LEFT JOIN project p ON p.Project_No = b.Project_No
                WHERE (@Contractor_Id = 0 OR b.Contractor_Id = @Contractor_Id) AND (@Project_No = 0 OR b.Project_No = @Project_No)
                AND (COALESCE(@SearchText, '') = '' OR b.MB_No ILIKE '%' || @SearchText || '%') ORDER BY b.MB_Id DESC" + DBConnectionBL.Paging, filter));
        }

        public List<MaintenanceBillServiceRequestData> GetMaintenanceBillDetailsDataForBrowse(MBBrowseDetailsFilter filter)
        {
            return ObjectSerilizer.ConvertToType<MaintenanceBillServiceRequestData>(DBConnectionBL.GetDataTable(
                @"SELECT m.MB_Detail_Id, m.WO_Detail_Id, w.WO_No, d.SR_Id, s.SR_No, d.Equip_Id, e.Equip_Name, m.Amount
                FROM maintenance_bill_detail m JOIN work_order_detail d ON d.WO_Detail_Id = m.WO_Detail_Id LEFT JOIN work_order w ON w.WO_Id = d.WO_Id
                LEFT JOIN service_request s ON s.SR_Id = d.SR_Id LEFT JOIN equipment e ON e.Equip_Id = d.Equip_Id
                WHERE m.MB_Id = @MB_Id ORDER BY m.MB_Detail_Id", filter));
        }

        public List<MBItem> GetMaintenanceBillItemData(MBBrowseDetailsItemFilter filter)
        {
            return ObjectSerilizer.ConvertToType<MBItem>(DBConnectionBL.GetDataTable(
                "SELECT MB_Item_Id, Item_Name, Qty, Rate, Amount FROM maintenance_bill_item WHERE MB_Id = @MB_Id ORDER BY MB_Item_Id", filter));
        }

        /// <summary>Approves a pending bill; returns "MB_Id#MB_No#Net_Amount".</summary>
        public string ApproveBill(ApproveDeleteBillFilter filter)
        {
            object result = DBConnectionBL.ExecuteScalar(@"UPDATE maintenance_bill SET Status = 1 WHERE MB_Id = @MB_Id AND Status = 0
                RETURNING MB_Id || '#' || COALESCE(MB_No, '') || '#' || Net_Amount", filter);
            // Only a bill at Status 0 moves to 1, so approving the same bill twice fails the
            // second time. A success joins the id, MB_No and the net amount with '#'.
            return result == null ? "0#Bill does not exist or is approved#0" : result.ToString();
        }

        /// <summary>Deletes a pending bill and its lines; returns the count deleted (0 when approved or unknown).</summary>
        public int DeleteBill(ApproveDeleteBillFilter filter)
        {
            // All three data-modifying CTEs run, even though only b is selected. d and i remove
            // lines only for an id that b actually deleted, so an approved or unknown bill keeps
            // its lines and the count is 0 rather than 1.
            return Convert.ToInt32(DBConnectionBL.ExecuteScalar(@"WITH b AS (DELETE FROM maintenance_bill WHERE MB_Id = @MB_Id AND Status = 0 RETURNING MB_Id),
                d AS (DELETE FROM maintenance_bill_detail WHERE MB_Id IN (SELECT MB_Id FROM b)),
                i AS (DELETE FROM maintenance_bill_item WHERE MB_Id IN (SELECT MB_Id FROM b))
                SELECT COUNT(*) FROM b", filter));
        }
    }
}
