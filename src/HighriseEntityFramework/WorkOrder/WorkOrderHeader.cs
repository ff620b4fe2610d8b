/*
 * Models a work order as one header with a list of priced service request lines. A save sends the
 * whole order in one object, and a detail lookup returns it the same way.
 */
using System.Collections.Generic;

namespace HighriseEntityFramework.WorkOrder
{
    /// <summary>A work order with its service request lines (saved by SaveWo, returned by GetWODetailsData).</summary>
    public class WorkOrderHeader
    {
        public int WO_Id { get; set; }
        public string WO_No { get; set; }
        public int Contractor_Id { get; set; }
        public string Contractor_Name { get; set; }
        public int Project_No { get; set; }
        public string WO_Date { get; set; }
        public int Status { get; set; }
        public int GUID { get; set; }
        /// <summary>
        /// The list is not initialised, so it stays null until it is set. Code that walks the lines
        /// must handle null as well as an empty list.
        /// </summary>
        public List<WorkOrderDetail> lstWODetails { get; set; }
    }

    public class WorkOrderDetail
    {
        public int SR_Id { get; set; }
        public string SR_No { get; set; }
        public int Equip_Id { get; set; }
        public string Equip_Name { get; set; }
        public decimal Amount { get; set; }
    }
}
