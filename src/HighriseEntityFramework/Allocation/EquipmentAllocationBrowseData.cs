/*
 * Flat row shapes for equipment allocation data: a browse row carrying names, remarks and
 * TOTAL_ROWS, and two narrower rows that hold the same equipment, project and date fields and
 * differ only in carrying WO_No or Store_No. They hold data only. Unset ints read 0 and unset
 * strings read null, and the dates are strings, so no date format is checked here.
 */
namespace HighriseEntityFramework.Allocation
{
    public class EquipmentAllocationBrowseData
    {
        public int Allocation_Id { get; set; }
        public int Equip_Id { get; set; }
        public string Equip_Name { get; set; }
        public int Project_No { get; set; }
        public string Project_Name { get; set; }
        public int Store_No { get; set; }
        public int WO_No { get; set; }
        public string Allocation_Date { get; set; }
        public string Return_Date { get; set; }
        public string Remarks { get; set; }
        public int TOTAL_ROWS { get; set; }
    }

    public class WODetails_ForERN
    {
        public int Allocation_Id { get; set; }
        public int WO_No { get; set; }
        public int Equip_Id { get; set; }
        public string Equip_Name { get; set; }
        public int Project_No { get; set; }
        public string Allocation_Date { get; set; }
    }

    public class AllocationDetails_ForERN
    {
        public int Allocation_Id { get; set; }
        public int Store_No { get; set; }
        public int Equip_Id { get; set; }
        public string Equip_Name { get; set; }
        public int Project_No { get; set; }
        public string Allocation_Date { get; set; }
    }
}
