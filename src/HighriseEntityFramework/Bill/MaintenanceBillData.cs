/*
 * Row shapes for MB lookups: a per-equipment summary with WO_Lines and Amount, a per-line detail
 * keyed by WO_Detail_Id, a browse row of MB headers with their amounts and Status, and a row tying
 * an MB_Detail_Id to its WO and SR fields. All four hold data only. WO_No and SR_No are strings
 * here, while WO_Id and SR_Id are ints.
 */
namespace HighriseEntityFramework.Bill
{
    public class MaintenanceBillData
    {
        public int Equip_Id { get; set; }
        public string Equip_Code { get; set; }
        public string Equip_Name { get; set; }
        public int WO_Lines { get; set; }
        public decimal Amount { get; set; }
        public int TOTAL_ROWS { get; set; }
    }

    public class MaintenanceBillDetailsData
    {
        public int WO_Detail_Id { get; set; }
        public int WO_Id { get; set; }
        /// <summary>
        /// WO_No is a string in this class, unlike the int WO_No on the allocation and tracking
        /// rows, so moving a value between them needs a conversion.
        /// </summary>
        public string WO_No { get; set; }
        public string WO_Date { get; set; }
        public int SR_Id { get; set; }
        public string SR_No { get; set; }
        public int Equip_Id { get; set; }
        public string Equip_Name { get; set; }
        public decimal Amount { get; set; }
    }

    public class MaintenanceBillBrowseData
    {
        public int MB_Id { get; set; }
        public string MB_No { get; set; }
        public int Contractor_Id { get; set; }
        public string Contractor_Name { get; set; }
        public int Project_No { get; set; }
        public string Project_Name { get; set; }
        public string MB_Date { get; set; }
        public decimal Gross_Amount { get; set; }
        public decimal Tax_Percent { get; set; }
        public decimal Tax_Amount { get; set; }
        public decimal Net_Amount { get; set; }
        /// <summary>
        /// Status is a plain int with no enum behind it, so this class does not define which values
        /// it may take.
        /// </summary>
        public int Status { get; set; }
        public int TOTAL_ROWS { get; set; }
    }

    public class MaintenanceBillServiceRequestData
    {
        /// <summary>
        /// Compared with MaintenanceBillDetailsData, this row adds MB_Detail_Id and drops WO_Id and
        /// WO_Date. The remaining fields share their names and types.
        /// </summary>
        public int MB_Detail_Id { get; set; }
        public int WO_Detail_Id { get; set; }
        public string WO_No { get; set; }
        public int SR_Id { get; set; }
        public string SR_No { get; set; }
        public int Equip_Id { get; set; }
        public string Equip_Name { get; set; }
        public decimal Amount { get; set; }
    }
}
