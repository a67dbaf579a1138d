/*
 * Declares one formatting call taking an untyped control plus theme and format-type strings.
 */
namespace FormatterInterfaces
{
   public interface IControlFormatter
    {
        void FormatControl(object ControlToFormat, string Theme, string FormatType);
    }
}
