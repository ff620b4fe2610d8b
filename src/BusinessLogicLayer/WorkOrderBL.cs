/*
 * Turns approved service requests into work orders, and work orders into equipment allocations.
 * OpenRequests selects the approved requests still free, which feed the lists used to build a work
 * order. SaveWo writes a pending order with its lines, ApproveCancelWO decides it, and AllocateWO
 * adds equipment_allocation rows for an approved order, the table OperationBL reads for current
 * projects.
 */
using System.Collections.Generic;
using System.Linq;
using HighriseEntityFramework;
using HighriseEntityFramework.WorkOrder;

namespace BusinessLogicLayer
{
    public class WorkOrderBL
    {
        /// <summary>Approved service requests that no work order (not cancelled) holds yet, by @Equip_Id and @Project_No.</summary>
        private const string OpenRequests = @" FROM service_request s LEFT JOIN equipment e ON e.Equip_Id = s.Equip_Id LEFT JOIN project p ON p.Project_No = s.Project_No
            WHERE s.Status = 1 AND NOT EXISTS (SELECT 1 FROM work_order_detail d JOIN work_order w ON w.WO_Id = d.WO_Id WHERE d.SR_Id = s.SR_Id AND w.Status <> 2)
            AND (@Equip_Id = 0 OR s.Equip_Id = @Equip_Id) AND (@Project_No = 0 OR s.Project_No = @Project_No)";

        /// <summary>
        /// Relies on OpenRequests opening with FROM. The maintenance type and the request's lines,
        /// joined with ", ", come from correlated subqueries, so a request with no lines has a null
        /// Description. Paging is built in, and no TOTAL_ROWS is returned.
        /// </summary>
        private const string Requests = @"SELECT s.SR_Id, s.SR_No, s.SR_Date::text AS SR_Date, s.Equip_Id, e.Equip_Name, s.Project_No,
            (SELECT m.Maintenance_Type_Name FROM maintenance_type m WHERE m.Maintenance_Type_Id = s.Maintenance_Type_Id) AS Maintenance_Type_Name,
            (SELECT string_agg(x.Description, ', ') FROM service_request_detail x WHERE x.SR_Id = s.SR_Id) AS Description"
            + OpenRequests + " ORDER BY s.SR_Id" + DBConnectionBL.Paging;

