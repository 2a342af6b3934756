// Stand-in for the commercial control library: what a layout string holds.
namespace ActiproSoftware.Windows.Controls.Docking.Serialization
{
    /// <summary>What <see cref="DockSiteLayoutSerializer.SaveToString"/> writes for each tool window.</summary>
    public enum DockSiteSerializationBehavior
    {
        /// <summary>Name, title, state and open flag (the default).</summary>
        ToolWindowsOnly,

        /// <summary>Name, state and open flag only.</summary>
        LayoutOnly,
    }
}
