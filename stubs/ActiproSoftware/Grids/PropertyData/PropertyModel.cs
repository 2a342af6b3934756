// Stand-in for the commercial control library: one row of a PropertyGrid.
using System.Windows;

namespace ActiproSoftware.Windows.Controls.Grids.PropertyData
{
    /// <summary>A named row of a property grid, shown under its category with its value template.</summary>
    public class PropertyModel
    {
        /// <summary>Heading the row is listed under.</summary>
        public string Category { get; set; }

        /// <summary>Name shown in the first column.</summary>
        public string DisplayName { get; set; }

        /// <summary>Template of the value shown in the second column.</summary>
        public DataTemplate ValueTemplate { get; set; }
    }
}
