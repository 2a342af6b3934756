// Stand-in for the commercial control library: a tree of items.
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace ActiproSoftware.Windows.Controls.Grids
{
    /// <summary>
    /// A tree view whose items get their children from the default <see cref="TreeListBoxItemAdapter"/>
    /// and whose expanded and selected states are bound two-way to the item properties it names.
    /// </summary>
    public class TreeListBox : TreeView
    {
        private readonly TreeListBoxItemAdapter defaultAdapter = new TreeListBoxItemAdapter();

        /// <summary>Identifies the <see cref="ItemAdapter"/> property.</summary>
        public static readonly DependencyProperty ItemAdapterProperty = DependencyProperty.Register(
            nameof(ItemAdapter), typeof(TreeListBoxItemAdapter), typeof(TreeListBox));

        /// <summary>Identifies the bindable <see cref="SelectedItem"/> property.</summary>
        public static new readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            nameof(SelectedItem), typeof(object), typeof(TreeListBox),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>Reads the items' children and flags; a default adapter when none is set.</summary>
        public TreeListBoxItemAdapter ItemAdapter
        {
            get { return (TreeListBoxItemAdapter)GetValue(ItemAdapterProperty); }
            set { SetValue(ItemAdapterProperty, value); }
        }

        /// <summary>The item the user selected last (bindable, unlike the tree view's own).</summary>
        public new object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        private TreeListBoxItemAdapter CurrentAdapter
        {
            get { return ItemAdapter ?? defaultAdapter; }
        }

        /// <inheritdoc/>
        protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e)
        {
            base.OnSelectedItemChanged(e);
            SelectedItem = e.NewValue;
        }

        /// <inheritdoc/>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new TreeListBoxItem(this);
        }

        /// <inheritdoc/>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            PrepareItem((TreeViewItem)element, item);
        }

        internal void PrepareItem(TreeViewItem container, object item)
        {
            if (container == item)
            {
                return;
            }
            IEnumerable children = CurrentAdapter.GetChildren(this, item);
            if (children != null)
            {
                container.ItemsSource = children;
            }
            Bind(container, TreeViewItem.IsExpandedProperty, item, CurrentAdapter.IsExpandedPath);
            Bind(container, TreeViewItem.IsSelectedProperty, item, CurrentAdapter.IsSelectedPath);
        }

        private static void Bind(TreeViewItem container, DependencyProperty property, object item, string path)
        {
            if (TreeListBoxItemAdapter.FindProperty(item, path) != null)
            {
                container.SetBinding(property, new Binding(path) { Source = item, Mode = BindingMode.TwoWay });
            }
        }

        /// <summary>Item container that hands its own children back to the owning tree.</summary>
        private sealed class TreeListBoxItem : TreeViewItem
        {
            private readonly TreeListBox owner;

            public TreeListBoxItem(TreeListBox owner)
            {
                this.owner = owner;
            }

            protected override DependencyObject GetContainerForItemOverride()
            {
                return new TreeListBoxItem(owner);
            }

            protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
            {
                base.PrepareContainerForItemOverride(element, item);
                owner.PrepareItem((TreeViewItem)element, item);
            }
        }
    }
}
