/*
 * Meter lookup rows, plus a meter allocation that links a Meter_Id to an Equip_Id with an
 * Initial_Reading decimal that reads 0 when unset.
 */
namespace HighriseEntityFramework
{
    public class MetermasterData
    {
        public int Meter_Id { get; set; }
        public string Meter_Name { get; set; }
    }

    public class MeterAllocation
    {
        public int Meter_Allocation_Id { get; set; }
        public int Equip_Id { get; set; }
        public int Meter_Id { get; set; }
        public string Meter_Name { get; set; }
        public decimal Initial_Reading { get; set; }
        public int GUID { get; set; }
        public int TOTAL_ROWS { get; set; }
    }
}
