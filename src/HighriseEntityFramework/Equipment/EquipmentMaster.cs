/*
 * Equipment data in two forms. Equipment_Master holds the group, category, manufacturer, company,
 * asset and Lib_No references as ints, and Equipment_DetailsSummary holds the matching names as
 * strings. Two small lists pair company numbers and asset numbers with their names.
 */
namespace HighriseEntityFramework
{
    public class Equipment_Master
    {
        public int Equip_Id { get; set; }
        public string Equip_Code { get; set; }
        public string Equip_Name { get; set; }
        public int Group_Id { get; set; }
        public int Equip_Category_Id { get; set; }
        public int Manufacturer_Id { get; set; }
        public int Company_No { get; set; }
        public int Asset_No { get; set; }
        public int Lib_No { get; set; }
        public int GUID { get; set; }
    }

    public class Equipment_DetailsSummary
    {
        public int Equip_Id { get; set; }
        public string Equip_Code { get; set; }
        public string Equip_Name { get; set; }
        public string Group_Name { get; set; }
        public string Equip_Category_Name { get; set; }
        public string Manufacturer_Name { get; set; }
        public string Company_Name { get; set; }
        public string Asset_Name { get; set; }
    }

    public class ComapnyList
    {
        public int Company_No { get; set; }
        public string Company_Name { get; set; }
    }

    /// <summary>
    /// Asset_List also carries Company_No, the same int that keys ComapnyList, so each asset row
    /// names its company by number.
    /// </summary>
    public class Asset_List
    {
        public int Asset_No { get; set; }
        public string Asset_Name { get; set; }
        public int Company_No { get; set; }
    }
}
