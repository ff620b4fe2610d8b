/*
 * Equipment group records, a filter to page and search them, and a row tying an equipment to its
 * group and asset. All three are plain data holders.
 */
namespace HighriseEntityFramework
{
    public class Equipment_Group
    {
        public int Group_Id { get; set; }
        public string Group_Name { get; set; }
        /// <summary>
        /// GUID is declared int, not System.Guid, so it holds a whole number and reads 0 when
        /// unset.
        /// </summary>
        public int GUID { get; set; }
        public int TOTAL_ROWS { get; set; }
    }

    public class EquipmentGroupFilter
    {
        public int Group_Id { get; set; }
        public string SearchText { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public int GUID { get; set; }
    }

    public class Equipment_AssetDetils
    {
        public int Equip_Id { get; set; }
        public string Equip_Code { get; set; }
        public string Equip_Name { get; set; }
        public int Group_Id { get; set; }
        public int Asset_No { get; set; }
        public string Asset_Name { get; set; }
        public int TOTAL_ROWS { get; set; }
    }
}
