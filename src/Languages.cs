/*
 * Numbers the language codes, with 0 for English (the value WaitForCommand passes) and 99 set
 * apart from the 0 to 10 run.
 */
namespace CalibratePublisher
{
    public enum Languages
    {
        LANG_ENGLISH = 0,
        LANG_SPANISH = 1,
        LANG_GERMAN = 2,
        LANG_FRENCH = 3,
        LANG_ITALIAN = 4,
        LANG_POLISH = 5,
        LANG_JAPANESE = 6,
        LANG_CHINESE_SIMP = 7,
        LANG_KOREAN = 8,
        LANG_CHINESE_TRAD = 9,
        LANG_CZECH = 10,
        LANG_NONE = 99 /* used by some Publisher C API's to indicate all languages */
    };
}
