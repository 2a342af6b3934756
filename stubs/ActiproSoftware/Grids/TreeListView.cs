// Stand-in for the commercial control library: a list of items laid out in columns.
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace ActiproSoftware.Windows.Controls.Grids
{
    /// <summary>An items control with column widths for its rows.</summary>
    public class TreeListView : ItemsControl
    {
        /// <summary>The columns, left to right; set a column's Width to resize it.</summary>
        public Collection<ColumnDefinition> Columns { get; } = new Collection<ColumnDefinition>();
    }
}
