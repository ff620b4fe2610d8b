/*
 * Handles maintenance lookups, service requests with their approval, service request masters by
 * equipment, frequency and maintenance type, and a contractor's work orders. Requests and masters
 * are headers with description lines. A save writes the header first and, only when a key comes
 * back, replaces the lines under that key through ReplaceLines. Status 0 marks a pending request,
 * approval moves it to 1 or 2, and an approved request can no longer be deleted.
 */
using System.Collections.Generic;
using System.Linq;
using HighriseEntityFramework;
using HighriseEntityFramework.ServiceRequest;

namespace BusinessLogicLayer
{
    public class ServiceRequestBl
    {
        private const string MasterSelect = @"SELECT r.SRM_Id, r.Equip_Id, e.Equip_Code, e.Equip_Name, r.Frequency_Id, f.Frequency_Name, r.Maintenance_Type_Id,
            m.Maintenance_Type_Name, r.Remarks, COUNT(*) OVER () AS TOTAL_ROWS
            FROM service_request_master r LEFT JOIN equipment e ON e.Equip_Id = r.Equip_Id LEFT JOIN frequency f ON f.Frequency_Id = r.Frequency_Id
            LEFT JOIN maintenance_type m ON m.Maintenance_Type_Id = r.Maintenance_Type_Id
            WHERE (@Equip_Id = 0 OR r.Equip_Id = @Equip_Id) AND (@Frequency_Id = 0 OR r.Frequency_Id = @Frequency_Id) ORDER BY r.SRM_Id DESC";

        public List<Maintenance_TypeList> GetMaintenanceTypeList()
        {
            return ObjectSerilizer.ConvertToType<Maintenance_TypeList>(DBConnectionBL.GetDataTable(
                "SELECT Maintenance_Type_Id, Maintenance_Type_Name FROM maintenance_type ORDER BY Maintenance_Type_Name"));
        }

        public List<FrequencyList> GetFrequencyList()
        {
            return ObjectSerilizer.ConvertToType<FrequencyList>(DBConnectionBL.GetDataTable(
                "SELECT Frequency_Id, Frequency_Name FROM frequency ORDER BY Frequency_Id"));
        }

        public List<ServiceRequestUsersList> ServiceRequestUsersList()
        {
            return ObjectSerilizer.ConvertToType<ServiceRequestUsersList>(DBConnectionBL.GetDataTable(
                "SELECT User_Id, User_Name FROM users ORDER BY User_Name"));
        }

