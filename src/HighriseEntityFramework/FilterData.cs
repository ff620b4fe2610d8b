namespace HighriseEntityFramework
{
    public class FilterData
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public string SearchText { get; set; }
        public int GUID { get; set; }
    }
}
