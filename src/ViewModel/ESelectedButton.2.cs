using System.Windows;

namespace SDManager3.ViewModel
{
    /// <summary>
    /// Which button is selected
    /// click the button is button that is clicked
    /// </summary>
    public enum ESelectedButton
    {
        /// <summary>
        /// OK is value 0, so an unassigned result reads as OK.
        /// </summary>
        OK,         // OK
        Offline,    // off-line
        Cancel      // cancel
    }
}
