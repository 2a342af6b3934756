// Stand-in for the commercial control library: a two-column list of named values.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ActiproSoftware.Windows.Controls.Grids.PropertyData;

namespace ActiproSoftware.Windows.Controls.Grids
{
    /// <summary>
    /// Lists its <see cref="Properties"/> (name and value template) and then the simple public
    /// properties of <see cref="DataObject"/> (name and value: a two-way editor for writable
    /// numbers, strings and enums, read-only text otherwise), grouped under category headings.
    /// Column 0 holds the names, column 1 the values. The names and headings of <see cref="Properties"/>
    /// follow later changes of their models' values.
    /// </summary>
    public class PropertyGrid : TreeListView
    {
        /// <summary>Identifies <see cref="DataObject"/>.</summary>
        public static readonly DependencyProperty DataObjectProperty = DependencyProperty.Register(
            nameof(DataObject), typeof(object), typeof(PropertyGrid),
            new PropertyMetadata(null, (d, e) => ((PropertyGrid)d).Refresh()));

        /// <summary>Creates an empty grid with a 120-pixel name column and a star value column.</summary>
        public PropertyGrid()
        {
            Columns.Add(new ColumnDefinition { Width = new GridLength(120) });
            Columns.Add(new ColumnDefinition());
            Properties.CollectionChanged += (sender, e) => Refresh();
            DataContextChanged += (sender, e) => Refresh();
        }

        /// <summary>Object whose properties are listed after <see cref="Properties"/>.</summary>
        public object DataObject
        {
            get { return GetValue(DataObjectProperty); }
            set { SetValue(DataObjectProperty, value); }
        }

        /// <summary>Explicit rows; each shows its value template over DataObject (or DataContext).</summary>
        public PropertyModelCollection Properties { get; } = new PropertyModelCollection();

        private void Refresh()
        {
            object data = DataObject ?? DataContext;
            List<(string Category, string Name, UIElement Value, PropertyModel Model)> rows = new List<(string, string, UIElement, PropertyModel)>();
            foreach (PropertyModel model in Properties)
            {
                UIElement value = model.ValueTemplate == null
                    ? new TextBlock()
                    : new ContentPresenter { Content = data, ContentTemplate = model.ValueTemplate };
                rows.Add((model.Category, model.DisplayName, value, model));
            }
            if (DataObject != null)
            {
                foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(DataObject))
                {
                    System.Type type = property.PropertyType;
                    if (property.IsBrowsable && (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)))
                    {
                        rows.Add((property.Category, property.DisplayName, CreateValueElement(property, DataObject), null));
                    }
                }
            }

            Items.Clear();
            foreach (IGrouping<string, (string Category, string Name, UIElement Value, PropertyModel Model)> group in rows.GroupBy(row => row.Category ?? string.Empty))
            {
                if (group.Key.Length > 0)
                {
                    TextBlock heading = new TextBlock { Text = group.Key, FontWeight = FontWeights.Bold, Margin = new Thickness(2, 4, 2, 2) };
                    Follow(heading, group.First().Model, PropertyModel.CategoryProperty);
                    Items.Add(heading);
                }
                foreach ((string Category, string Name, UIElement Value, PropertyModel Model) row in group)
                {
                    Items.Add(CreateRow(row.Name, row.Value, row.Model));
                }
            }
        }

        /// <summary>
        /// Value cell of a DataObject property: a two-way editor for a writable number, string or
        /// enum (text box, or combo box of the enum values), otherwise read-only text.
        /// </summary>
        private static UIElement CreateValueElement(PropertyDescriptor property, object source)
        {
            System.Type type = property.PropertyType;
            if (!property.IsReadOnly && type != typeof(bool) && type != typeof(char))
            {
                Binding binding = new Binding(property.Name) { Source = source, Mode = BindingMode.TwoWay, ValidatesOnExceptions = true };
                if (type.IsEnum)
                {
                    ComboBox combo = new ComboBox { ItemsSource = System.Enum.GetValues(type), VerticalAlignment = VerticalAlignment.Center };
                    combo.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, binding);
                    return combo;
                }
                TextBox box = new TextBox { VerticalAlignment = VerticalAlignment.Center };
                box.SetBinding(TextBox.TextProperty, binding);
                return box;
            }
            TextBlock text = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
            text.SetBinding(TextBlock.TextProperty, new Binding(property.Name) { Source = source, Mode = BindingMode.OneWay });
            return text;
        }

        /// <summary>Keeps a text showing a model's property, when the text came from a model.</summary>
        private static void Follow(TextBlock text, PropertyModel model, DependencyProperty property)
        {
            if (model != null)
            {
                text.SetBinding(TextBlock.TextProperty, new Binding { Source = model, Path = new PropertyPath(property) });
            }
        }

        private Grid CreateRow(string name, UIElement value, PropertyModel model)
        {
            Grid row = new Grid();
            for (int i = 0; i < 2; i++)
            {
                ColumnDefinition column = new ColumnDefinition();
                if (i < Columns.Count)
                {
                    column.SetBinding(ColumnDefinition.WidthProperty,
                        new Binding { Source = Columns[i], Path = new PropertyPath(ColumnDefinition.WidthProperty) });
                }
                row.ColumnDefinitions.Add(column);
            }
            TextBlock nameText = new TextBlock
            {
                Text = name,
                Margin = new Thickness(12, 2, 4, 2),
                TextTrimming = TextTrimming.CharacterEllipsis,
                VerticalAlignment = VerticalAlignment.Center,
            };
            Follow(nameText, model, PropertyModel.DisplayNameProperty);
            row.Children.Add(nameText);
            Grid.SetColumn(value, 1);
            row.Children.Add(value);
            return row;
        }
    }
}
