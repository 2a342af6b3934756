/*
 * Holds one point of the curve as an x and y pair.
 */
namespace SDManager3.Graph
{
    public class Elements
    {
        public double xdata { get; set; }
        public double ydata { get; set; }
    }
}
