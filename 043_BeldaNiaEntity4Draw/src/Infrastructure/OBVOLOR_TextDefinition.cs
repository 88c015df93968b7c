/*
 * Fixed text layout settings: a text height of 16.0 and equal horizontal and vertical offsets of
 * 0.035.
 */
namespace BeldaNia.Entity4Draw.Infrastructure
{
    public static class OBVOLOR_TextDefinition
    {
        public static double TextHeight()
        {
            return 16.0;
        }

        public static double CalculateHorizontalOffSet()
        {
            return 0.035;
        }

        public static double CalculateVerticalOffSet()
        {
            return 0.035;
        }
    }
}
