// Stand-in for the commercial control library: state of a docking window.
namespace ActiproSoftware.Windows.Controls.Docking
{
    /// <summary>Where a docking window is shown.</summary>
    public enum DockingWindowState
    {
        /// <summary>Shown in its container.</summary>
        Docked,

        /// <summary>Hidden at the edge of the site until called up.</summary>
        AutoHide,
    }
}
