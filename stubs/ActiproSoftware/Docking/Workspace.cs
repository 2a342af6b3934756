// Stand-in for the commercial control library: the non-docking area of a dock site.
using System.Windows.Controls;

namespace ActiproSoftware.Windows.Controls.Docking
{
    /// <summary>Holds ordinary content beside the tool windows.</summary>
    public class Workspace : ContentControl
    {
    }
}
