// Stand-in for the commercial control library: a ribbon combo box.
namespace ActiproSoftware.Windows.Controls.Ribbon
{
    /// <summary>A plain combo box for ribbon groups and the quick access toolbar.</summary>
    public class ComboBox : System.Windows.Controls.ComboBox
    {
    }
}
