/*
 * Table prefix and schema the tests expect every mapped table to use.
 */
namespace Zalvotia.Ics.RoofBolter;

public static class RoofBolterDbProperties
{
    public static string DbTablePrefix { get; set; } = "";

    public static string DbSchema { get; set; }
}
