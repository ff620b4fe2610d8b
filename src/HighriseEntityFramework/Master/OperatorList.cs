/*
 * Row shape that ObjectSerilizer fills from columns of the same names, matched without regard to
 * case.
 */
namespace HighriseEntityFramework.Master
{
    public class OperatorList
    {
        public int Operator_Id { get; set; }
        public string Operator_Name { get; set; }
        public int TOTAL_ROWS { get; set; }
    }
}
