/*
 * Holds a theme name as a plain public field, unset until assigned.
 */
namespace Components
{
    public class Settings
    {
        public string ThemeName;
    }
}