        public List<EquipmentRequestData> GetEquipmentRequestData(EquipmentRequestFilter filter)
        {
            // A request stays open while no work order other than a cancelled one (Status 2) lists
            // it. The window count is taken after GROUP BY: three open requests on equipment 5 in
            // project 2 plus one on equipment 6 give two rows, each with TOTAL_ROWS 2.
            return ObjectSerilizer.ConvertToType<EquipmentRequestData>(DBConnectionBL.GetDataTable(
                @"SELECT s.Equip_Id, e.Equip_Code, e.Equip_Name, s.Project_No, p.Project_Name, COUNT(*) OVER () AS TOTAL_ROWS"
                + OpenRequests + @" GROUP BY s.Equip_Id, e.Equip_Code, e.Equip_Name, s.Project_No, p.Project_Name
                ORDER BY s.Equip_Id, s.Project_No" + DBConnectionBL.Paging, filter));
        }

        public List<EquipmentServiceRequestData> GetEquipmentServiceRequestData(EquipmentRequestFilter filter)
        {
            return ObjectSerilizer.ConvertToType<EquipmentServiceRequestData>(DBConnectionBL.GetDataTable(Requests, filter));
        }

        public List<EquipmentServiceRequestData> GetEquipmentServiceRequestDataForWO(ServiceRequestFilter filter)
        {
            // This runs the same query as GetEquipmentServiceRequestData; the filter object must
            // supply @Equip_Id and @Project_No.
            return ObjectSerilizer.ConvertToType<EquipmentServiceRequestData>(DBConnectionBL.GetDataTable(Requests, filter));
        }

        /// <summary>Returns "WO_Id#WO_No#Contractor_Id"; only a pending work order can be changed.</summary>
        public string SaveWo(WorkOrderHeader wo)
        {
            // A new order gets today's date when WO_Date is empty, while an update then keeps the
            // stored date. The update matches only a pending (Status 0) order, so an approved or
            // cancelled one returns null.
            object id = DBConnectionBL.ExecuteScalar(wo.WO_Id == 0
                ? @"INSERT INTO work_order (WO_No, Contractor_Id, Project_No, WO_Date)
                    VALUES (@WO_No, @Contractor_Id, @Project_No, COALESCE(CAST(NULLIF(@WO_Date, '') AS date), CURRENT_DATE)) RETURNING WO_Id"
                : @"UPDATE work_order SET WO_No = @WO_No, Contractor_Id = @Contractor_Id, Project_No = @Project_No,
                    WO_Date = COALESCE(CAST(NULLIF(@WO_Date, '') AS date), WO_Date) WHERE WO_Id = @WO_Id AND Status = 0 RETURNING WO_Id", wo);
            if (id == null)
                return "0#Work order does not exist or is not pending#0";
            var key = new { WO_Id = (int)id };
            // The id is known only after the insert, so a second statement replaces a blank or
            // null WO_No with "WO-" and the id. For example, id 17 gives "WO-17" and a result
            // starting "17#WO-17#".
            object no = DBConnectionBL.ExecuteScalar("UPDATE work_order SET WO_No = COALESCE(NULLIF(WO_No, ''), 'WO-' || WO_Id) WHERE WO_Id = @WO_Id RETURNING WO_No", key);
            // Each line copies Equip_Id from its service request, so a line whose SR_Id matches no
            // request inserts nothing.
            DBConnectionBL.ReplaceLines("DELETE FROM work_order_detail WHERE WO_Id = @WO_Id", @"INSERT INTO work_order_detail (WO_Id, SR_Id, Equip_Id, Amount)
                SELECT @WO_Id, SR_Id, Equip_Id, @Amount FROM service_request WHERE SR_Id = @SR_Id", key, wo.lstWODetails);
            return id + "#" + no + "#" + wo.Contractor_Id;
        }

        public List<WOBrowseData> GetWOBrowseData(WOBrowseFilter filter)
        {
            // Amount sums the order's lines, or 0 when it has none.
            return ObjectSerilizer.ConvertToType<WOBrowseData>(DBConnectionBL.GetDataTable(
                @"SELECT w.WO_Id, w.WO_No, w.WO_Date::text AS WO_Date, w.Contractor_Id, c.Contractor_Name, w.Project_No, p.Project_Name, w.Status,
                COALESCE((SELECT SUM(d.Amount) FROM work_order_detail d WHERE d.WO_Id = w.WO_Id), 0) AS Amount, COUNT(*) OVER () AS TOTAL_ROWS
                FROM work_order w LEFT JOIN contractor c ON c.Contractor_Id = w.Contractor_Id LEFT JOIN project p ON p.Project_No = w.Project_No
                WHERE (@Contractor_Id = 0 OR w.Contractor_Id = @Contractor_Id) AND (@Project_No = 0 OR w.Project_No = @Project_No)
                AND (COALESCE(@SearchText, '') = '' OR w.WO_No ILIKE '%' || @SearchText || '%')
                ORDER BY w.WO_Id DESC" + DBConnectionBL.Paging, filter));
        }

        public WorkOrderHeader GetWODetailsData(WODetailsFilter filter)
        {
            // Both queries bind @WO_Id from the same filter, and the lines load only when the
            // header exists.
            WorkOrderHeader wo = ObjectSerilizer.ConvertToType<WorkOrderHeader>(DBConnectionBL.GetDataTable(
                @"SELECT w.WO_Id, w.WO_No, w.Contractor_Id, c.Contractor_Name, w.Project_No, w.WO_Date::text AS WO_Date, w.Status
                FROM work_order w LEFT JOIN contractor c ON c.Contractor_Id = w.Contractor_Id WHERE w.WO_Id = @WO_Id", filter)).FirstOrDefault();
            if (wo != null)
                wo.lstWODetails = ObjectSerilizer.ConvertToType<WorkOrderDetail>(DBConnectionBL.GetDataTable(
                    @"SELECT d.SR_Id, s.SR_No, d.Equip_Id, e.Equip_Name, d.Amount FROM work_order_detail d LEFT JOIN service_request s ON s.SR_Id = d.SR_Id
                    LEFT JOIN equipment e ON e.Equip_Id = d.Equip_Id WHERE d.WO_Id = @WO_Id ORDER BY d.WO_Detail_Id", filter));
            return wo;
        }

        /// <summary>Approves (Status 1) or cancels (Status 2) a pending work order; returns "WO_Id#WO_No#Status".</summary>
        public string ApproveCancelWO(ApproveCancelWOFilter filter)
        {
            // COALESCE keeps a null WO_No from turning the whole concatenation null, which the ??
            // would otherwise report as a refusal.
            return (string)DBConnectionBL.ExecuteScalar(@"UPDATE work_order SET Status = @Status WHERE WO_Id = @WO_Id AND Status = 0 AND @Status IN (1, 2)
                RETURNING WO_Id || '#' || COALESCE(WO_No, '') || '#' || Status", filter) ?? "0#Work order does not exist or is not pending#0";
        }

        /// <summary>Allocates the equipment of an approved work order to the filter's project (else the work order's) and store; returns the rows made.</summary>
        public int AllocateWO(AllocateWOFilter filter)
        {
            // Only an approved order (Status 1) yields rows, one per distinct equipment on its
            // lines, dated today. A zero @Project_No falls back to the order's project, and the
            // order's WO_Id is written into WO_No. Returns the count inserted, which is 0 for a
            // missing or unapproved order.
            return DBConnectionBL.ExecuteNonQuery(@"INSERT INTO equipment_allocation (Equip_Id, Project_No, Store_No, WO_No, Allocation_Date, Created_By)
                SELECT DISTINCT d.Equip_Id, COALESCE(NULLIF(@Project_No, 0), w.Project_No), @Store_No, w.WO_Id, CURRENT_DATE, @GUID
                FROM work_order w JOIN work_order_detail d ON d.WO_Id = w.WO_Id WHERE w.WO_Id = @WO_Id AND w.Status = 1", filter);
        }
    }
}
