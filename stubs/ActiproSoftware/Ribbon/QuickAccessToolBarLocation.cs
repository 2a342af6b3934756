// Stand-in for the commercial control library: where a ribbon's quick access toolbar sits.
namespace ActiproSoftware.Windows.Controls.Ribbon
{
    /// <summary>Position of the quick access toolbar relative to the ribbon.</summary>
    public enum QuickAccessToolBarLocation
    {
        /// <summary>Above the ribbon.</summary>
        Above,

        /// <summary>Below the ribbon.</summary>
        Below,
    }
}
