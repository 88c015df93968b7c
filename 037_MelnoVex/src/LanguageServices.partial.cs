/*
 * Lists string kinds, from translatable text to numbers, numbered 0 to 3.
 */
namespace MelnoVex
{
    public enum StringType
    {
        Translate,
        DoesNotTranslate,
        ItConsistsOf,
        Number
    }
}
