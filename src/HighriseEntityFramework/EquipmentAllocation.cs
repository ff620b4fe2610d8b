/*
 * An allocation record of equipment to a project and store, a paged filter on equipment, project
 * and store, and two ERN lookup filters that differ only in whether WO_No is included. All four
 * are data only, and ints left unset read 0.
 */
namespace HighriseEntityFramework
{
    public class EquipmentAllocation
    {
        public int Allocation_Id { get; set; }
        public int Equip_Id { get; set; }
        public int Project_No { get; set; }
        public int Store_No { get; set; }
        public int WO_No { get; set; }
        public string Allocation_Date { get; set; }
        /// <summary>
        /// Return_Date is a string that stays null until assigned.
        /// </summary>
        public string Return_Date { get; set; }
        public string Remarks { get; set; }
        public int GUID { get; set; }
    }

    public class EquipmentAllocationFilter
    {
        public int Equip_Id { get; set; }
        public int Project_No { get; set; }
        public int Store_No { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }

    public class ERNDetailsFilter
    {
        public int Equip_Id { get; set; }
        public int Project_No { get; set; }
        public int Store_No { get; set; }
        public int WO_No { get; set; }
    }

    public class ERNDetails_ReturnfromEquipStoreFilter
    {
        public int Equip_Id { get; set; }
        public int Project_No { get; set; }
        public int Store_No { get; set; }
    }
}
