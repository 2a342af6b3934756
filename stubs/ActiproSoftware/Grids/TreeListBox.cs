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
        private readonly TreeListBoxItemAdapter adapter = new TreeListBoxItemAdapter();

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
            IEnumerable children = adapter.GetChildren(this, item);
            if (children != null)
            {
                container.ItemsSource = children;
            }
            Bind(container, TreeViewItem.IsExpandedProperty, item, adapter.IsExpandedPath);
            Bind(container, TreeViewItem.IsSelectedProperty, item, adapter.IsSelectedPath);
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
