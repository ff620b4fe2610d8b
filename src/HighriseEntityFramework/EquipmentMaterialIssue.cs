/*
 * A material issue as a header, EquipmentMaterialIssueLst, which holds issue id, date, equipment,
 * project, store and GUID together with a list of EquipmentMaterialIssue lines. Each line repeats
 * the header ids beside Material_No and Quantity, and nothing here keeps the two copies equal.
 * Stock rows and material-category rows sit beside them as lookups.
 */
using System.Collections.Generic;

namespace HighriseEntityFramework
{
    /// <summary>One material of an issue to an equipment (a save line and a browse row).</summary>
    public class EquipmentMaterialIssue
    {
        public int Issue_Id { get; set; }
        public string Issue_Date { get; set; }
        public int Equip_Id { get; set; }
        public string Equip_Name { get; set; }
        public int Project_No { get; set; }
        public string Project_Name { get; set; }
        public int Store_No { get; set; }
        public int Material_No { get; set; }
        public string Material_Name { get; set; }
        public decimal Quantity { get; set; }
        /// <summary>
        /// TOTAL_ROWS is filled only when this type is read as a browse row. As a save line it
        /// reads 0 unless set.
        /// </summary>
        public int TOTAL_ROWS { get; set; }
    }

    /// <summary>An issue of materials from a store to an equipment, with its lines.</summary>
    public class EquipmentMaterialIssueLst
    {
        public int Issue_Id { get; set; }
        public string Issue_Date { get; set; }
        public int Equip_Id { get; set; }
        public int Project_No { get; set; }
        public int Store_No { get; set; }
        public int GUID { get; set; }
        /// <summary>
        /// lstIssueMaterial is null until assigned because it has no initializer.
        /// </summary>
        public List<EquipmentMaterialIssue> lstIssueMaterial { get; set; }
    }

    public class MaterialStockdetails
    {
        public int Store_No { get; set; }
        public int Material_No { get; set; }
        public string Material_Name { get; set; }
        /// <summary>
        /// Stock_Qty is a decimal with no bound in this class, and nothing in these types compares
        /// it with an issue's Quantity.
        /// </summary>
        public decimal Stock_Qty { get; set; }
    }

    public class MaterialCategoryFromMaterial
    {
        public int Material_No { get; set; }
        public string Material_Name { get; set; }
        public int Lib_No { get; set; }
        public int Material_Category_Id { get; set; }
        public string Material_Category_Name { get; set; }
    }
}
