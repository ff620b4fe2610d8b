/*
 * Shapes for saving and browsing MB records. MBHeader carries the header amounts and two child
 * lists, one of MBDetail lines keyed by WO_Detail_Id and one of MBItem lines. The three small
 * filter classes each carry only MB_Id, and MBBrowseFilter carries paging, contractor, project and
 * search text. No class here runs a calculation.
 */
using System.Collections.Generic;

namespace HighriseEntityFramework.Bill
{
    public class MBHeader
    {
        public int MB_Id { get; set; }
        public int Contractor_Id { get; set; }
        public int Project_No { get; set; }
        public int Store_Id { get; set; }
        public string MB_Date { get; set; }
        /// <summary>
        /// Gross_Amount, Tax_Percent, Tax_Amount and Net_Amount are four independent stored
        /// decimals, and nothing in this class derives one from another. Any agreement among them
        /// comes from whoever sets them.
        /// </summary>
        public decimal Gross_Amount { get; set; }
        public decimal Tax_Percent { get; set; }
        public decimal Tax_Amount { get; set; }
        public decimal Net_Amount { get; set; }
        /// <summary>
        /// Neither list has an initializer, so both are null until assigned, and enumerating them
        /// before that throws a NullReferenceException.
        /// </summary>
        public List<MBDetail> lstDetails { get; set; }
        public List<MBItem> lstItems { get; set; }
    }

    public class MBDetail
    {
        public int WO_Detail_Id { get; set; }
        public decimal Amount { get; set; }
    }

    public class MBItem
    {
        public int MB_Item_Id { get; set; }
        public string Item_Name { get; set; }
        public decimal Qty { get; set; }
        public decimal Rate { get; set; }
        /// <summary>
        /// Amount is stored beside Qty and Rate, not computed from them. For Qty 2 and Rate 150 it
        /// reads 300 only if it was set so, and 0 otherwise.
        /// </summary>
        public decimal Amount { get; set; }
    }

    public class MBBrowseFilter
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public int Contractor_Id { get; set; }
        public int Project_No { get; set; }
        public string SearchText { get; set; }
    }

    /// <summary>
    /// This class and the next two each hold a single MB_Id with the same shape, but as distinct
    /// types one cannot be passed where another is declared.
    /// </summary>
    public class MBBrowseDetailsFilter
    {
        public int MB_Id { get; set; }
    }

    public class MBBrowseDetailsItemFilter
    {
        public int MB_Id { get; set; }
    }

    public class ApproveDeleteBillFilter
    {
        public int MB_Id { get; set; }
    }
}
