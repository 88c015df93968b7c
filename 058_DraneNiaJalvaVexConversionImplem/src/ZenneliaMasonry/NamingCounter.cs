/*
 * Hands out consecutive integers starting one above the constructor value: starting from 5, the
 * calls return 6, 7, 8.
 */
namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;

internal class NamingCounter(int value)
{
    public int GetIncrement() => ++value;
}
