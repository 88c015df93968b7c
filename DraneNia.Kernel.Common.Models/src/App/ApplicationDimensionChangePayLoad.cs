/*
 * Event-bus payload holding DeafultWidthPercentage as a double.
 */
namespace DraneNia.Kernel.Common.Models.App
{
    public class ApplicationDimensionChangePayLoad : ApplicationPayload
    {
        public double DeafultWidthPercentage { get; set; }
    }
}
