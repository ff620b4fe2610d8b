/*
 * Paging fields plus Equip_Id, Project_No and an int GUID, declared in the root namespace rather
 * than the ServiceRequest one.
 */
namespace HighriseEntityFramework
{
    public class ServiceRequestFilter
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public int Equip_Id { get; set; }
        public int Project_No { get; set; }
        public int GUID { get; set; }
    }
}
