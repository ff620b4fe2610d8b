/*
 * A manufacturer row with id, name and TOTAL_ROWS, holding data only.
 */
namespace HighriseEntityFramework.Master
{
    public class ManufactureList
    {
        public int Manufacturer_Id { get; set; }
        public string Manufacturer_Name { get; set; }
        public int TOTAL_ROWS { get; set; }
    }
}
