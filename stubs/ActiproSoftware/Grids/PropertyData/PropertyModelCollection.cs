// Stand-in for the commercial control library: the rows of a PropertyGrid.
using System.Collections.ObjectModel;

namespace ActiproSoftware.Windows.Controls.Grids.PropertyData
{
    /// <summary>An observable list of <see cref="PropertyModel"/>.</summary>
    public class PropertyModelCollection : ObservableCollection<PropertyModel>
    {
    }
}
