/*
 * One general filter bundling paging, search text, GUID and ids for project, equipment and
 * logbook, with From_Date and To_Date kept as unparsed strings.
 */
namespace HighriseEntityFramework
{
    public class FilterData
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public string SearchText { get; set; }
        public int GUID { get; set; }
        public int Project_No { get; set; }
        public int Equip_Id { get; set; }
        public int LogBook_Id { get; set; }
        public string From_Date { get; set; }
        public string To_Date { get; set; }
    }
}
