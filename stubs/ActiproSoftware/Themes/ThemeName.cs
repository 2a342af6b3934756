// Stand-in for the commercial control library: names of the themes.
namespace ActiproSoftware.Windows.Themes
{
    /// <summary>Known theme names.</summary>
    public enum ThemeName
    {
        /// <summary>The Visual Studio 2013 look.</summary>
        VisualStudio2013,
    }
}
