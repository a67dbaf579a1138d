/*
 * Declares two enumerations with explicit integer values from zero, keeping each member's stored
 * number fixed.
 */
namespace BelveTro.XmlIme
{
    public enum attributeType
    {
        undefined=0,
        simpleNumeric=1,
        simpleText=2,
        complexText=3,
    }

    public enum LogChangesEntryActionType
    {
        Scan = 0,
        Details = 1,
        Markers = 2,
        Initial = 3,
    }
}