        public List<ServiceRequestBrowseData> GetServiceRequestBrowseData(ServiceRequestFilter filter)
        {
            // SR_Date is returned as text; TOTAL_ROWS counts every matching request before the
            // page is cut.
            return ObjectSerilizer.ConvertToType<ServiceRequestBrowseData>(DBConnectionBL.GetDataTable(
                @"SELECT s.SR_Id, s.SR_No, s.Equip_Id, e.Equip_Code, e.Equip_Name, s.Project_No, p.Project_Name, s.Maintenance_Type_Id, m.Maintenance_Type_Name,
                s.SR_Date::text AS SR_Date, s.Assigned_To, u.User_Name, s.Status, COUNT(*) OVER () AS TOTAL_ROWS
                FROM service_request s LEFT JOIN equipment e ON e.Equip_Id = s.Equip_Id LEFT JOIN project p ON p.Project_No = s.Project_No
                LEFT JOIN maintenance_type m ON m.Maintenance_Type_Id = s.Maintenance_Type_Id LEFT JOIN users u ON u.User_Id = s.Assigned_To
                WHERE (@Equip_Id = 0 OR s.Equip_Id = @Equip_Id) AND (@Project_No = 0 OR s.Project_No = @Project_No)
                ORDER BY s.SR_Id DESC" + DBConnectionBL.Paging, filter));
        }

        /// <summary>Work orders of a contractor with Status = IsApprove (0 pending, 1 approved).</summary>
        public List<WOList> GetWOList(int ContractorId, int IsApprove)
        {
            // Status must equal IsApprove exactly, so no single value lists every status.
            return ObjectSerilizer.ConvertToType<WOList>(DBConnectionBL.GetDataTable(
                @"SELECT WO_Id, WO_No, Contractor_Id, Project_No, WO_Date::text AS WO_Date, Status FROM work_order
                WHERE Contractor_Id = @ContractorId AND Status = @IsApprove ORDER BY WO_Id DESC", new { ContractorId, IsApprove }));
        }

        /// <summary>Deletes a request that is not approved with its lines; 0 when refused.</summary>
        public int DeleteServiceRequest(ServiceRequestDeleteFilter filter)
        {
            // The Status <> 1 test deletes pending and rejected requests but keeps approved ones.
            // Lines are removed in a second statement, only after the header delete reports a row,
            // so a refused delete leaves them in place.
            int deleted = DBConnectionBL.ExecuteNonQuery("DELETE FROM service_request WHERE SR_Id = @SR_Id AND Status <> 1", filter);
            if (deleted > 0)
                DBConnectionBL.ExecuteNonQuery("DELETE FROM service_request_detail WHERE SR_Id = @SR_Id", filter);
            return deleted;
        }

        public List<ServiceRequestMasterBrowseData> GetServiceRequestMasterList(int GUID, int Equip_Id)
        {
            // Only equipment and user are set; every other member of the filter keeps its default
            // value.
            return GetServiceRequestMasterBrowseData(new ServiceRequestMasterFilter { Equip_Id = Equip_Id, GUID = GUID });
        }

        /// <summary>Returns "SR_Id#SR_No"; a new request is numbered SR-<id>.</summary>
        public string SaveServiceRequest(ServiceRequestHeader request)
        {
            // A new request first draws the next sr_id sequence value in a CTE, so one number
            // fills both SR_Id and SR_No. For example, value 42 gives SR_No "SR-42" and the result
            // "42#SR-42". An update changes neither SR_No nor Status.
            object saved = DBConnectionBL.ExecuteScalar(request.SR_Id == 0
                ? @"WITH n AS (SELECT nextval(pg_get_serial_sequence('service_request', 'sr_id')) AS Id)
                    INSERT INTO service_request (SR_Id, SR_No, Equip_Id, Project_No, Maintenance_Type_Id, SR_Date, Assigned_To, Remarks, Created_By)
                    SELECT Id, 'SR-' || Id, @Equip_Id, @Project_No, @Maintenance_Type_Id, CAST(NULLIF(@SR_Date, '') AS date), @Assigned_To, @Remarks, @GUID FROM n
                    RETURNING concat(SR_Id, '#', SR_No)"
                : @"UPDATE service_request SET Equip_Id = @Equip_Id, Project_No = @Project_No, Maintenance_Type_Id = @Maintenance_Type_Id,
                    SR_Date = CAST(NULLIF(@SR_Date, '') AS date), Assigned_To = @Assigned_To, Remarks = @Remarks
                    WHERE SR_Id = @SR_Id RETURNING concat(SR_Id, '#', SR_No)", request);
            // Null means the update found no request, and the lines are left untouched.
            if (saved == null)
                return "0#Service request does not exist";
            // The key for the lines is parsed from the left of the returned "id#no" text.
            var id = new { SR_Id = int.Parse(saved.ToString().Split('#')[0]) };
            DBConnectionBL.ReplaceLines("DELETE FROM service_request_detail WHERE SR_Id = @SR_Id",
                "INSERT INTO service_request_detail (SR_Id, Description) VALUES (@SR_Id, @Description)", id, request.lstDetails);
            return saved.ToString();
        }

        /// <summary>Sets a pending request to filter.Status (1 approved, 2 rejected); returns "SR_Id#SR_No#Status".</summary>
        public string ApproveServiceRequest(ServiceRequestApproveFilter filter)
        {
            // Only a pending request changes, and only to 1 or 2; approving request 42 returns
            // "42#SR-42#1". An unknown id, an already decided request or a Status of 3 updates
            // nothing and gets the fixed refusal.
            object result = DBConnectionBL.ExecuteScalar(@"UPDATE service_request SET Status = @Status
                WHERE SR_Id = @SR_Id AND Status = 0 AND @Status IN (1, 2) RETURNING concat(SR_Id, '#', SR_No, '#', Status)", filter);
            return result == null ? "0#Service request is not pending#0" : result.ToString();
        }

        public List<ServiceRequestMasterBrowseData> GetServiceRequestMasterBrowseData(ServiceRequestMasterFilter filter)
        {
            return ObjectSerilizer.ConvertToType<ServiceRequestMasterBrowseData>(DBConnectionBL.GetDataTable(MasterSelect + DBConnectionBL.Paging, filter));
        }

        /// <summary>Saves a master and its lines; returns SRM_Id, 0 when the id does not exist.</summary>
        public int SaveServiceRequestMaster(ServiceRequestMasterHeader master)
        {
            // A zero SRM_Id inserts with @GUID as Created_By. Otherwise the update returns null
            // for an unknown id, and the method returns 0 without touching the lines.
            object saved = DBConnectionBL.ExecuteScalar(master.SRM_Id == 0
                ? @"INSERT INTO service_request_master (Equip_Id, Frequency_Id, Maintenance_Type_Id, Remarks, Created_By)
                    VALUES (@Equip_Id, @Frequency_Id, @Maintenance_Type_Id, @Remarks, @GUID) RETURNING SRM_Id"
                : @"UPDATE service_request_master SET Equip_Id = @Equip_Id, Frequency_Id = @Frequency_Id, Maintenance_Type_Id = @Maintenance_Type_Id,
                    Remarks = @Remarks WHERE SRM_Id = @SRM_Id RETURNING SRM_Id", master);
            if (saved == null)
                return 0;
            // The cast unboxes the returned key directly, so it relies on the column arriving as a
            // 32-bit integer.
            var id = new { SRM_Id = (int)saved };
            DBConnectionBL.ReplaceLines("DELETE FROM service_request_master_detail WHERE SRM_Id = @SRM_Id",
                "INSERT INTO service_request_master_detail (SRM_Id, Description) VALUES (@SRM_Id, @Description)", id, master.lstDetails);
            return id.SRM_Id;
        }

        public int DeleteServiceRequestMaster(ServiceRequestApproveFilter filter)
        {
            // The header is deleted first, and its lines only when a header row was removed;
            // ServiceRequestApproveFilter supplies @SRM_Id.
            int deleted = DBConnectionBL.ExecuteNonQuery("DELETE FROM service_request_master WHERE SRM_Id = @SRM_Id", filter);
            if (deleted > 0)
                DBConnectionBL.ExecuteNonQuery("DELETE FROM service_request_master_detail WHERE SRM_Id = @SRM_Id", filter);
            return deleted;
        }

        /// <summary>One master with its lines; null when it does not exist.</summary>
        public ServiceRequestMasterHeader GetSRMDetails(int SRMId, int GUID)
        {
            // FirstOrDefault gives null when no master matches, and the lines are then not
            // queried. Otherwise the loaded master serves as the parameter object, supplying
            // @SRM_Id for its lines.
            ServiceRequestMasterHeader master = ObjectSerilizer.ConvertToType<ServiceRequestMasterHeader>(DBConnectionBL.GetDataTable(
                "SELECT SRM_Id, Equip_Id, Frequency_Id, Maintenance_Type_Id, Remarks FROM service_request_master WHERE SRM_Id = @SRMId", new { SRMId })).FirstOrDefault();
            if (master != null)
                master.lstDetails = ObjectSerilizer.ConvertToType<ServiceRequestMasterDetail>(DBConnectionBL.GetDataTable(
                    "SELECT SRM_Detail_Id, Description FROM service_request_master_detail WHERE SRM_Id = @SRM_Id ORDER BY SRM_Detail_Id", master));
            return master;
        }
    }
}
