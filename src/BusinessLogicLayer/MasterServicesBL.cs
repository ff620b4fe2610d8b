/*
 * Serves six master tables through one generic list, save and delete path. Each public method
 * names only its table, its column prefix and any extra columns or joins. The private helpers
 * build the SQL from those names and bind parameters from the row object. Save and Delete return
 * the id on success, or "0#" followed by a readable reason.
 */
using System.Collections.Generic;
using System.Linq;
using HighriseEntityFramework;
using HighriseEntityFramework.Master;

namespace BusinessLogicLayer
{
    /// <summary>List, save and delete of the six equipment masters, one table a master.</summary>
    public class MasterServicesBL
    {
        public List<ManufactureList> GetManufactureList(FilterData filter) => List<ManufactureList>("manufacturer", "Manufacturer_Name", filter);

        public string InsertUpdateManufacture(ManufactureList row) => Save("manufacturer", "Manufacturer", row.Manufacturer_Id, row);

        public string DeleteManufacture(ManufactureList row) => Delete("manufacturer", "Manufacturer", row.Manufacturer_Id);

        public List<EquipmentCategoryList> GetEquipmentCategoryList(FilterData filter) => List<EquipmentCategoryList>("equipment_category", "Equip_Category_Name", filter);

        /// <summary>
        /// Cat_Type is written along with the name, so the row must also carry a Cat_Type property.
        /// </summary>
        public string InsertUpdateEquipmentCategory(EquipmentCategoryList row) => Save("equipment_category", "Equip_Category", row.Equip_Category_Id, row, "Cat_Type");

        public string DeleteEquipmentCategory(EquipmentCategoryList row) => Delete("equipment_category", "Equip_Category", row.Equip_Category_Id);

        public List<EquipmentStatutoryList> GetEquipmentStatutoryList(FilterData filter) => List<EquipmentStatutoryList>("equipment_statutory", "Statutory_Name", filter);

        public string InsertUpdateEquipmentStatutory(EquipmentStatutoryList row) => Save("equipment_statutory", "Statutory", row.Statutory_Id, row);

        public string DeleteEquipmentStatutory(EquipmentStatutoryList row) => Delete("equipment_statutory", "Statutory", row.Statutory_Id);

        /// <summary>
        /// The extra select list and joins are pasted straight after "t.*" and after the table
        /// alias, so they start with a comma and a space. LEFT JOIN keeps stores whose type or
        /// project is missing, with those names null.
        /// </summary>
        public List<EquipmentStoreList> GetEquipmentStoreList(FilterData filter) => List<EquipmentStoreList>("equipment_store", "Store_Name", filter,
            ", st.Store_Type_Name, p.Project_Name", " LEFT JOIN store_type st ON st.Store_Type_Id = t.Store_Type_Id LEFT JOIN project p ON p.Project_No = t.Project_No");

        public string InsertUpdateEquipmentStore(EquipmentStoreList row) => Save("equipment_store", "Store", row.Store_Id, row, "Store_Type_Id", "Project_No", "State_Id");

        public string DeleteEquipmentStore(EquipmentStoreList row) => Delete("equipment_store", "Store", row.Store_Id);

        public List<StoreTypeList> GetStoreTypeList(FilterData filter) => List<StoreTypeList>("store_type", "Store_Type_Name", filter);

        public string InsertUpdateStoreType(StoreTypeList row) => Save("store_type", "Store_Type", row.Store_Type_Id, row);

        public string DeleteStoreType(StoreTypeList row) => Delete("store_type", "Store_Type", row.Store_Type_Id);

        public List<OperatorList> GetOperatorList(FilterData filter) => List<OperatorList>("operator", "Operator_Name", filter);

        public string InsertUpdateOperator(OperatorList row) => Save("operator", "Operator", row.Operator_Id, row);

        public string DeleteOperator(OperatorList row) => Delete("operator", "Operator", row.Operator_Id);

        /// <summary>Rows of a master (table t) whose name holds the search text, by name, paged.</summary>
        private static List<T> List<T>(string table, string name, FilterData filter, string columns = "", string joins = "") where T : new()
        {
            // A null or empty SearchText matches every row; otherwise ILIKE does a
            // case-insensitive substring match on the name column. TOTAL_ROWS is a window count of
            // every row passing WHERE, repeated on each row and taken before any LIMIT or OFFSET.
            return ObjectSerilizer.ConvertToType<T>(DBConnectionBL.GetDataTable("SELECT t.*" + columns + ", COUNT(*) OVER () AS TOTAL_ROWS FROM " + table + " t" + joins
                + " WHERE (COALESCE(@SearchText, '') = '' OR t." + name + " ILIKE '%' || @SearchText || '%') ORDER BY t." + name + DBConnectionBL.Paging, filter));
        }

        /// <summary>Inserts (id 0) or updates the row of columns {prefix}_Name and others; "id", or "0#reason" for a duplicate name or an unknown id.</summary>
        private static string Save(string table, string prefix, int id, object row, params string[] others)
        {
            // For prefix "Store_Type" these become Store_Type_Id and Store_Type_Name, and the
            // reasons read "Store Type Name already exists" or "Store Type Id does not exist".
            string key = prefix + "_Id", name = prefix + "_Name";
            // lower() makes names compare case-insensitively. The row's own id is excluded, so
            // saving a row under its present name passes. On insert the bound id is 0, so any
            // existing row with that name counts as a duplicate.
            if (DBConnectionBL.ExecuteScalar("SELECT 1 FROM " + table + " WHERE lower(" + name + ") = lower(@" + name + ") AND " + key + " <> @" + key, row) != null)
                return "0#" + name.Replace('_', ' ') + " already exists";
            string[] columns = new[] { name }.Concat(others).ToArray();
            // For stores the insert reads INSERT INTO equipment_store (Store_Name, Store_Type_Id,
            // Project_No, State_Id) VALUES (@Store_Name, ...) RETURNING Store_Id. The update sets
            // the same columns and never changes the id.
            object newId = DBConnectionBL.ExecuteScalar(id == 0
                ? "INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES (@" + string.Join(", @", columns) + ") RETURNING " + key
                : "UPDATE " + table + " SET " + string.Join(", ", columns.Select(c => c + " = @" + c)) + " WHERE " + key + " = @" + key + " RETURNING " + key, row);
            // An update that matched no id returns no row, and that null scalar becomes the
            // refusal.
            return newId == null ? "0#" + key.Replace('_', ' ') + " does not exist" : newId.ToString();
        }

        private static string Delete(string table, string prefix, int id)
        {
            // The id is bound as @Id, and RETURNING shows whether a row was actually removed.
            object deleted = DBConnectionBL.ExecuteScalar("DELETE FROM " + table + " WHERE " + prefix + "_Id = @Id RETURNING " + prefix + "_Id", new { Id = id });
            return deleted == null ? "0#" + prefix.Replace('_', ' ') + " Id does not exist" : deleted.ToString();
        }
    }
}
