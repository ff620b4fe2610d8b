/*
 * Service request shapes: lookups for maintenance types, frequencies, users and WO numbers, a
 * request header with description lines for saving, browse rows, and filters for deleting,
 * approving and paging. A second set keyed by SRM_Id mirrors the request but has a Frequency_Id
 * where the request has a project, a date and an assignee.
 */
using System.Collections.Generic;

namespace HighriseEntityFramework.ServiceRequest
{
    public class Maintenance_TypeList
    {
        public int Maintenance_Type_Id { get; set; }
        public string Maintenance_Type_Name { get; set; }
    }

    public class FrequencyList
    {
        public int Frequency_Id { get; set; }
        public string Frequency_Name { get; set; }
    }

    public class ServiceRequestUsersList
    {
        public int User_Id { get; set; }
        public string User_Name { get; set; }
    }

    public class WOList
    {
        public int WO_Id { get; set; }
        public string WO_No { get; set; }
        public int Contractor_Id { get; set; }
        public int Project_No { get; set; }
        public string WO_Date { get; set; }
        /// <summary>
        /// Status is a plain int, and this class does not define its values.
        /// </summary>
        public int Status { get; set; }
    }

    public class ServiceRequestHeader
    {
        public int SR_Id { get; set; }
        public int Equip_Id { get; set; }
        public int Project_No { get; set; }
        public int Maintenance_Type_Id { get; set; }
        public string SR_Date { get; set; }
        /// <summary>
        /// Assigned_To is an int id. ServiceRequestBrowseData pairs it with User_Name.
        /// </summary>
        public int Assigned_To { get; set; }
        public string Remarks { get; set; }
        public int GUID { get; set; }
        /// <summary>
        /// lstDetails is null until assigned. Each ServiceRequestDetail holds only its id and
        /// Description, with no SR_Id, so a line is tied to its header only by sitting in this
        /// list.
        /// </summary>
        public List<ServiceRequestDetail> lstDetails { get; set; }
    }

    public class ServiceRequestDetail
    {
        public int SR_Detail_Id { get; set; }
        public string Description { get; set; }
    }

    public class ServiceRequestBrowseData
    {
        public int SR_Id { get; set; }
        public string SR_No { get; set; }
        public int Equip_Id { get; set; }
        public string Equip_Code { get; set; }
        public string Equip_Name { get; set; }
        public int Project_No { get; set; }
        public string Project_Name { get; set; }
        public int Maintenance_Type_Id { get; set; }
        public string Maintenance_Type_Name { get; set; }
        public string SR_Date { get; set; }
        public int Assigned_To { get; set; }
        public string User_Name { get; set; }
        /// <summary>
        /// Status here is an int with no enum, so its values are not defined by this class.
        /// </summary>
        public int Status { get; set; }
        public int TOTAL_ROWS { get; set; }
    }

    public class ServiceRequestDeleteFilter
    {
        public int SR_Id { get; set; }
        public int GUID { get; set; }
    }

    /// <summary>Approve (Status 1) or reject (Status 2) a request by SR_Id; delete a master by SRM_Id.</summary>
    public class ServiceRequestApproveFilter
    {
        public int SR_Id { get; set; }
        /// <summary>
        /// Both ids read 0 when not set, so a caller filling only one leaves the other at 0.
        /// </summary>
        public int SRM_Id { get; set; }
        public int Status { get; set; }
        public int GUID { get; set; }
    }

    /// <summary>
    /// Pages the SRM records and narrows them by equipment and frequency, and carries an int GUID.
    /// </summary>
    public class ServiceRequestMasterFilter
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public int Equip_Id { get; set; }
        public int Frequency_Id { get; set; }
        public int GUID { get; set; }
    }

    public class ServiceRequestMasterHeader
    {
        public int SRM_Id { get; set; }
        public int Equip_Id { get; set; }
        public int Frequency_Id { get; set; }
        public int Maintenance_Type_Id { get; set; }
        public string Remarks { get; set; }
        public int GUID { get; set; }
        /// <summary>
        /// lstDetails starts null, and ServiceRequestMasterDetail lines likewise carry no SRM_Id of
        /// their own.
        /// </summary>
        public List<ServiceRequestMasterDetail> lstDetails { get; set; }
    }

    public class ServiceRequestMasterDetail
    {
        public int SRM_Detail_Id { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// Pairs each id with its display name (equipment code and name, frequency name, maintenance
    /// type name) beside TOTAL_ROWS.
    /// </summary>
    public class ServiceRequestMasterBrowseData
    {
        public int SRM_Id { get; set; }
        public int Equip_Id { get; set; }
        public string Equip_Code { get; set; }
        public string Equip_Name { get; set; }
        public int Frequency_Id { get; set; }
        public string Frequency_Name { get; set; }
        public int Maintenance_Type_Id { get; set; }
        public string Maintenance_Type_Name { get; set; }
        public string Remarks { get; set; }
        public int TOTAL_ROWS { get; set; }
    }
}
