/*
 * Request shapes for the work order operations: a paged browse filter, a lookup of a single order,
 * an approve or cancel switch, and an allocation of an order to a project store. They only carry
 * values and do no checking themselves.
 */
namespace HighriseEntityFramework.WorkOrder
{
    public class WOBrowseFilter
    {
        /// <summary>
        /// Nothing here fixes whether the first page is 0 or 1, or sets a limit on PageSize.
        /// </summary>
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public int Contractor_Id { get; set; }
        public int Project_No { get; set; }
        public string SearchText { get; set; }
        public int GUID { get; set; }
    }

    public class WODetailsFilter
    {
        public int WO_Id { get; set; }
    }

    /// <summary>Status: 1 approves, 2 cancels the work order.</summary>
    public class ApproveCancelWOFilter
    {
        public int WO_Id { get; set; }
        public int Status { get; set; }
        public int GUID { get; set; }
    }

    public class AllocateWOFilter
    {
        public int WO_Id { get; set; }
        public int Project_No { get; set; }
        public int Store_No { get; set; }
        public int GUID { get; set; }
    }
}
