// Stand-in for the commercial control library: the application-wide theme setting.
namespace ActiproSoftware.Windows.Themes
{
    /// <summary>Holds the name of the current theme; the stand-in controls use the plain system look whatever it is.</summary>
    public static class ThemeManager
    {
        /// <summary>Name of the current theme, e.g. <c>ThemeName.VisualStudio2013.ToString()</c>.</summary>
        public static string CurrentTheme { get; set; }
    }
}
