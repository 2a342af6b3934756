/*
 * Connects TreeNodeModel objects to the grid library's TreeListBox. The constructor names the
 * model properties the control binds to, and each override reads or writes the matching
 * TreeNodeModel property directly. Items of any other type get fixed fallbacks: no children,
 * collapsed, not loading, selectable, not selected, and no path or search text. The setters ignore
 * them.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using ActiproSoftware.Windows.Controls.Grids;

namespace SDManager3.Common.TreeModel
{
    /// <summary>カスタムTreeNodeModelのアダプター</summary> 
    public class DefaultTreeListBoxItemAdapter : TreeListBoxItemAdapter
    {
        /// <summary>コンストラクタ</summary> 
        public DefaultTreeListBoxItemAdapter()
        {
            // These strings must match the TreeNodeModel property names so the control's bindings
            // find them. Renaming a model property requires changing the string here as well.
            this.ChildrenPath = "Children";   // Use default paths
            this.IsExpandedPath = "IsExpanded";
            this.IsLoadingPath = "IsLoading";
            this.IsSelectablePath = "IsSelectable";
            this.IsSelectedPath = "IsSelected";
        }

        /// <summary>子要素取得メソッド</summary> 
        public override IEnumerable GetChildren(TreeListBox ownerControl, object item)
        {
            // Returns the model's Children collection as it is, or null for an item that is not a
            // TreeNodeModel.
            return ((item as TreeNodeModel) == null ? null : ((TreeNodeModel)item).Children);
        }

        /// <summary>
        /// 展開状態取得メソッド
        /// </summary> 
        public override bool GetIsExpanded(TreeListBox ownerControl, object item)
        {
            return ((item as TreeNodeModel) == null ? false : ((TreeNodeModel)item).IsExpanded);
        }

        /// <summary>読み込み中状態取得メソッド</summary> 
        public override bool GetIsLoading(TreeListBox ownerControl, object item)
        {
            return ((item as TreeNodeModel) == null ? false : ((TreeNodeModel)item).IsLoading);
        }

        /// <summary>選択可能状態取得メソッド</summary> 
        public override bool GetIsSelectable(TreeListBox ownerControl, object item)
        {
            // Non-model items default to selectable (true), unlike the other flags, which default
            // to false.
            return ((item as TreeNodeModel) == null ? true : ((TreeNodeModel)item).IsSelectable);
        }

        /// <summary>選択状態取得メソッド</summary> 
        public override bool GetIsSelected(TreeListBox ownerControl, object item)
        {
            return ((item as TreeNodeModel) == null ? false : ((TreeNodeModel)item).IsSelected);
        }

        /// <summary>パス取得メソッド</summary> 
        public override string GetPath(TreeListBox ownerControl, object item)
        {
            // Path and search text both come from the node's cName, so both match on the same
            // name.
            return ((item as TreeNodeModel) == null ? null : ((TreeNodeModel)item).cName);
        }

        /// <summary>検索テキスト取得メソッド</summary> 
        public override string GetSearchText(TreeListBox ownerControl, object item)
        {
            return ((item as TreeNodeModel) == null ? null : ((TreeNodeModel)item).cName);
        }

        /// <summary>展開状態設定メソッド</summary> 
        public override void SetIsExpanded(TreeListBox ownerControl, object item, bool value)
        {
            // Writes straight to the model. Items that are not a TreeNodeModel are ignored without
            // error.
            TreeNodeModel model = item as TreeNodeModel;
            if (model != null)
                model.IsExpanded = value;
        }

        /// <summary>選択状態設定メソッド</summary> 
        public override void SetIsSelected(TreeListBox ownerControl, object item, bool value)
        {
            // Same pattern as SetIsExpanded: the selection state is stored on the model, and
            // non-model items are skipped.
            TreeNodeModel model = item as TreeNodeModel;
            if (model != null)
                model.IsSelected = value;
        }
    }
}
