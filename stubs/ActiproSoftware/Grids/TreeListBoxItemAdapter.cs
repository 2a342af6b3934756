// Stand-in for the commercial control library: tells a TreeListBox how to read its items.
using System.Collections;
using System.ComponentModel;

namespace ActiproSoftware.Windows.Controls.Grids
{
    /// <summary>
    /// Reads children and flags of tree items through the property names in the *Path properties
    /// (defaults "Children", "IsExpanded", "IsLoading", "IsSelectable", "IsSelected").
    /// </summary>
    public class TreeListBoxItemAdapter
    {
        /// <summary>Name of the item property holding its children.</summary>
        public string ChildrenPath { get; set; } = "Children";

        /// <summary>Name of the item's expanded flag.</summary>
        public string IsExpandedPath { get; set; } = "IsExpanded";

        /// <summary>Name of the item's loading flag.</summary>
        public string IsLoadingPath { get; set; } = "IsLoading";

        /// <summary>Name of the item's selectable flag.</summary>
        public string IsSelectablePath { get; set; } = "IsSelectable";

        /// <summary>Name of the item's selected flag.</summary>
        public string IsSelectedPath { get; set; } = "IsSelected";

        /// <summary>The item's children, or null.</summary>
        public virtual IEnumerable GetChildren(TreeListBox ownerControl, object item)
        {
            return GetValue(item, ChildrenPath) as IEnumerable;
        }

        /// <summary>Whether the item is expanded.</summary>
        public virtual bool GetIsExpanded(TreeListBox ownerControl, object item)
        {
            return GetValue(item, IsExpandedPath) is bool value && value;
        }

        /// <summary>Whether the item is still loading its children.</summary>
        public virtual bool GetIsLoading(TreeListBox ownerControl, object item)
        {
            return GetValue(item, IsLoadingPath) is bool value && value;
        }

        /// <summary>Whether the item may be selected (true unless the item says otherwise).</summary>
        public virtual bool GetIsSelectable(TreeListBox ownerControl, object item)
        {
            return !(GetValue(item, IsSelectablePath) is bool value) || value;
        }

        /// <summary>Whether the item is selected.</summary>
        public virtual bool GetIsSelected(TreeListBox ownerControl, object item)
        {
            return GetValue(item, IsSelectedPath) is bool value && value;
        }

        /// <summary>Text identifying the item in a path of items.</summary>
        public virtual string GetPath(TreeListBox ownerControl, object item)
        {
            return item?.ToString();
        }

        /// <summary>Text a search matches against.</summary>
        public virtual string GetSearchText(TreeListBox ownerControl, object item)
        {
            return item?.ToString();
        }

        /// <summary>Stores the item's expanded flag.</summary>
        public virtual void SetIsExpanded(TreeListBox ownerControl, object item, bool value)
        {
            SetValue(item, IsExpandedPath, value);
        }

        /// <summary>Stores the item's selected flag.</summary>
        public virtual void SetIsSelected(TreeListBox ownerControl, object item, bool value)
        {
            SetValue(item, IsSelectedPath, value);
        }

        internal static PropertyDescriptor FindProperty(object item, string path)
        {
            return item == null || string.IsNullOrEmpty(path) ? null : TypeDescriptor.GetProperties(item).Find(path, false);
        }

        private static object GetValue(object item, string path)
        {
            return FindProperty(item, path)?.GetValue(item);
        }

        private static void SetValue(object item, string path, bool value)
        {
            PropertyDescriptor property = FindProperty(item, path);
            if (property != null && !property.IsReadOnly && property.PropertyType == typeof(bool))
            {
                property.SetValue(item, value);
            }
        }
    }
}
