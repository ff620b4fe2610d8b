/*
 * Row shapes for four master lists: equipment categories, statutory items, store types and stores.
 * Each row carries TOTAL_ROWS, and the store row repeats Store_Type_Name and Project_Name beside
 * their ids.
 */
namespace HighriseEntityFramework.Master
{
    public class EquipmentCategoryList
    {
        public int Equip_Category_Id { get; set; }
        public string Equip_Category_Name { get; set; }
        /// <summary>
        /// Cat_Type is an int whose allowed values are not defined in this class.
        /// </summary>
        public int Cat_Type { get; set; }
        public int TOTAL_ROWS { get; set; }
    }

    public class EquipmentStatutoryList
    {
        public int Statutory_Id { get; set; }
        public string Statutory_Name { get; set; }
        public int TOTAL_ROWS { get; set; }
    }

    public class StoreTypeList
    {
        public int Store_Type_Id { get; set; }
        public string Store_Type_Name { get; set; }
        public int TOTAL_ROWS { get; set; }
    }

    public class EquipmentStoreList
    {
        public int Store_Id { get; set; }
        public string Store_Name { get; set; }
        public int Store_Type_Id { get; set; }
        public string Store_Type_Name { get; set; }
        public int Project_No { get; set; }
        public string Project_Name { get; set; }
        /// <summary>
        /// State_Id is an int reference, and this row carries no state name.
        /// </summary>
        public int State_Id { get; set; }
        public int TOTAL_ROWS { get; set; }
    }
}
