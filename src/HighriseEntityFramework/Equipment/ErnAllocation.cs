/*
 * Shapes for GRN lookup and ERN saving. GrnAllocationFilter narrows by GRN_No and Project_No, and
 * GrnAllocationData gives the equipment on each GRN line. ERNAllocationList wraps many ERNData
 * rows with a single GUID, so a batch travels as one object.
 */
using System.Collections.Generic;

namespace HighriseEntityFramework
{
    public class GrnAllocationFilter
    {
        /// <summary>
        /// GRN_No is a string here, while Project_No and GUID are ints.
        /// </summary>
        public string GRN_No { get; set; }
        public int Project_No { get; set; }
        public int GUID { get; set; }
    }

    public class GrnAllocationData
    {
        public int GRN_Line_Id { get; set; }
        public string GRN_No { get; set; }
        public string GRN_Date { get; set; }
        public int Project_No { get; set; }
        public int Equip_Id { get; set; }
        public string Equip_Code { get; set; }
        public string Equip_Name { get; set; }
    }

    /// <summary>A row of an equipment return note (ERN).</summary>
    public class ERNData
    {
        public int ERN_Id { get; set; }
        public string ERN_No { get; set; }
        public string ERN_Date { get; set; }
        public int Equip_Id { get; set; }
        public string Equip_Code { get; set; }
        public string Equip_Name { get; set; }
        public int Project_No { get; set; }
        public string Project_Name { get; set; }
        public int Store_No { get; set; }
        public string Remarks { get; set; }
    }

    public class ERNAllocationList
    {
        /// <summary>
        /// lstErnData has no initializer, so it is null until set, and code adding rows has to
        /// create the list first.
        /// </summary>
        public List<ERNData> lstErnData { get; set; }
        public int GUID { get; set; }
    }
}
