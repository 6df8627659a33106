/*
 * Language choices numbered from zero, English first.
 */
namespace SelvaVio.Devices
{
    public enum LANGUAGES
    {
        LANG_ENGLISH = 0,
        LANG_GERMAN,
        LANG_SPANISH,
        LANG_FRENCH,
        LANG_ITALIAN
    };
}
