// Stand-in for the commercial control library: one row of a PropertyGrid.
using System.Windows;

namespace ActiproSoftware.Windows.Controls.Grids.PropertyData
{
    /// <summary>
    /// A named row of a property grid, shown under its category with its value template. Its
    /// category and name can be bound (e.g. to texts that follow a language switch).
    /// </summary>
    public class PropertyModel : DependencyObject
    {
        /// <summary>Identifies <see cref="Category"/>.</summary>
        public static readonly DependencyProperty CategoryProperty = DependencyProperty.Register(
            nameof(Category), typeof(string), typeof(PropertyModel));

        /// <summary>Identifies <see cref="DisplayName"/>.</summary>
        public static readonly DependencyProperty DisplayNameProperty = DependencyProperty.Register(
            nameof(DisplayName), typeof(string), typeof(PropertyModel));

        /// <summary>Heading the row is listed under.</summary>
        public string Category
        {
            get { return (string)GetValue(CategoryProperty); }
            set { SetValue(CategoryProperty, value); }
        }

        /// <summary>Name shown in the first column.</summary>
        public string DisplayName
        {
            get { return (string)GetValue(DisplayNameProperty); }
            set { SetValue(DisplayNameProperty, value); }
        }

        /// <summary>Template of the value shown in the second column.</summary>
        public DataTemplate ValueTemplate { get; set; }
    }
}
