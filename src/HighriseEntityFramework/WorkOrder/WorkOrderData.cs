/*
 * Holds the row shapes that the work order screens receive: equipment that can be put on a
 * request, service requests of an equipment, and work orders in a paged browse list. Each is a
 * plain bag of settable properties with no logic.
 */
namespace HighriseEntityFramework.WorkOrder
{
    public class EquipmentRequestData
    {
        public int Equip_Id { get; set; }
        public string Equip_Code { get; set; }
        public string Equip_Name { get; set; }
        public int Project_No { get; set; }
        public string Project_Name { get; set; }
        /// <summary>
        /// TOTAL_ROWS is a field on each row rather than on a list, so the count travels with every
        /// row. An empty page therefore carries no count at all.
        /// </summary>
        public int TOTAL_ROWS { get; set; }
    }

    public class EquipmentServiceRequestData
    {
        public int SR_Id { get; set; }
        public string SR_No { get; set; }
        /// <summary>
        /// The date is kept as text, so no parsing or time zone handling happens here. Its format
        /// is whatever the producer wrote.
        /// </summary>
        public string SR_Date { get; set; }
        public int Equip_Id { get; set; }
        public string Equip_Name { get; set; }
        public int Project_No { get; set; }
        public string Maintenance_Type_Name { get; set; }
        public string Description { get; set; }
    }

    public class WOBrowseData
    {
        public int WO_Id { get; set; }
        public string WO_No { get; set; }
        public string WO_Date { get; set; }
        public int Contractor_Id { get; set; }
        public string Contractor_Name { get; set; }
        public int Project_No { get; set; }
        public string Project_Name { get; set; }
        public int Status { get; set; }
        public decimal Amount { get; set; }
        public int TOTAL_ROWS { get; set; }
    }
}
