/*
 * A filter holding Equip_Id with paging fields and an int GUID. Beside it sits an allocation row
 * holding project, store, WO_No and both dates as strings, plus TOTAL_ROWS.
 */
namespace HighriseEntityFramework
{
    public class EquipmentTrackingFilter
    {
        public int Equip_Id { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public int GUID { get; set; }
    }

    public class EquipmentTrackingData
    {
        public int Allocation_Id { get; set; }
        public int Equip_Id { get; set; }
        public int Project_No { get; set; }
        public string Project_Name { get; set; }
        public int Store_No { get; set; }
        public int WO_No { get; set; }
        public string Allocation_Date { get; set; }
        /// <summary>
        /// Return_Date is a string and stays null until assigned.
        /// </summary>
        public string Return_Date { get; set; }
        public int TOTAL_ROWS { get; set; }
    }
}
