using System.Reflection;
using System.Windows;

using ActiproSoftware.Windows.Themes;

using SDManager3.Common;

namespace SDManager3.View
{
    /// <summary>
    /// About.xaml の相互作用ロジック
    /// </summary>
    public partial class CAbout : Window
    {
        #region Methods

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CAbout()
        {
            InitializeComponent();

            // Bindings in this window resolve against the extracted icon, not against a view
            // model.
            DataContext = CIconImage.Extract("imageres.dll", 76, true);

            // Nothing else provides the version, so it is read from the program's own assembly.
            AssemblyName DclName = Assembly.GetExecutingAssembly().GetName();
            lblVersion.Content = DclName.Name + " " + DclName.Version;
        }

        #endregion Methods
    }
}
