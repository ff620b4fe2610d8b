/*
 * Manufacturer_List inherits every ManufactureList property and adds nothing, so both names hold
 * the same data.
 */
namespace HighriseEntityFramework.Master
{
    public class Manufacturer_List : ManufactureList { }
}
